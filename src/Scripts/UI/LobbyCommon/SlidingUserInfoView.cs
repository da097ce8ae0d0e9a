/*
 * Fills the sliding user-info panel's labels and bars and lets the user pick a title. UpdatePannel
 * takes only the team name from PannelData. Money, jewels, elite points, grade, ladder score, card
 * counts and club name are read straight from the session's login user and managers. The title
 * picker lists the user's titles in a WheelDialPopup and sends the choice as a USER_SET_TITLE
 * request; SlidingUserInfo handles the reply and triggers a redraw here. Init must run before the
 * first draw because it wires the title button and caches the elite season count.
 */
using UnityEngine;
using System.Collections.Generic;
using MaGuPacketLib;

public class SlidingUserInfoView : UnityBehaviour
{
	public void Init()
	{
		UIEventListener.Get(objUserTitle_).onClick += OnButtonTitleList;
		_maxEliteSeason = Singleton<AppManager>.Instance.Contents.eliteSeason;
	}

	/// <summary>
	/// A null pannelData leaves every label as it was, though the title list is still rebuilt when
	/// needed.
	/// </summary>
	public void UpdatePannel(SlidingUserInfo.PannelData pannelData)
	{
		CreateTitleStringList();

		if (pannelData != null)
		{
			lblTeamName_.text = pannelData.teamName;

			TitleNameInfo titleInfo = UnitySingleton<TableManager>.Instance.GetTitleNameInfo((int)UnitySingleton<Session>.Instance.LoginUser.titleList.CurTitle);

			if (titleInfo != null)
			{
				lblUserTitle_.text = titleInfo.titleName;
			}
			else
			{
				lblUserTitle_.text = string.Empty;
			}

			UpdatePanel_ElitePoint();
			UpdatePanel_Grade();
			UpdatePanel_Ladder();

			// "#,##0" groups thousands, so 1234567 shows as 1,234,567.
			lblUserGuny_.text = UnitySingleton<Session>.Instance.LoginUser.gameMoney.ToString("#,##0");
			lblUserJewel_.text = UnitySingleton<Session>.Instance.LoginUser.jewel.ToString("#,##0");

			UpdatePanel_Card();

			lblUserClubName_.text = UnitySingleton<Session>.Instance.LoginUser.clubInfo.Info.clubName;
		}
	}

	/// <summary>
	/// The shown reward number is the received count plus one. Once it passes the season maximum,
	/// the progress widgets hide and a completion text is shown. Example: with 3 received and a
	/// maximum of 3 the number is 4, so the completion text shows; with 2 received it shows reward
	/// 3 and a bar of TotalPoint over ELITE_POINT_MAX.
	/// </summary>
	void UpdatePanel_ElitePoint()
	{
		int currentPoint;
		int requiredRewardCount;
		int currentRewardCount;
		
		currentPoint		= UnitySingleton<Session>.Instance.LoginUser.elitePoint.TotalPoint;

        currentRewardCount  = (int)UnitySingleton<Session>.Instance.LoginUser.elitePoint.ReceiveCount + 1;
        requiredRewardCount = _maxEliteSeason;
       
		if(currentRewardCount > requiredRewardCount)
		{
			lblElitePointRewardCount_2_.gameObject.SetActive(false);
			lblElitePointProgress_.gameObject.SetActive(false);
			barElitePoint_.gameObject.SetActive(false);
            lblElitePointRewardCount_1_.text = UnitySingleton<StringManager>.Instance.Get("SLIDINGMENU_ELITE_COMPLETE", "Default");
		}
		else
		{
			lblElitePointRewardCount_2_.gameObject.SetActive(true);
			lblElitePointProgress_.gameObject.SetActive(true);
			barElitePoint_.gameObject.SetActive(true);

			lblElitePointRewardCount_1_.text = currentRewardCount.ToString()+UnitySingleton<StringManager>.Instance.Get("ELITE_POINT_REWARD_COUNT", "Default");
			lblElitePointProgress_.text = currentPoint.ToString()+"/"+LobbyUtil.ELITE_POINT_MAX.ToString();
			barElitePoint_.value = ((float)currentPoint) / LobbyUtil.ELITE_POINT_MAX;

		}
	}

