/*
 * Shows homerun derby ranking per stadium. A scroll list of stadiums is backed by a pool of eight
 * recycled rows, and a panel lists the top records of the selected stadium. Update turns the
 * scroll offset into a first visible index and reassigns the rows. Clicking a row, or
 * RefreshStadiumRank, requests that stadium's season records, and the reply callback
 * UpdateStadiumRankInfoPanel fills the labels and the first-place card. Start must create the pool
 * and the card before ClearRankInfoPanel touches the card.
 */
using UnityEngine;

public class RecordsStadiumRank : UnityBehaviour
{
	/// <summary>
	/// Row layout: the row for list position n sits at y = 401 - n * 133, e.g. position 3 at y = 2.
	/// </summary>
	private const float _scrollObjStartY = 401.0f;
	private const float _scrollObjGapY = 133.0f;
	private const int _maxScrollObj = 8;

	public GameObject baseStadiumObj_ = null;
	public Transform scrollStadiumObjParent_ = null;
	public UIScrollView scrollView_ = null;
	public Transform scrollViewTran_ = null;
	public UIPanel scrollViewPanel_ = null;
	public UISprite dummySprite_ = null;
	public GameObject selectSprite_ = null;

	/// <summary>
	/// Number of stadiums in the current league; it sizes the scroll extent and hides pool rows
	/// past the end.
	/// </summary>
	private int _maxStadiumCount = 30;
	private GameObject[] _scrollStadiumObj = null;
	private Transform[] _scrollStadiumTran = null;
	private GameObject[] _stadiumMobileOnly = null;
	private UILabel[] _stadiumNameLabel = null;
	private UISprite[] _stadiumLogoSprite = null;

	public Transform cardObjParent_ = null;
	public UILabel id1st_ = null;
	public UILabel teamName1st_ = null;
	public UILabel homerunCount1st_ = null;
	public UILabel distance1st_ = null;
	public UILabel id2nd_ = null;
	public UILabel teamName2nd_ = null;
	public UILabel homerunCount2nd_ = null;
	public UILabel distance2nd_ = null;
	public UILabel cardName2nd_ = null;
	public UILabel id3rd_ = null;
	public UILabel teamName3rd_ = null;
	public UILabel homerunCount3rd_ = null;
	public UILabel distance3rd_ = null;
	public UILabel cardName3rd_ = null;
	public UILabel teamNameDis_ = null;
	public UILabel distanceDis_ = null;
	public UILabel cardNameDis_ = null;
	public GameObject[] rankInfoLabels = null;

	private CardObjectBase _card1st = null;

	/// <summary>
	/// Index of the first visible stadium, derived from the scroll offset; the previous value
	/// avoids reassigning rows every frame.
	/// </summary>
	private int _curPassCount;
	private int _prePassCount;
	private MaGuPacketLib.Enum.eCardLeague _league;

	private bool _isCreateScrollObj = false;

	public void Start()
	{
		CreateScrollObj();
		Create1STCardObj();
		ClearRankInfoPanel();

		// Starting a drag closes any open common sub-menu.
		this.scrollView_.onDragStarted = RecordsManager.Instance.RecordsRoot.CloseTopCommonSubMenu;
	}

	public void Update()
	{
		// Truncating division gives whole rows scrolled, e.g. y = 400 gives 3, so the pool shows
		// positions 3 to 10.
		this._curPassCount = (int)(this.scrollViewTran_.localPosition.y / _scrollObjGapY);
		// Negative offsets (overscroll at the top) and unchanged counts leave the rows as they
		// are.
		if (this._curPassCount < 0 || this._curPassCount == this._prePassCount)
		{
			return;
		}

		this._prePassCount = this._curPassCount;
		this.RefreshScrollObj(this._curPassCount);
	}

