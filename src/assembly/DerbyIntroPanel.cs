/*
 * Builds the derby intro screen: one batter card per cardParent_ slot, the stadium's homerun
 * ranking and longest-distance record, the stadium name, and an intro effect at the logo frame.
 * InitPanel runs its steps in a fixed order, because filling the ranking uses the cards that
 * CreateRankCard makes. Record data comes from the DerbyDataManager singleton, and card and map
 * names come from TableManager. SetRecordRankInfo can overwrite a single slot later, and the skip
 * button moves DerbyManager to the matchup state.
 */
using UnityEngine;

public class DerbyIntroPanel : UnityBehaviour
{
    /// <summary>
    /// One entry for SetRecordRankInfo: slots below 3 take the card index, names, homerun count and
    /// distance, and the distance slot takes the same fields except the homerun count.
    /// </summary>
    public struct RecordRankInfo
    {
        public int cardIndex;
        public int rank;

        public string clubName;
        public string teamName;
        public int homerunValue;
        public float distanceValue;

        public RecordRankInfo(int cardIndex, int rank, string clubName, string teamName, int hValue, float dValue)
        {
            this.cardIndex = cardIndex;
            this.rank = rank;
            this.clubName = clubName;
            this.teamName = teamName;
            this.homerunValue = hValue;
            this.distanceValue = dValue;
        }
    }

    // 화면은 UIRoot에 붙는데 Unity 버그인지 그룹핑 시, 한 그룹의 UIRoot만 층위처리가 가능해
    // UIRoot 참조 해야됨.;;
    public DerbyUIRoot derbyUIRoot_;

    /// <summary>
    /// One card is created per entry, and ClearRecordSlot indexes the cards by clubName_'s length,
    /// so this array needs at least as many entries as clubName_.
    /// </summary>
    public Transform[] cardParent_;

    public Transform stadiumLogoFrame_;
    public UISprite stadiumLogo_;
    public UILabel stadiumName_;

    public GameObject recordHRD_;

    public UILabel[] clubName_;
    public UILabel[] teamName_;
    public UILabel[] homerunValue_;
    public UILabel[] distanceValue_;

    public UILabel disClubName_;
    public UILabel disTeamName_;
    public UILabel disCardName_;
    public UILabel disDistanceValue_;

    private CardObjectBase[] _batterCardClass;

    private bool _isInit = false;

    // 이펙트
    private GameObject _IntroEffect;

    public void OnDestroy()
    {
        derbyUIRoot_ = null;
    }

    public void ClickSkipBtn()
    {
        DerbyManager.SetState_Static(DerbyState.GAME_MATCHUP);
    }
    
    public void InitPanel()
    {
        gameObject.SetActive(true);
        
        // 인트로 이펙트 먼저 리소스 로드하고 세팅해주기
        LoadEffect();

        // The cards must exist before RefreshStadiumRecord, which hides them and then fills them.
        CreateRankCard();
        RefreshStadiumRecord();

        // The stadium name comes from the map table entry for the current game's groundIdx; if
        // there is no entry, the label keeps whatever text it had.
        MapInfo mapInfo = UnitySingleton<TableManager>.Instance.GetMapInfo(UnitySingleton<DerbyDataManager>.Instance.GetDerbyGameInfo.groundIdx);

        if(mapInfo != null)
        {
            stadiumName_.text = mapInfo.name;
        }
    }

    /// <summary>
    /// Clears every slot first, so any entry skipped below stays blank. With no stored record, the
    /// whole record group is hidden. Ranking entries with a null or empty team name are skipped and
    /// their card stays hidden, and entries past the card count are ignored.
    /// </summary>
    private void RefreshStadiumRecord()
    {
        ClearRecordSlot();

        if(UnitySingleton<DerbyDataManager>.Instance.CheckNullDerbyTotalRecordInfo() == true)
        {
            recordHRD_.SetActive(false);
            return;
        }
        else
        {
            recordHRD_.SetActive(true);
        }

        MaGuPacketLib.PktStruct.DERBY_INFO value = UnitySingleton<DerbyDataManager>.Instance.TotalRecordInfo;

        for (int i = 0; i < value.hr_record.Length; ++i)
        {
            if(value.hr_record == null) continue;
            if(value.hr_record[i].TeamName == null) continue;
            if(value.hr_record[i].TeamName.Length <= 0) continue;

            if(i < _batterCardClass.Length)
            {
                _batterCardClass[i].gameObject.SetActive(true);
                _batterCardClass[i].SetProspectBatterInfo((int)value.hr_record[i].CardIndex, value.hr_record[i].Uid, (int)value.hr_record[i].etc_info, value.hr_record[i].etc_extend);
                clubName_[i].text = value.hr_record[i].ClubName;

                if(value.hr_record[i].TeamName.Length > 8)
                    teamName_[i].text = value.hr_record[i].TeamName.Substring(8);
                else
                    teamName_[i].text = value.hr_record[i].TeamName;

                homerunValue_[i].text = value.hr_record[i].HomerunCount.ToString();
                distanceValue_[i].text = value.hr_record[i].FlyDistance.ToString("n2");

                clubName_[i].MakePixelPerfect();
                teamName_[i].MakePixelPerfect();
                homerunValue_[i].MakePixelPerfect();
                distanceValue_[i].MakePixelPerfect();
            }
        }

        // Without a team name for the distance record, the distance labels stay empty from
        // ClearRecordSlot.
        if (value.fly_record.TeamName == null) return;

        disClubName_.text = value.fly_record.ClubName;
        if (value.fly_record.TeamName.Length > 8)
            disTeamName_.text = value.fly_record.TeamName.Substring(8);
        else
            disTeamName_.text = value.fly_record.TeamName;

        // The card name comes from the card table; if no entry is found, the label stays empty.
        PlayerCardInfo cardInfo = UnitySingleton<TableManager>.Instance.GetCardInfo((int)value.fly_record.CardIndex, 0);

        if (cardInfo != null)
        {
            disCardName_.text = cardInfo.basic.name;
        }        

        disDistanceValue_.text = value.fly_record.FlyDistance.ToString("n2");
        
        disClubName_.MakePixelPerfect();
        disCardName_.MakePixelPerfect();
        disTeamName_.MakePixelPerfect();
        disDistanceValue_.MakePixelPerfect();
    }

