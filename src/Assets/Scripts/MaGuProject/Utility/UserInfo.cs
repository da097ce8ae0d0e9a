/*
 * Holds the client's copy of one player's account state, filled from a WebResUserInfo server
 * response. The constructor runs Update and then stores the age, which Update never sets, so later
 * calls to Update keep it. Update overwrites the plain fields and copies each nested record field
 * by field into the objects created when UserInfo is built, instead of replacing those objects.
 * Reset clears most of this state but leaves teamName, age, clubInfo, titleList and elitePoint as
 * they were.
 */
using System.Collections.Generic;
using MaGuPacketLib;
using MaGuPacketLib.Enum;
using MaGuPacketLib.PktStruct;


public class UserInfo
{
    public byte uniform;
    public byte deckNo;
    public byte background;
    public byte returnUser;
    public byte recreateCount;

    public uint winRate;
    /// <summary>
    /// Stored as the enum cast from the server's raw number; MaxCardCount turns it into a card
    /// limit.
    /// </summary>
    public eReserveExtend extendLevel;
    public uint createDate;

    public bool returnGiftRecved;
    public string teamName;
    public byte age;

    /// <summary>
    /// These backing fields sit behind properties that add no checks. Any value is accepted,
    /// including negative amounts for gameMoney and jewel.
    /// </summary>
    long _gameMoney;

    public long gameMoney
    {
        get { return _gameMoney; }
        set { _gameMoney = value; }
    }

    long _jewel;

    public long jewel
    {
        get { return _jewel; }
        set { _jewel = value; }
    }

    byte _attendance;

    public byte attendance
    {
        get { return _attendance; }
        set { _attendance = value; }
    }

    byte _attendanceChain;

    public byte attendanceChain
    {
        get { return _attendanceChain; }
        set { _attendanceChain = value; }
    }

    byte _giftIdxForChain;

    public byte giftIdxForChain
    {
        get { return _giftIdxForChain; }
        set { _giftIdxForChain = value; }
    }

    /// <summary>
    /// Rebuilt in server order on every Update, so its order is the order of m_bgmOrder.
    /// </summary>
    public List<byte> bgmList = new List<byte>();

    public SINGLE_LEVEL_INFO singleLevel = new SINGLE_LEVEL_INFO();
    /// <summary>
    /// Maps the five listed extend levels to their own limits. Every other value, including
    /// Reserve_Extend_700 set by Reset and any unlisted number cast from the server, falls through
    /// to 700. For example, Reserve_Extend_1000 gives 1000, and an unknown level gives 700.
    /// </summary>
    public int MaxCardCount
    {
        get
        {
            switch (extendLevel)
            {
                case eReserveExtend.Reserve_Extend_1200:
                    return 1200;

                case eReserveExtend.Reserve_Extend_1100:
                    return 1100;

                case eReserveExtend.Reserve_Extend_1000:
                    return 1000;

                case eReserveExtend.Reserve_Extend_900:
                    return 900;

                case eReserveExtend.Reserve_Extend_800:
                    return 800;
            }

            return 700;
        }
    }

    public LADDER_RANK_INFO ladderRank = new LADDER_RANK_INFO();

    public TEAM_CAREER_INFO teamCareer = new TEAM_CAREER_INFO();

    public CLUB_INFO clubInfo = new CLUB_INFO();

    public TITLE_LIST titleList = new TITLE_LIST();

    public ELITE_POINT elitePoint = new ELITE_POINT();


    /// <summary>
    /// Update must run before the age is stored. Update does not touch age, so the order only
    /// matters if that changes.
    /// </summary>
    public UserInfo(WebResUserInfo userInfo, byte _age)
    {
        Update(userInfo);
        age = _age;
    }