	/// <summary>
	/// Does nothing unless the records screen is showing derby ground ranking.
	/// </summary>
	public void RefreshStadiumRank()
	{
		// 홈런더비 랭킹을 볼때만 갱신
		if (RecordsManager.Instance.IsHomerunDerbyGroundRanking)
		{
			this._league = RecordsManager.Instance.GetHomerunDerbyGroundRankLeague;
			this._maxStadiumCount = DerbyUtils.GetMapCountForDerby(this._league);
			if (!this._isCreateScrollObj)
			{
				this.CreateScrollObj();
			}
			// Sizes the invisible filler so the scroll view can travel the whole list, e.g. 30
			// stadiums give 3990.
			this.dummySprite_.height = (int)(this._maxStadiumCount * _scrollObjGapY);

			// Scrolling is reset to the top, matching the rows refreshed from index 0 and the
			// selection placed on the first row.
			InitRepositionScrollPanel();

			// Both cached lists are cleared before the first stadium's records are requested.
			RecordDataManger.Instance.ClearFameList();
			RecordDataManger.Instance.ClearSeasonList();
			int mapIndex = DerbyUtils.GetMapIndexByOrder(0, true, this._league);
			RecordDataManger.Instance.RequestDerbySeasonGround(mapIndex, this.UpdateStadiumRankInfoPanel);

			this.RefreshScrollObj(0);
			this.SetPosSelectSprite(this._scrollStadiumTran[0]);
		}
	}

	public void ClickStadiumObj(GameObject callObj)
	{
		if (callObj == null)
		{
			return;
		}

		// 사운드
		UnitySingleton<AudioManager>.Instance.PlayFX(AudioManager.FXType.BUTTON, "guisound01", 1f);

		// 셀렉트 스프라이트 설정
		this.SetPosSelectSprite(callObj.transform);

		// 이전 팝업을 닫는다.
		RecordsManager.Instance.RecordsRoot.CloseTopCommonSubMenu();

		// 선택된 맵 인덱스를 구해서 패킷을 보낸다.
		int touchIndex = int.Parse(callObj.name);
		// Row objects are named after their pool slot, and slot i shows position start + i, so
		// adding the current first index gives the stadium's list position.
		int mapIndex = DerbyUtils.GetMapIndexByOrder(touchIndex + this._curPassCount, true, this._league);
		RecordDataManger.Instance.RequestDerbySeasonGround(mapIndex, this.UpdateStadiumRankInfoPanel);
	}

	public void ClearRankInfoPanel()
	{
		// The card is reset to index 0 and every rank block is hidden until a reply fills them.
		this._card1st.CardIndex = 0;
		for (int i = 0; i < this.rankInfoLabels.Length; i++)
		{
			this.rankInfoLabels[i].SetActive(false);
		}
	}