    /// <summary>
    /// Overwrites one slot directly: indices below 3 are ranking rows, and any other index writes
    /// the distance record. Distances use the f2 format, so 1234.5 shows as 1234.50 without the
    /// group separator that the n2 format in RefreshStadiumRecord adds.
    /// </summary>
    public void SetRecordRankInfo(int slotIndex, RecordRankInfo info)
    {
        if(slotIndex < 3)
        {
            _batterCardClass[slotIndex].CardIndex = info.cardIndex;
            clubName_[slotIndex].text = info.clubName;
            teamName_[slotIndex].text = info.teamName;
            homerunValue_[slotIndex].text = info.homerunValue.ToString();
            distanceValue_[slotIndex].text = info.distanceValue.ToString("f2");

            _batterCardClass[slotIndex].CardIndex = info.cardIndex;

            clubName_[slotIndex].MakePixelPerfect();
            teamName_[slotIndex].MakePixelPerfect();
            homerunValue_[slotIndex].MakePixelPerfect();
            distanceValue_[slotIndex].MakePixelPerfect();
        }
        else
        {
            disTeamName_.text = info.teamName;
            disClubName_.text = info.clubName;
            disCardName_.text = UnitySingleton<TableManager>.Instance.GetCardInfo(info.cardIndex, 0).basic.name;

            disDistanceValue_.text = info.distanceValue.ToString("f2");

            disTeamName_.MakePixelPerfect();
            disClubName_.MakePixelPerfect();
            disCardName_.MakePixelPerfect();
            disDistanceValue_.MakePixelPerfect();
        }
    }

    /// <summary>
    /// Instantiates derbyUIRoot_'s card template once per cardParent_ entry, resets its local
    /// transform under that parent, and keeps its CardObjectBase for later filling.
    /// </summary>
    private void CreateRankCard()
    {
        _batterCardClass = new CardObjectBase[cardParent_.Length];

        GameObject orgCard = derbyUIRoot_.GetCardObjectBase;
        GameObject card = null;

        for (int i =0; i < cardParent_.Length; ++i)
        {
            card = Instantiate(orgCard) as GameObject;
            card.transform.parent = cardParent_[i];
            card.transform.localPosition = Vector3.zero;
            card.transform.localRotation = Quaternion.identity;
            card.transform.localScale = Vector3.one;

            _batterCardClass[i] = card.GetComponent<CardObjectBase>();
        }
    }

    /// <summary>
    /// Loops over clubName_'s length but also indexes the other three label arrays and the cards,
    /// so all of them must be at least that long.
    /// </summary>
    private void ClearRecordSlot()
    {
        for(int i = 0; i < clubName_.Length; ++i)
        {
            clubName_[i].text = string.Empty;
            teamName_[i].text = string.Empty;
            homerunValue_[i].text = string.Empty;
            distanceValue_[i].text = string.Empty;

            _batterCardClass[i].gameObject.SetActive(false);
        }

        disClubName_.text = string.Empty;
        disTeamName_.text = string.Empty;
        disCardName_.text = string.Empty;
        disDistanceValue_.text = string.Empty;
    }

    /// <summary>
    /// Parents the intro effect to this panel and places it at the logo frame's world position.
    /// </summary>
    private void LoadEffect()
    {
        string assetPath = null;

        GameObject eff = null;

        assetPath = "InGame_FX/InGame/Prefab/InGame_Intro_EF";
        eff = ResourceLoader.Load<GameObject>(assetPath) as GameObject;
        _IntroEffect = Instantiate(eff) as GameObject;
        _IntroEffect.transform.parent = transform;
        _IntroEffect.transform.position = stadiumLogoFrame_.position;
        _IntroEffect.transform.localScale = Vector3.one;
    }
}
