/*
 * Fills the personal derby record panel from RecordDataManger.DerbyCareerInfo. It shows a rank
 * line, a grade emblem and two cards with their values: one for the most home runs and one for the
 * longest hit. ShowSeasonBest reads the season fields and ShowMyCarrerHigh reads the career total
 * fields, in the same layout. Both cards are created from the shared card prefab on the first show
 * and reused after that.
 */
using UnityEngine;
using MaGuPacketLib.PktStruct;
//using TNetSdk;

public class RecordsMySeasonBest : UnityBehaviour {

	public UILabel rankLabel_;
	
	public Transform homerunCardParent_;
	/// <summary>
	/// Card for the batter with the most home runs, shown under homerunCardParent_.
	/// </summary>
	CardObjectBase _maxHomerunCard;
	public UILabel maxHomerunValue_;
	public UILabel maxHomerunMaxDistValue_;
	
	public Transform distanceCardParent_;
	/// <summary>
	/// Card for the batter with the longest hit, shown under distanceCardParent_.
	/// </summary>
	CardObjectBase _maxDistanceCard;
	public UILabel maxDistanceValue_;
	
	public UISprite derbyEmblemSprite;//春日杯．德比徽章
	
	/// <summary>
	/// Set by CreateCardObject so the cards are only created once.
	/// </summary>
	bool _isCreateCard;

	/// <summary>
	/// Leaves all four labels empty; RecordsHomerunDerby.Awake calls this before any data arrives.
	/// </summary>
	public void Clear() {
		rankLabel_.text = "-";
		maxHomerunValue_.text = "-";
		maxHomerunMaxDistValue_.text = "- m";
		maxDistanceValue_.text = "-";
		
		rankLabel_.text = string.Empty;
		maxHomerunValue_.text = string.Empty;
		maxHomerunMaxDistValue_.text = string.Empty;
		maxDistanceValue_.text = string.Empty;
	}

	public void ShowSeasonBest() {
		if(!_isCreateCard) {
			CreateCardObject();
		}
		
		derbyEmblemSprite.gameObject.SetActive(false);
		
		//順位
		rankLabel_.text = "- " + UnitySingleton<StringManager>.Instance.Get("RECORD_DERBY_NUMBER_RANK_2", "Default");
		maxHomerunValue_.text = "-";
		maxHomerunMaxDistValue_.text = "- m";
		maxDistanceValue_.text = "-";
		derbyEmblemSprite.gameObject.SetActive(true);
		// DerbyUtils turns the season grade into the emblem's sprite name.
		derbyEmblemSprite.spriteName = DerbyUtils.GetDerbyGradeImageFileName(UnitySingleton<RecordDataManger>.Instance.DerbyCareerInfo.mSeasonGrade, true);
		rankLabel_.text = UnitySingleton<RecordDataManger>.Instance.DerbyCareerInfo.mSeasonRank.ToString() + " " +
						UnitySingleton<StringManager>.Instance.Get("RECORD_DERBY_NUMBER_RANK_2", "Default");
		
		//最高全壘打數
		_maxHomerunCard.gameObject.SetActive(true);
		// The card gets the card index, UID and extra info of the batter who set the record, cast
		// to the types SetProspectBatterInfo takes.
		_maxHomerunCard.SetProspectBatterInfo((int)UnitySingleton<RecordDataManger>.Instance.DerbyCareerInfo.mSeasonCardIndex_HR,
							(ulong)UnitySingleton<RecordDataManger>.Instance.DerbyCareerInfo.mSeasonUID_HR,
							(int)UnitySingleton<RecordDataManger>.Instance.DerbyCareerInfo.mSeasonETCInfo_HR,
							UnitySingleton<RecordDataManger>.Instance.DerbyCareerInfo.mSeasonETCExtend_HR);
		maxHomerunValue_.text = UnitySingleton<RecordDataManger>.Instance.DerbyCareerInfo.mSeasonHR.ToString();
		// Distances are printed with two decimals, so 123.456 shows as "123.46 m"; the longest-hit
		// label below has no unit.
		maxHomerunMaxDistValue_.text = UnitySingleton<RecordDataManger>.Instance.DerbyCareerInfo.mSeasonFlydis_HR.ToString("F2") + " m";
		
		//最遠
		_maxDistanceCard.gameObject.SetActive(true);
		_maxDistanceCard.SetProspectBatterInfo((int)UnitySingleton<RecordDataManger>.Instance.DerbyCareerInfo.mSeasonCardIndex_Dis,
							(ulong)UnitySingleton<RecordDataManger>.Instance.DerbyCareerInfo.mSeasonUID_Dis,
							(int)UnitySingleton<RecordDataManger>.Instance.DerbyCareerInfo.mSeasonETCInfo_Dis,
							UnitySingleton<RecordDataManger>.Instance.DerbyCareerInfo.mSeasonETCExtend_Dis);
		maxDistanceValue_.text = UnitySingleton<RecordDataManger>.Instance.DerbyCareerInfo.mSeasonFlydis_Dis.ToString("F2");
		
		// Resizes the labels to fit their new text; maxHomerunMaxDistValue_ is not included.
		rankLabel_.MakePixelPerfect();
		maxHomerunValue_.MakePixelPerfect();
		maxDistanceValue_.MakePixelPerfect();
	}
	