	/// <summary>
	/// Callback for RequestDerbySeasonGround. All labels are first reset to "-", then entries 0 to
	/// 3 are read directly, so the list must hold at least four records. An entry is shown only
	/// when its team name is non-empty. Entry 0 also drives the first-place card, and entry 3 fills
	/// the Dis labels.
	/// </summary>
	public void UpdateStadiumRankInfoPanel(int mapIndex)
	{
		// 이전 정보 삭제
		this.ClearRankInfoPanel();
		this._card1st.CardIndex = 0;
		id1st_.text = "-";
		teamName1st_.text = "-";
		homerunCount1st_.text = "-";
		distance1st_.text = "-";

		id2nd_.text = "-";
		teamName2nd_.text = "-";
		homerunCount2nd_.text = "-";
		distance2nd_.text = "-";
		cardName2nd_.text = "-";

		id3rd_.text = "-";
		teamName3rd_.text = "-";
		homerunCount3rd_.text = "-";
		distance3rd_.text = "-";
		cardName3rd_.text = "-";

		teamNameDis_.text = "-";
		distanceDis_.text = "-";
		cardNameDis_.text = "-";

		System.Collections.Generic.List<DerbyRecord> recordList = RecordDataManger.Instance.GetDerbyGroundRecord(mapIndex);

		// info list
		if (recordList[0].teamName != null && recordList[0].teamName.Length > 0)
		{
			this.rankInfoLabels[0].SetActive(true);
			this._card1st.gameObject.SetActive(true);
			this._card1st.SetProspectBatterInfo(
				(int)recordList[0].cardIndex, recordList[0].uid, (int)recordList[0].newNameIndex, recordList[0].extendInfo);

			id1st_.text = recordList[0].clubName;
			teamName1st_.text = recordList[0].teamName;
			homerunCount1st_.text = recordList[0].homerunCount.ToString();
			distance1st_.text = recordList[0].flyDistance.ToString("F2");
		}

		if (recordList[1].teamName != null && recordList[1].teamName.Length > 0)
		{
			this.rankInfoLabels[1].SetActive(true);
			id2nd_.text = recordList[1].clubName;
			teamName2nd_.text = recordList[1].teamName;
			homerunCount2nd_.text = recordList[1].homerunCount.ToString();
			distance2nd_.text = recordList[1].flyDistance.ToString("F2");
			cardName2nd_.text = TableManager.Instance.GetCardName(
				recordList[1].uid, (int)recordList[1].cardIndex, recordList[1].newNameIndex);
		}

		if (recordList[2].teamName != null && recordList[2].teamName.Length > 0)
		{
			this.rankInfoLabels[2].SetActive(true);
			id3rd_.text = recordList[2].clubName;
			teamName3rd_.text = recordList[2].teamName;
			homerunCount3rd_.text = recordList[2].homerunCount.ToString();
			distance3rd_.text = recordList[2].flyDistance.ToString("F2");
			cardName3rd_.text = TableManager.Instance.GetCardName(
				recordList[2].uid, (int)recordList[2].cardIndex, recordList[2].newNameIndex);
		}

		if (recordList[3].teamName != null && recordList[3].teamName.Length > 0)
		{
			this.rankInfoLabels[3].SetActive(true);
			teamNameDis_.text = recordList[3].teamName;
			distanceDis_.text = recordList[3].flyDistance.ToString("F2");
			cardNameDis_.text = TableManager.Instance.GetCardName(
				recordList[3].uid, (int)recordList[3].cardIndex, recordList[3].newNameIndex);
		}

		// Every label is resized after its text changes, including those still showing "-".
		id1st_.MakePixelPerfect();
		teamName1st_.MakePixelPerfect();
		homerunCount1st_.MakePixelPerfect();
		distance1st_.MakePixelPerfect();
		id2nd_.MakePixelPerfect();
		teamName2nd_.MakePixelPerfect();
		homerunCount2nd_.MakePixelPerfect();
		distance2nd_.MakePixelPerfect();
		cardName2nd_.MakePixelPerfect();
		id3rd_.MakePixelPerfect();
		teamName3rd_.MakePixelPerfect();
		homerunCount3rd_.MakePixelPerfect();
		distance3rd_.MakePixelPerfect();
		cardName3rd_.MakePixelPerfect();
		teamNameDis_.MakePixelPerfect();
		distanceDis_.MakePixelPerfect();
		cardNameDis_.MakePixelPerfect();
	}

	private void RefreshScrollObj(int startIndex)
	{
		// Reads the league again from RecordsManager rather than the cached _league.
		MaGuPacketLib.Enum.eCardLeague league = RecordsManager.Instance.GetHomerunDerbyGroundRankLeague;
		for (int i = 0; i < _maxScrollObj; i++)
		{
			int setIndex = startIndex + i;
			// Rows past the last stadium are hidden, e.g. with 30 stadiums and start 25, slots 5
			// to 7 are hidden.
			if (setIndex >= this._maxStadiumCount)
			{
				this._scrollStadiumObj[i].SetActive(false);
			}
			else
			{
				this._scrollStadiumObj[i].SetActive(true);

				// Moves the recycled row to its list position so it scrolls in place with the
				// content.
				this._scrollStadiumTran[i].localPosition = new Vector3(
					0, RecordsStadiumRank._scrollObjStartY - setIndex * RecordsStadiumRank._scrollObjGapY, 0);

				this._stadiumNameLabel[i].text = DerbyUtils.GetMapNameByOrder(setIndex, true, league);
				this._stadiumLogoSprite[i].spriteName = DerbyUtils.GetMapLogoFileNameByOrder(
					setIndex, true, league);

				int mapIndex = DerbyUtils.GetMapIndexByOrder(setIndex, true, league);
				// The MobileOnly marker follows the map index, not the list position.
				if (DerbyUtils.IsMobileOnlyDerbyMap(mapIndex))
				{
					this._stadiumMobileOnly[i].SetActive(true);
				}
				else
				{
					this._stadiumMobileOnly[i].SetActive(false);
				}
			}
		}
	}

