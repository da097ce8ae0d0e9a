/*
 * Shows the home run derby panel that matches the menu choice. selectCategryIndex[1] picks the
 * view, and selectCategryIndex[2] picks the top-three list or the full list. Each view turns on
 * one of four panels and leaves the filling to that panel's class. The two personal views first
 * request career info through RecordDataManger and update in its callback, while the ranking views
 * update at once.
 */
using UnityEngine;
using MaGuPacketLib.PktStruct;
//using TNetSdk;

public class RecordsHomerunDerby : UnityBehaviour {

	public GameObject derbySeason_;
	public UILabel derbySeasonLabel_;
	
	public GameObject mySeasonBest_;
	public GameObject best3_;
	public GameObject allShow_;
	public GameObject stadiumRank_;
	
	public RecordsMySeasonBest mySeasonBestClass_;
	public RecordsBest3 best3Class_;
	public RecordsAllShow allShowClass_;
	public RecordsStadiumRank stadiumRankClass_;
	
	/// <summary>
	/// Empties the labels of the personal and top-three panels before any data has arrived.
	/// </summary>
	public void Awake() {
		mySeasonBestClass_.Clear();
		best3Class_.Clear();
	}
	
	public void SwitchPanelInHomerunDerby() {
		// Only tab 0 belongs here; values of selectCategryIndex[1] outside 0 to 4 change nothing.
		if(UnitySingleton<RecordsManager>.Instance.selectCategryIndex[0] != 0) { return; }
		
		if(UnitySingleton<RecordsManager>.Instance.selectCategryIndex[1] == 0) {//My season rank
			RequestMyCareerInfo(UpdateMySeasonRank);
			
		}
		else if(UnitySingleton<RecordsManager>.Instance.selectCategryIndex[1] == 1) {//My career high
			RequestMyCareerInfo(UpdateMyCareerHigh);
			
		}
		else if(UnitySingleton<RecordsManager>.Instance.selectCategryIndex[1] == 2) {//Home run derby season rank
			UpdateSeasonRank();
		}
		else if(UnitySingleton<RecordsManager>.Instance.selectCategryIndex[1] == 3) {//Home run derby ground rank
			UpdateGroundRank();
		}
		else if(UnitySingleton<RecordsManager>.Instance.selectCategryIndex[1] == 4) {//Home run derby fame rank
			UpdateFameRank();
		}
	}
	
	void UpdateMySeasonRank(int temp) {
		mySeasonBest_.SetActive(true);
		best3_.SetActive(false);
		allShow_.SetActive(false);
		stadiumRank_.SetActive(false);
		
		mySeasonBestClass_.ShowSeasonBest();
		
		derbySeason_.SetActive(true);
		// Formats the localized season heading with the season number from the career info that
		// the request just loaded.
		derbySeasonLabel_.text = string.Format(UnitySingleton<StringManager>.Instance.Get("RECORD_DERBY_SEASON", "Default"),
														UnitySingleton<RecordDataManger>.Instance.DerbyCareerInfo.mSeasonNo);
		derbySeasonLabel_.MakePixelPerfect();
	}
	
	void UpdateMyCareerHigh(int temp) {
		mySeasonBest_.SetActive(true);
		best3_.SetActive(false);
		allShow_.SetActive(false);
		stadiumRank_.SetActive(false);
		
		mySeasonBestClass_.ShowMyCarrerHigh();
		
		derbySeason_.SetActive(false);
	}
	
	void UpdateGroundRank() {
		mySeasonBest_.SetActive(false);
		best3_.SetActive(false);
		allShow_.SetActive(false);
		stadiumRank_.SetActive(true);
		
		stadiumRankClass_.RefreshStadiumRank();
	}
	
	/// <summary>
	/// This view sends no request, so the season heading uses whatever DerbyCareerInfo
	/// RecordDataManger already holds.
	/// </summary>
	void UpdateSeasonRank() {
		derbySeason_.SetActive(true);
		derbySeasonLabel_.text = string.Format(UnitySingleton<StringManager>.Instance.Get("RECORD_DERBY_SEASON", "Default"),
														UnitySingleton<RecordDataManger>.Instance.DerbyCareerInfo.mSeasonNo);
		derbySeasonLabel_.MakePixelPerfect();
		
		// 0 is the first hrdRanking entry, the top-three view; any other value shows the full
		// list.
		if(UnitySingleton<RecordsManager>.Instance.selectCategryIndex[2] == 0) {//BEST3
			mySeasonBest_.SetActive(false);
			best3_.SetActive(true);
			allShow_.SetActive(false);
			stadiumRank_.SetActive(false);
			
			best3Class_.ShowSeasonRankingBest3();
		}
		else {//ALL
			mySeasonBest_.SetActive(false);
			best3_.SetActive(false);
			allShow_.SetActive(true);
			stadiumRank_.SetActive(false);
			
			allShowClass_.ShowSeasonRankList();
		}
	}
	
	void UpdateFameRank() {
		// The fame views hide the season heading.
		derbySeason_.SetActive(false);
		
		if(UnitySingleton<RecordsManager>.Instance.selectCategryIndex[2] == 0) {//BEST3
			mySeasonBest_.SetActive(false);
			best3_.SetActive(true);
			allShow_.SetActive(false);
			stadiumRank_.SetActive(false);
			
			best3Class_.ShowHallOfFameBest3();
		}
		else {//ALL
			mySeasonBest_.SetActive(false);
			best3_.SetActive(false);
			allShow_.SetActive(true);
			stadiumRank_.SetActive(false);
			
			allShowClass_.ShowFameRankList();
		}
	}
	
	void RequestMyCareerInfo(RecordDataManger.OnPacketReceived func) {
		UnitySingleton<RecordDataManger>.Instance.RequestDerbyCareerInfo(func);
	}
} // class RecordsHomerunDerby