	/// <summary>
	/// Works like ShowSeasonBest, but takes the rank, grade, records and record-setting batters
	/// from the career total (mTotal) fields.
	/// </summary>
	public void ShowMyCarrerHigh() {
		if(!_isCreateCard) {
			CreateCardObject();
		}
		
		derbyEmblemSprite.gameObject.SetActive(false);
		
		//順位
		rankLabel_.text = "- " + UnitySingleton<StringManager>.Instance.Get("RECORD_DERBY_NUMBER_RANK_2", "Default");
		maxHomerunValue_.text = "-";
		maxHomerunMaxDistValue_.text = "- m";
		maxDistanceValue_.text = "-";
		derbyEmblemSprite.gameObject.SetActive(true);
		derbyEmblemSprite.spriteName = DerbyUtils.GetDerbyGradeImageFileName(UnitySingleton<RecordDataManger>.Instance.DerbyCareerInfo.mTotalGrade, true);
		rankLabel_.text = UnitySingleton<RecordDataManger>.Instance.DerbyCareerInfo.mTotalRank.ToString() + " " +
						UnitySingleton<StringManager>.Instance.Get("RECORD_DERBY_NUMBER_RANK_2", "Default");
		
		//最高全壘打數
		_maxHomerunCard.SetProspectBatterInfo((int)UnitySingleton<RecordDataManger>.Instance.DerbyCareerInfo.mTotalCardIndex_HR,
							(ulong)UnitySingleton<RecordDataManger>.Instance.DerbyCareerInfo.mTotalUID_HR,
							(int)UnitySingleton<RecordDataManger>.Instance.DerbyCareerInfo.mTotalETCInfo_HR,
							UnitySingleton<RecordDataManger>.Instance.DerbyCareerInfo.mTotalETCExtend_HR);
		maxHomerunValue_.text = UnitySingleton<RecordDataManger>.Instance.DerbyCareerInfo.mTotalHR.ToString();
		maxHomerunMaxDistValue_.text = UnitySingleton<RecordDataManger>.Instance.DerbyCareerInfo.mTotalFlydis_HR.ToString("F2") + " m";
		
		//最遠
		_maxDistanceCard.gameObject.SetActive(true);
		_maxDistanceCard.SetProspectBatterInfo((int)UnitySingleton<RecordDataManger>.Instance.DerbyCareerInfo.mTotalCardIndex_Dis,
							(ulong)UnitySingleton<RecordDataManger>.Instance.DerbyCareerInfo.mTotalUID_Dis,
							(int)UnitySingleton<RecordDataManger>.Instance.DerbyCareerInfo.mTotalETCInfo_Dis,
							UnitySingleton<RecordDataManger>.Instance.DerbyCareerInfo.mTotalETCExtend_Dis);
		maxDistanceValue_.text = UnitySingleton<RecordDataManger>.Instance.DerbyCareerInfo.mTotalFlydis_Dis.ToString("F2");
		
		rankLabel_.MakePixelPerfect();
		maxHomerunValue_.MakePixelPerfect();
		maxDistanceValue_.MakePixelPerfect();
	}
	
	/// <summary>
	/// Creates each card that is still missing from RecordsManager's card prefab. It parents the
	/// card and resets its position, rotation and scale, so the card sits at its anchor's origin at
	/// normal size.
	/// </summary>
	void CreateCardObject() {
		if(_isCreateCard) { return; }
	
		if(_maxHomerunCard == null) {
			GameObject tempBase = Instantiate( UnitySingleton<RecordsManager>.Instance.GetCardBaseObjectPrefabs() ) as GameObject;
			if( tempBase )
			{
				tempBase.transform.parent = homerunCardParent_;
				tempBase.transform.localPosition = Vector3.zero;
				tempBase.transform.localRotation = Quaternion.identity;
				tempBase.transform.localScale = Vector3.one;
				
				_maxHomerunCard = tempBase.GetComponent<CardObjectBase>();
			}
		}
		
		if(_maxDistanceCard == null) {
			GameObject tempBase = Instantiate( UnitySingleton<RecordsManager>.Instance.GetCardBaseObjectPrefabs() ) as GameObject;
			if( tempBase )
			{
				tempBase.transform.parent = distanceCardParent_;
				tempBase.transform.localPosition = Vector3.zero;
				tempBase.transform.localRotation = Quaternion.identity;
				tempBase.transform.localScale = Vector3.one;
				
				_maxDistanceCard = tempBase.GetComponent<CardObjectBase>();
			}
		}
		
		_isCreateCard = true;
	}
} // class RecordsMySeasonBest