    /// <summary>
    /// Every nested part of the response must be non-null: m_bgmOrder, m_singleLevel, m_ladderRank,
    /// m_teamCareer, ClubInfo, Titles, Titles.Titles and ElitePoint. Each one is dereferenced, so a
    /// null part throws partway through and leaves the earlier fields already updated.
    /// </summary>
    public void Update(WebResUserInfo userInfo)
    {
        teamName = userInfo.m_TeamName;
        gameMoney = userInfo.m_gameMoney;
        jewel = userInfo.gemCount;
        uniform = userInfo.m_uniform;
        deckNo = userInfo.m_deckNo;
        background = userInfo.m_backGround;
        returnUser = userInfo.m_returnUser;
        recreateCount = userInfo.m_recreateCnt;

        winRate = userInfo.m_winRate;
        // Any number from the server is accepted here. An unknown level does not fail; it only
        // makes MaxCardCount return 700.
        extendLevel = (eReserveExtend)userInfo.m_extendLevel;
        createDate = userInfo.m_createDate;
        attendance = userInfo.m_attendance;
        attendanceChain = userInfo.m_attendanceChain;
        giftIdxForChain = userInfo.m_giftIdxForChain;
        returnGiftRecved = userInfo.m_returnGiftRecved;

        // The list is cleared first so that repeated updates replace the list instead of adding to
        // it. Without this, two updates with 3 entries each would leave 6.
        bgmList.Clear();
        for (int i = 0; i < userInfo.m_bgmOrder.Length; ++i)
        {
            bgmList.Add(userInfo.m_bgmOrder[i]);
        }

        singleLevel.m_nCurLevel = userInfo.m_singleLevel.m_nCurLevel;
        singleLevel.m_nLeagueLevel = userInfo.m_singleLevel.m_nLeagueLevel;
        singleLevel.m_nLevel = userInfo.m_singleLevel.m_nLevel;

        ladderRank.m_nPastPoint = userInfo.m_ladderRank.m_nPastPoint;
        ladderRank.m_nPastRank = userInfo.m_ladderRank.m_nPastRank;
        ladderRank.m_nPoint = userInfo.m_ladderRank.m_nPoint;
        ladderRank.m_nRank = userInfo.m_ladderRank.m_nRank;

        teamCareer.mBaseTeam = userInfo.m_teamCareer.mBaseTeam;
        teamCareer.mClass = userInfo.m_teamCareer.mClass;
        teamCareer.mEmblem = userInfo.m_teamCareer.mEmblem;
        teamCareer.mLeagueEmblem = userInfo.m_teamCareer.mLeagueEmblem;
        teamCareer.mSeasonNo = userInfo.m_teamCareer.mSeasonNo;
        teamCareer.mLeaguePoint = userInfo.m_teamCareer.mLeaguePoint;
        teamCareer.mTotalLeaguePoint = userInfo.m_teamCareer.mTotalLeaguePoint;
        teamCareer.mSeasonGame = userInfo.m_teamCareer.mSeasonGame;
        teamCareer.mSeasonWin = userInfo.m_teamCareer.mSeasonWin;
        teamCareer.mSeasonHit = userInfo.m_teamCareer.mSeasonHit;
        teamCareer.mSeasonTPA = userInfo.m_teamCareer.mSeasonTPA;
        teamCareer.mSeasonHR = userInfo.m_teamCareer.mSeasonHR;
        teamCareer.mSeasonER = userInfo.m_teamCareer.mSeasonER;
        teamCareer.mSeasonIP = userInfo.m_teamCareer.mSeasonIP;
        teamCareer.mTotalGame = userInfo.m_teamCareer.mTotalGame;
        teamCareer.mTotalWin = userInfo.m_teamCareer.mTotalWin;
        teamCareer.mTotalHit = userInfo.m_teamCareer.mTotalHit;
        teamCareer.mTotalTPA = userInfo.m_teamCareer.mTotalTPA;
        teamCareer.mTotalHR = userInfo.m_teamCareer.mTotalHR;
        teamCareer.mTotalER = userInfo.m_teamCareer.mTotalER;
        teamCareer.mTotalIP = userInfo.m_teamCareer.mTotalIP;
        teamCareer.mTotalSO = userInfo.m_teamCareer.mTotalSO;
        teamCareer.mTotalRun = userInfo.m_teamCareer.mTotalRun;
        teamCareer.mTotalSB = userInfo.m_teamCareer.mTotalSB;
        teamCareer.mTotalSave = userInfo.m_teamCareer.mTotalSave;
        teamCareer.mStreak = userInfo.m_teamCareer.mStreak;
        teamCareer.mTotalMaxStreak = userInfo.m_teamCareer.mTotalMaxStreak;
        teamCareer.mHRRaceCount = userInfo.m_teamCareer.mHRRaceCount;
        teamCareer.mHRRaceDistance = userInfo.m_teamCareer.mHRRaceDistance;
        teamCareer.mHRRaceScore = userInfo.m_teamCareer.mHRRaceScore;
        teamCareer.mPitcherRotation = userInfo.m_teamCareer.mPitcherRotation;

        // The give-up counters are copied with the other career fields, so they follow the server
        // on every refresh.
        teamCareer.mGiveUp = userInfo.m_teamCareer.mGiveUp;
        teamCareer.mSeasonGiveUp = userInfo.m_teamCareer.mSeasonGiveUp;

        // 선발 2,3 선택
        teamCareer.mPitcherRotation2 = userInfo.m_teamCareer.mPitcherRotation2;
        teamCareer.mPitcherRotation3 = userInfo.m_teamCareer.mPitcherRotation3;

        // Club fields are copied one by one into the existing clubInfo object.
        clubInfo.ClubRank = userInfo.ClubInfo.ClubRank;
        clubInfo.ClubSeasonNo = userInfo.ClubInfo.ClubSeasonNo;
        clubInfo.CreationDate = userInfo.ClubInfo.CreationDate;
        clubInfo.Info = userInfo.ClubInfo.Info;
        clubInfo.MyRank = userInfo.ClubInfo.MyRank;

        titleList.CurTitle = userInfo.Titles.CurTitle;
        // Array.Clone gives this object its own array of titles. Later writes to the response's
        // array therefore do not change titleList.
        titleList.Titles = (uint[])userInfo.Titles.Titles.Clone();

        elitePoint.DailyPoint = userInfo.ElitePoint.DailyPoint;
        elitePoint.GiveUpCount = userInfo.ElitePoint.GiveUpCount;
        elitePoint.ReceiveCount = userInfo.ElitePoint.ReceiveCount;
        elitePoint.TotalPoint = userInfo.ElitePoint.TotalPoint;
    }