	/// <summary>
	/// The grade label uses the team class enum's name as a string key. The next grade's threshold
	/// exists only while mClass + 1 is inside the table. Example: with 5 entries, class 3 shows
	/// total points over entry 4, while class 4 counts as top grade with a full bar and no point
	/// label.
	/// </summary>
	void UpdatePanel_Grade()
	{
		lblGrade_.text = UnitySingleton<StringManager>.Instance.Get(((MaGuPacketLib.Enum.eTeamClass)UnitySingleton<Session>.Instance.LoginUser.teamCareer.mClass).ToString() , "Default");

		if (UnitySingleton<TableManager>.Instance.LEAGUEPOINT_FOR_LEVEL.Length > UnitySingleton<Session>.Instance.LoginUser.teamCareer.mClass + 1) // maxgrade
		{
			int currentPoint = (int)UnitySingleton<Session>.Instance.LoginUser.teamCareer.mTotalLeaguePoint; // to next grade
			int requiredPoint = UnitySingleton<TableManager>.Instance.LEAGUEPOINT_FOR_LEVEL[UnitySingleton<Session>.Instance.LoginUser.teamCareer.mClass + 1];
			
			lblGradePoint_.gameObject.SetActive(true);
			lblGradePoint_.text = currentPoint.ToString() + "/" + requiredPoint.ToString();
			barGradePoint_.value = ((float)currentPoint) / requiredPoint;
		}
		else
		{
			lblGradePoint_.gameObject.SetActive(false);

			barGradePoint_.value = 1f;
		}
	}
	
	void UpdatePanel_Ladder()
	{
		// The emblem depends on both the ladder rank and the league point total.
		sprLadderEmblem_.spriteName = LobbyUtil.GetLadderRankImageName((int)UnitySingleton<Session>.Instance.LoginUser.ladderRank.m_nRank, (int)UnitySingleton<Session>.Instance.LoginUser.teamCareer.mLeaguePoint, LobbyUtil.eLadderEmblemSize.LADDER_EMBLEM_SIZE_MEDIUM);

		lblLadderScore_.text = UnitySingleton<Session>.Instance.LoginUser.teamCareer.mLeaguePoint.ToString()+" "+UnitySingleton<StringManager>.Instance.Get("LADDER_SCORE_POINT" , "Default");
	}

	/// <summary>
	/// The total line shows the card count against the user's card limit, with the unit string
	/// after both numbers.
	/// </summary>
	void UpdatePanel_Card()
	{
		int maxHave = UnitySingleton<Session>.Instance.LoginUser.MaxCardCount;
		string unit = UnitySingleton<StringManager>.Instance.Get("CARD_COUNT_TEXT", "Default");

		lblCardAllCount_.text = UnitySingleton<CardManager>.Instance.GetAllCardCount() + unit
			+ " / " + maxHave.ToString() + unit;
		
		lblCardPlayerCount_.text = UnitySingleton<CardManager>.Instance.GetPlayerCardCount().ToString() + unit;
		lblCardInvenCount_.text = UnitySingleton<CardManager>.Instance.GetInvenCardCount().ToString() + unit;
		lblCardItemCount_.text = UnitySingleton<CardManager>.Instance.GetItemCardCount().ToString() + unit;
	}
	