	private void SetPosSelectSprite(Transform selectTran)
	{
		if (selectTran == null)
		{
			this.selectSprite_.SetActive(false);
		}
		else
		{
			// The marker copies the row's local position, so it stays with that pool object's
			// current slot.
			this.selectSprite_.gameObject.SetActive(true);
			this.selectSprite_.transform.localPosition = selectTran.localPosition;
		}
	}

	private void InitRepositionScrollPanel()
	{
		this.scrollViewTran_.localPosition = Vector3.zero;
		// Resetting both the transform and the clip offset keeps the panel's visible area at the
		// top.
		this.scrollViewPanel_.clipOffset = Vector2.zero;
	}

	private void CreateScrollObj()
	{
		// Guarded so Start and RefreshStadiumRank can both call it without creating a second pool.
		if (this._isCreateScrollObj)
		{
			return;
		}

		this._scrollStadiumObj = new GameObject[_maxScrollObj];
		this._scrollStadiumTran = new Transform[_maxScrollObj];
		this._stadiumMobileOnly = new GameObject[_maxScrollObj];
		this._stadiumNameLabel = new UILabel[_maxScrollObj];
		this._stadiumLogoSprite = new UISprite[_maxScrollObj];
		for (int i = 0; i < _maxScrollObj; i++)
		{
			this._scrollStadiumObj[i] = Instantiate(this.baseStadiumObj_) as GameObject;
			// The name is read back as the slot index in ClickStadiumObj.
			this._scrollStadiumObj[i].name = i.ToString();
			this._scrollStadiumTran[i] = this._scrollStadiumObj[i].transform;
			this._scrollStadiumTran[i].parent = this.scrollStadiumObjParent_;
			this._scrollStadiumTran[i].localPosition = new Vector3(0, _scrollObjStartY - i * _scrollObjGapY, 0);
			this._scrollStadiumTran[i].localRotation = Quaternion.identity;
			this._scrollStadiumTran[i].localScale = Vector3.one;

			// The stadium row prefab must have children named MobileOnly, Name and Emblem.
			this._stadiumMobileOnly[i] = this._scrollStadiumTran[i].FindChild("MobileOnly").gameObject;
			this._stadiumNameLabel[i] = this._scrollStadiumTran[i].FindChild("Name").GetComponent<UILabel>();
			this._stadiumLogoSprite[i] = this._scrollStadiumTran[i].FindChild("Emblem").GetComponent<UISprite>();
		}
		// The initial extent uses the field's starting value until RefreshStadiumRank sets the
		// league's real count.
		this.dummySprite_.height = (int)(this._maxStadiumCount * _scrollObjGapY);
		this._isCreateScrollObj = true;
	}

	private void Create1STCardObj()
	{
		if (this._card1st == null)
		{
			GameObject cardObject = ResourceLoader.Load<GameObject>("Prefab/CommonUI/CardBase");
			cardObject = Instantiate(cardObject) as GameObject;
			cardObject.transform.parent = this.cardObjParent_;
			cardObject.transform.localPosition = Vector3.zero;
			cardObject.transform.localRotation = Quaternion.identity;
			cardObject.transform.localScale = Vector3.one;
			this._card1st = cardObject.GetComponent<CardObjectBase>();
			// The starting card index is replaced by 0 when Start calls ClearRankInfoPanel.
			this._card1st.CardIndex = 100001;
		}
	}
}