    /// <summary>
    /// Attendance and the attendance chain go back to 1, not 0. extendLevel goes to the 700 tier,
    /// so MaxCardCount returns 700 afterwards. The club, title and elite point data and the team
    /// name are not touched.
    /// </summary>
    public void Reset()
    {
        gameMoney = 0;
        jewel = 0;
        uniform = 0;
        deckNo = 0;
        background = 0;
        returnUser = 0;
        recreateCount = 0;

        winRate = 0;
        extendLevel = eReserveExtend.Reserve_Extend_700;
        createDate = 0;
        attendance = 1;
        attendanceChain = 1;
        giftIdxForChain = 0;
        returnGiftRecved = false;
        bgmList.Clear();

        singleLevel.m_nCurLevel = eSinglePlayLevel.SingleP_LEVEL_NONE;
        singleLevel.m_nLeagueLevel = 0;
        singleLevel.m_nLevel = eSinglePlayLevel.SingleP_LEVEL_NONE;

        ladderRank.m_nPastPoint = 0;
        ladderRank.m_nPastRank = 0;
        ladderRank.m_nPoint = 0;
        ladderRank.m_nRank = 0;

        // The career record is cleared by its own method instead of field by field as Update does.
        teamCareer.clear();
    }

    /// <summary>
    /// Has the same effect as setting the gameMoney property directly.
    /// </summary>
    public void UpdateGameMoney(long gameMoney)
    {
        this.gameMoney = gameMoney;
    }

    public void UpdateJewel(long value)
    {
        jewel = value;
    }

}