	/// <summary>
	/// Builds the list on demand and returns when the user has no displayable titles. setCount is
	/// the current title's position in the session's title array, counted up to the first match; if
	/// the current title is absent it equals the array length.
	/// </summary>
	public void OnButtonTitleList(GameObject gameObject)
	{
		if (_titleList.Count == 0)
			CreateTitleStringList();
		
		if (_titleList.Count == 0)
				return;
		
		int setCount = 0;
		
		for (int idx = 0 ;  idx  <  UnitySingleton<Session>.Instance.LoginUser.titleList.Titles.Length ;  idx++)
		{
			if (UnitySingleton<Session>.Instance.LoginUser.titleList.Titles[idx] != UnitySingleton<Session>.Instance.LoginUser.titleList.CurTitle)
				setCount++;
			else
				break;
		}
		
        IPopupWindow popup = UnitySingleton<PopupControl>.Instance.Open<WheelDialPopup>("WheelDialPopup");

		_titleListPopup = popup as WheelDialPopup;
		
		
		// The wheel reports its chosen index back to OnButtonTitleChange.
		_titleListPopup.SetWheelDialPopupInfo((string[])_titleList.ToArray() ,0 , setCount , OnButtonTitleChange);
	}

	/// <summary>
	/// A negative index shows an error popup, and an index outside the list is ignored. The chosen
	/// name is mapped back to a title index through the table and sent to the server; nothing
	/// changes locally until the response arrives.
	/// </summary>
	public void OnButtonTitleChange(int orderBy ,  int outputIndex)
	{
		WebReqUserSetTitle outPacket = new WebReqUserSetTitle();

		if (outputIndex < 0)
		{
			UnitySingleton<MessagePopup>.Instance.OpenPopupOK(UnitySingleton<StringManager>.Instance.Get("SLIDINGMENU_WRONG_TITLE","Default") , null , null , true);
			return;
		}

		if (_titleList.Count == 0)
			return;
		
		if (_titleList.Count <= outputIndex)
			return ;

		outPacket.m_Content.titleIndex = (uint)UnitySingleton<TableManager>.Instance.GetTitleIndex(_titleList[outputIndex]);
	
		UnitySingleton<NetManager>.Instance.Request(RequestType.USER_SET_TITLE , outPacket);
	}

	/// <summary>
	/// Rebuilds only when the cached count differs from the user's title count. Titles with no
	/// table entry are skipped, so a list left shorter is rebuilt on every call.
	/// </summary>
	void CreateTitleStringList()
	{
		if (_titleList.Count == UnitySingleton<Session>.Instance.LoginUser.titleList.Titles.Length)
			return;

		_titleList.Clear();

		for (int idx = 0 ; idx < UnitySingleton<Session>.Instance.LoginUser.titleList.Titles.Length; idx++)
        {
            TitleNameInfo curTitleInfo = UnitySingleton<TableManager>.Instance.GetTitleNameInfo((int)UnitySingleton<Session>.Instance.LoginUser.titleList.Titles[idx]);

            if(curTitleInfo == null)
            {
                continue;
            }

            _titleList.Add(curTitleInfo.titleName);
        }
	}
	
	int _maxEliteSeason;				// 최대 엘리트 시즌
	WheelDialPopup _titleListPopup = null;
	
	/// <summary>
	/// Display names of the user's titles in session-array order; the wheel popup returns indexes
	/// into this list.
	/// </summary>
	List<string> _titleList = new List<string>();

	public UILabel lblTeamName_;
	public UILabel lblUserTitle_;

	public GameObject objUserTitle_;

	public UILabel lblElitePointRewardCount_1_;
	public UILabel lblElitePointRewardCount_2_;
	public UILabel lblElitePointProgress_;
	public UIProgressBar barElitePoint_;

	public UILabel lblGrade_;
	public UILabel lblGradePoint_;
	public UIProgressBar barGradePoint_;

	public UISprite sprLadderEmblem_;
	public UILabel lblLadderScore_;

	public UILabel lblUserGuny_;
	public UILabel lblUserJewel_;

	public UILabel lblCardAllCount_;
	public UILabel lblCardPlayerCount_;
	public UILabel lblCardInvenCount_;
	public UILabel lblCardItemCount_;
	public UILabel lblUserClubName_;
}
