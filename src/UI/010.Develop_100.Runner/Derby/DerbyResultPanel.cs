/*
 * Fills the derby result screen after a game: score labels, up to four record trophies, face-down
 * golden-ball reward cards, a grade emblem and a grade effect. InitPanel must run first, because
 * it creates the card objects and the arrays that the refresh and the card clicks index.
 * RefreshResultPanelInfo reads the result from DerbyDataManager and runs the setup steps in a
 * fixed order; SetTrophyInfo has to come before CheckTrophyEffect, which plays the trophy effects
 * it creates. Reward cards are claimed one by one through ClickRewardCard or all together through
 * AllTakeRewardCard, which then passes control to DerbyManager.ClickResultOKBtn.
 */
using MaGuPacketLib;
//using MaGuPacketLib.ClientPacket;
using MaGuPacketLib.Enum;
//using MaGuPacketLib.GamzaPacket;
using MaGuPacketLib.PktStruct;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class DerbyResultPanel : UnityBehaviour
{
    #region 변수 선언

    public DerbyUIRoot derbyUIRoot_;

    public UILabel homerunValue_;
    public UILabel distanceValue_;

    public UILabel seansonRank_;
    public UILabel winPoint_;
    public UILabel takeGuny_;

    public GameObject[] trophyObject_;
    public UISprite[] trophyIconSprite_;
    public UISprite[] trophyNameSprite_;
    public UILabel[] trophyNameLabel_;

    public Transform[] emptySlot_;
    public Transform[] rewardCardParent_;
    public GameObject[] rewardCardBack_;

    public UIButton okBtn_;

    /// <summary>
    /// Trophy kinds in the order SetTrophyInfo fills the trophy slots; NONE makes both name helpers
    /// return an empty string.
    /// </summary>
    private enum eTrophy
    {
        SEASON  = 0,
        STADIUM = 1,
        CAREER  = 2,
        PERSONAL= 3,
        NONE    = 4,
    }

    /// <summary>
    /// Built once and reused by every coroutine that waits on them.
    /// </summary>
    private WaitForSeconds _rewardCardEffTime = new WaitForSeconds(2.0f);
    private WaitForSeconds _rewardCardBackOffTime = new WaitForSeconds(0.6f);
    private WaitForSeconds _trophyEffStartTime = new WaitForSeconds(0.5f);

    /// <summary>
    /// Text and outline colors for the trophy name label, one pair per rank: index 0 gold, 1
    /// silver, 2 bronze.
    /// </summary>
    private Color32 _goldColor = new Color32((byte)55, (byte)22, (byte)4, byte.MaxValue);
    private Color32 _silverColor = new Color32((byte)60, (byte)62, (byte)75, byte.MaxValue);
    private Color32 _bronzeColor = new Color32((byte)76, (byte)52, (byte)0, byte.MaxValue);

    private Color32 _goldOutLine = new Color32((byte)212, (byte)132, (byte)59, byte.MaxValue);
    private Color32 _silveOutLine = new Color32((byte)197, (byte)203, (byte)212, byte.MaxValue);
    private Color32 _bronzeOutLine = new Color32((byte)230, (byte)210, (byte)135, byte.MaxValue);

    public UISprite rankGradeEmblem_;

    /// <summary>
    /// True while a card still shows its back and has not been claimed; CheckTakeRewardCard reports
    /// true once every entry is false.
    /// </summary>
    private bool[] _isCardOpen;

    private GameObject[] _cardOpenEff;
    private GameObject[] _trophyEff;

    private Vector3 _cardOpenEffPos = new Vector3(-18f, 4f, 0f);

    private CardObjectBase[] _rewardCardClass;

    private GameObject _effResult;
    private GameObject _effTrophy;

    private WebResDerbyResult _derbyResultInfo;

    private bool _isInit = false;

    #endregion

    /// <summary>
    /// Drops the references to the UI root and the result data.
    /// </summary>
    public void OnDestroy()
    {
        derbyUIRoot_ = null;
        _derbyResultInfo = null;
    }

    /// <summary>
    /// Creates the reward card objects, so calling it more than once adds another set of them.
    /// </summary>
    public void InitPanel()
    {
        gameObject.SetActive(true);

        CreateRewardCardSlot();

        _isInit = true;
    }

    public void RefreshResultPanelInfo()
    {
        _derbyResultInfo = UnitySingleton<DerbyDataManager>.Instance.DerbyResultInfo;

        // With no server result only free play goes on; the steps below then check for the null
        // result themselves and show local game data where they can.
        if (_derbyResultInfo == null && UnitySingleton<DerbyDataManager>.Instance.IsFreePlay == false)
            return;

        RefreshResultInfo();
    }

    private void RefreshResultInfo()
    {
        SetTrophyInfo();
        SetResultInfo();
        SetGoldenballRewardCard();
        SetResultGradeEmblem();
        ShowResultEffect();
        CheckTrophyEffect();
    }

    /// <summary>
    /// The clicked object's name must be its slot number, e.g. "2" for the third card, or int.Parse
    /// throws. A card that was already claimed is ignored.
    /// </summary>
    public void ClickRewardCard(GameObject callObj)
    {
        int _targetIndex = int.Parse(callObj.name);

        if (_isCardOpen[_targetIndex])
        {
            // The open effect starts right away, while the card back stays visible for another 0.6
            // seconds before the coroutine hides it.
            StartCoroutine("RewardCardBackOff", _targetIndex);
            _cardOpenEff[_targetIndex].SetActive(true);
            _isCardOpen[_targetIndex] = false;

            UnitySingleton<DerbySoundManager>.Instance.GoldBallItemOpenSound();
        }
    }

    private IEnumerator RewardCardBackOff(int index)
    {
        yield return _rewardCardBackOffTime;

        rewardCardBack_[index].SetActive(false);
    }

    public bool CheckTakeRewardCard()
    {
        for (int i = 0; i < _isCardOpen.Length; ++i)
        {
            if (_isCardOpen[i])
                return false;
        }

        return true;
    }

    /// <summary>
    /// The OK button is disabled so it cannot be pressed again while the remaining cards open.
    /// </summary>
    public void AllTakeRewardCard()
    {
        okBtn_.isEnabled = false;

        for (int i = 0; i < _isCardOpen.Length; ++i)
        {
            if (_isCardOpen[i])
            {
                StartCoroutine("RewardCardBackOff", i);
                _cardOpenEff[i].SetActive(true);
                _isCardOpen[i] = false;
            }
        }

        // After 2 seconds the result is confirmed through DerbyManager, whether or not any card
        // was still unclaimed.
        StartCoroutine("AutoTakeRewardEffEnd");
    }

    private IEnumerator AutoTakeRewardEffEnd()
    {
        yield return _rewardCardEffTime;

        UnitySingleton<DerbyManager>.Instance.ClickResultOKBtn();
    }

    /// <summary>
    /// Each slot takes the received item with the same index; items beyond the number of slots are
    /// not shown and slots beyond the number of items are hidden.
    /// </summary>
    private void SetGoldenballRewardCard()
    {
        if (_derbyResultInfo == null)
            return;

        int _itemNum = 0;
        if (_derbyResultInfo.itemReceived != null)
            _itemNum = _derbyResultInfo.itemReceived.Length;

        int _itemCardIndex = 0;
        ItemCardBase _itemCardInfo = null;

        for (int i = 0; i < _rewardCardClass.Length; ++i)
        {
            if (i < _itemNum)
            {
                // A guny amount above zero takes priority over a card index on the same item.
                if (_derbyResultInfo.itemReceived[i].guny > 0)
                {
                    _rewardCardClass[i].gameObject.SetActive(true);
                    _rewardCardClass[i].Guny = (int)_derbyResultInfo.itemReceived[i].guny;
                }
                else if (_derbyResultInfo.itemReceived[i].cardIndex > 0)
                {
                    _rewardCardClass[i].gameObject.SetActive(true);

                    _itemCardInfo = null;
                    _itemCardIndex = (int)_derbyResultInfo.itemReceived[i].cardIndex;
                    _itemCardInfo = UnitySingleton<TableManager>.Instance.GetItemCardInfoAll(_itemCardIndex);

                    // A card index with no table entry hides the slot and leaves it counted as
                    // claimed.
                    if (_itemCardInfo == null)
                    {
                        _rewardCardClass[i].gameObject.SetActive(false);
                        rewardCardBack_[i].SetActive(false);
                        _isCardOpen[i] = false;
                        continue;
                    }

                    _rewardCardClass[i].gameObject.SetActive(true);
                    _rewardCardClass[i].CardIndex = _itemCardInfo.index;

                    // Sets the new-item flag on GiftManager for each received card.
                    UnitySingleton<GiftManager>.Instance.IsShowNewIcon = true;
                }

                // Reached by guny, card and also by an item whose guny and card index are both
                // zero; that last kind gets its back shown and counts as unclaimed without its
                // card object being switched on here.
                _isCardOpen[i] = true;
                rewardCardBack_[i].SetActive(true);
            }
            else
            {
                _rewardCardClass[i].gameObject.SetActive(false);
                _isCardOpen[i] = false;
                rewardCardBack_[i].SetActive(false);
            }
        }
    }

    /// <summary>
    /// Without a server result in a non-free game this returns before MakePixelPerfect, so every
    /// label keeps its earlier text.
    /// </summary>
    private void SetResultInfo()
    {
        if(_derbyResultInfo == null)
        {
            if(UnitySingleton<DerbyDataManager>.Instance.IsFreePlay == false)
                return;

            homerunValue_.text  = UnitySingleton<DerbyDataManager>.Instance.GetDerbyGameData.homerunCount.ToString();
            // "f2" keeps two decimals: a distance of 123.456 shows as "123.46".
            distanceValue_.text = UnitySingleton<DerbyDataManager>.Instance.GetDerbyGameData.maxDistance.ToString("f2");

            winPoint_.text      = UnitySingleton<DerbyDataManager>.Instance.GetDerbyGameData.totalPoint.ToString();
            // Free play has no guny or season rank, so both labels show the RECORD_DERBY_NONE
            // string.
            takeGuny_.text      = UnitySingleton<StringManager>.Instance.Get("RECORD_DERBY_NONE", "Default");

            seansonRank_.text   = UnitySingleton<StringManager>.Instance.Get("RECORD_DERBY_NONE", "Default");
        }
        else
        {
            homerunValue_.text  = _derbyResultInfo.homerunCnt.ToString();
            distanceValue_.text = _derbyResultInfo.flyDistance.ToString("f2");

            // Ranks above 100 get one fixed string; rank 100 and below are put into the numbered
            // rank format.
            if (_derbyResultInfo.seasonRank > 100)
                seansonRank_.text = UnitySingleton<StringManager>.Instance.Get("RECORD_DERBY_RANK_100", "Default");
            else
                seansonRank_.text = string.Format(UnitySingleton<StringManager>.Instance.Get("RECORD_DERBY_NUMBER_RANK", "Default"), _derbyResultInfo.seasonRank);
            
            winPoint_.text      = _derbyResultInfo.derbyPoint.ToString();
            // "n0" adds group separators and drops decimals: 12345 shows as "12,345" in an en-US
            // culture.
            takeGuny_.text      = string.Format(UnitySingleton<StringManager>.Instance.Get("RECORD_DERBY_NUMBER_GUNY", "Default"), _derbyResultInfo.gunnyReceived.ToString("n0"));
        }

        homerunValue_.MakePixelPerfect();
        distanceValue_.MakePixelPerfect();
        seansonRank_.MakePixelPerfect();
        winPoint_.MakePixelPerfect();
        takeGuny_.MakePixelPerfect();
    }

    /// <summary>
    /// Compares this game's home run count with the stored records and fills the trophy slots;
    /// every slot is hidden first, so an early return leaves none visible.
    /// </summary>
    private void SetTrophyInfo()
    {
        SetEmptyTrophy();

        if (_derbyResultInfo == null || UnitySingleton<DerbyDataManager>.Instance.CheckNullDerbyTotalRecordInfo())
            return;

        bool _isSeasonRecord = false;
        bool _isStadiumRecord = false;
        bool _isCareerRecord = false;
        bool _isPersonalRecord = false;

        int _season = 0;
        int _stadi = 0;

        DERBY_INFO _totalInfo = UnitySingleton<DerbyDataManager>.Instance.TotalRecordInfo;
        DERBY_CAREER_INFO _myInfo = UnitySingleton<DerbyDataManager>.Instance.MyRecordInfo;

        int _trophyCount = 0;

        int _derbyHR = _derbyResultInfo.homerunCnt;
        int _seasonTotalRank = _derbyResultInfo.seasonRank;

        // The rank is the first record slot that is empty or that this run beats. With 12 home
        // runs and records of 15, 10 and 8, i = 1 wins and gives a silver second-place trophy.
        for (int i = 0; i < _totalInfo.season_record.Length; ++i)
        {
            if (_totalInfo.season_record[i].TeamName == null || _derbyHR > _totalInfo.season_record[i].HomerunCount)
            {
                _isSeasonRecord = true;
                _season = i;
                ++_trophyCount;
                break;
            }
        }

        for (int i = 0; i < _totalInfo.hr_record.Length; ++i)
        {
            if (_totalInfo.hr_record[i].TeamName == null || _derbyHR > _totalInfo.hr_record[i].HomerunCount)
            {
                _isStadiumRecord = true;
                _stadi = i;
                ++_trophyCount;
                break;
            }
        }

        // Career and personal trophies need a strictly higher count than the stored total or
        // season home runs; an equal count earns nothing.
        if (_derbyHR > _myInfo.mTotalHR)
        {
            _isCareerRecord = true;
            ++_trophyCount;
        }

        if (_derbyHR > _myInfo.mSeasonHR)
        {
            _isPersonalRecord = true;
            ++_trophyCount;
        }

        int n = 0;
        eTrophy _eTrophy = eTrophy.NONE;

        // Sized to the number of trophies won, with each entry filled by the matching slot below.
        _trophyEff = new GameObject[_trophyCount];

        // Each active slot takes the next pending trophy in the order season, stadium, career,
        // personal. Winning stadium and career only, for example, puts stadium in slot 0 and
        // career in slot 1. Trophies beyond the number of slots are not shown.
        for (int i = 0; i < trophyObject_.Length; ++i)
        {
            if (i < _trophyCount)
            {
                trophyObject_[i].SetActive(true);

                if (_isSeasonRecord)
                {
                    _isSeasonRecord = false;
                    _eTrophy = eTrophy.SEASON;
                    n = _season;

                    _trophyEff[i] = SetTrophyEffPrefab(eTrophy.SEASON, trophyIconSprite_[i].transform);
                }
                else if (_isStadiumRecord)
                {
                    _isStadiumRecord = false;
                    _eTrophy = eTrophy.STADIUM;
                    n = _stadi;

                    _trophyEff[i] = SetTrophyEffPrefab(eTrophy.STADIUM, trophyIconSprite_[i].transform);
                }
                else if (_isCareerRecord)
                {
                    _isCareerRecord = false;
                    _eTrophy = eTrophy.CAREER;
                    n = 0;

                    _trophyEff[i] = SetTrophyEffPrefab(eTrophy.CAREER, trophyIconSprite_[i].transform);
                }
                else if (_isPersonalRecord)
                {
                    _isPersonalRecord = false;
                    _eTrophy = eTrophy.PERSONAL;
                    n = 0;

                    _trophyEff[i] = SetTrophyEffPrefab(eTrophy.PERSONAL, trophyIconSprite_[i].transform);
                }
                else
                {
                    trophyObject_[i].SetActive(false);
                    return;
                }

                // The icon helper clamps the rank to 0 to 2, while the label helper returns an
                // empty string for any rank above 2.
                trophyIconSprite_[i].spriteName = GetTrophySpriteName(_eTrophy, n);
                trophyIconSprite_[i].MakePixelPerfect();

                trophyNameLabel_[i].text = GetTrophyLabelText(_eTrophy, n);
                trophyIconSprite_[i].MakePixelPerfect();

                // Career and personal always use n = 0 and so look gold; a rank above 2 leaves the
                // name sprite and colors as they were.
                switch(n)
                {
                    case 0:     trophyNameSprite_[i].spriteName = "hrdg_icon_score_lavel1";
                                trophyNameLabel_[i].color = _goldColor;
                                trophyNameLabel_[i].effectColor = _goldOutLine;
                                break;
                    case 1:     trophyNameSprite_[i].spriteName = "hrdg_icon_score_lavel2";
                                trophyNameLabel_[i].color = _silverColor;
                                trophyNameLabel_[i].effectColor = _silveOutLine;
                                break;
                    case 2:     trophyNameSprite_[i].spriteName = "hrdg_icon_score_lavel3";
                                trophyNameLabel_[i].color = _bronzeColor;
                                trophyNameLabel_[i].effectColor = _bronzeOutLine;
                                break;
                }
            }
            else
            {
                trophyObject_[i].SetActive(false);
            }
        }
    }

    private void SetEmptyTrophy()
    {
        for (int i = 0; i < trophyObject_.Length; ++i)
        {
            trophyObject_[i].SetActive(false);
        }
    }

    /// <summary>
    /// Lays out one card slot per emptySlot_ entry; rewardCardBack_ and rewardCardParent_ need at
    /// least that many entries.
    /// </summary>
    private void CreateRewardCardSlot()
    {
        float _startPos = -327;
        float _startY = -76;
        float _setOffsetX = 19f;
        float _setOffsetY = 4f;

        float _intervalPos = 111;
        float _xValue = 0f;

        Vector3 _transPos = Vector3.zero;
        GameObject _tempObj;
        GameObject _commonCardPrefab = ResourceLoader.Load<GameObject>("Prefab/CommonUI/CardBase");
        GameObject _cardOpenEffPrefab = ResourceLoader.Load<GameObject>("InGame_FX/InGame/Prefab/HomerunDerby_GoldenBall_Result_EF");

        _rewardCardClass = new CardObjectBase[emptySlot_.Length];
        _cardOpenEff = new GameObject[emptySlot_.Length];
        _isCardOpen = new bool[emptySlot_.Length];

        for (int i = 0; i < emptySlot_.Length; ++i)
        {
            // Slots are 111 apart starting at -327: slot 0 sits at x = -327, slot 1 at -216, slot
            // 2 at -105, all at y = -76.
            _xValue = _startPos + (_intervalPos * i);

            emptySlot_[i].localPosition = new Vector3(_xValue, _startY, 0f);
            rewardCardBack_[i].transform.localPosition = new Vector3(_xValue, _startY, 0f);

            // The card parent sits 19 right and 4 below its slot, so slot 0 ends up at (-308,
            // -80).
            rewardCardParent_[i].localPosition = new Vector3(_startPos + _setOffsetX + (_intervalPos * i), _startY - _setOffsetY, 0f);

            // Each slot gets a card object scaled 1.09 and an open effect that stays hidden until
            // the card is claimed.
            _tempObj = Instantiate( _commonCardPrefab ) as GameObject;
            _tempObj.transform.parent = rewardCardParent_[i];
            _tempObj.transform.localPosition = new Vector3(2.5f, 1.5f, 0f);

            _tempObj.transform.localRotation = Quaternion.identity;
            _tempObj.transform.localScale = Vector3.one * 1.09f;
            _rewardCardClass[i] = _tempObj.GetComponent<CardObjectBase>();

            _tempObj = Instantiate( _cardOpenEffPrefab ) as GameObject;
            _tempObj.transform.parent = rewardCardParent_[i];
            _tempObj.transform.localPosition = _cardOpenEffPos;

            _tempObj.transform.localRotation = Quaternion.identity;
            _tempObj.transform.localScale = Vector3.one;
            _cardOpenEff[i] = _tempObj;
            _cardOpenEff[i].SetActive(false);

            _isCardOpen[i] = false;
            rewardCardBack_[i].SetActive(false);
        }
    }

    /// <summary>
    /// Season and stadium ranks 0 to 2 map to first, second and third place keys; any other rank
    /// returns an empty string.
    /// </summary>
    private string GetTrophyLabelText(eTrophy kind, int rank = 0)
    {
        if (kind == eTrophy.NONE)
            return string.Empty;

        string _textKey = string.Empty;

        switch (kind)
        {
            case eTrophy.SEASON:
                switch (rank)
                {
                    case 0: _textKey = UnitySingleton<StringManager>.Instance.Get("DERBY_GAME_RESULT_SEASON_NO1", "Default");
                            break;
                    case 1: _textKey = UnitySingleton<StringManager>.Instance.Get("DERBY_GAME_RESULT_SEASON_NO2", "Default");
                            break;
                    case 2: _textKey = UnitySingleton<StringManager>.Instance.Get("DERBY_GAME_RESULT_SEASON_NO3", "Default");
                            break;
                }
                break;
            case eTrophy.STADIUM:
                switch (rank)
                {
                    case 0: _textKey = UnitySingleton<StringManager>.Instance.Get("DERBY_GAME_RESULT_STA_NO1", "Default");
                            break;
                    case 1: _textKey = UnitySingleton<StringManager>.Instance.Get("DERBY_GAME_RESULT_STA_NO2", "Default");
                            break;
                    case 2: _textKey = UnitySingleton<StringManager>.Instance.Get("DERBY_GAME_RESULT_STA_NO3", "Default");
                            break;
                }
                break;
            case eTrophy.CAREER:
                _textKey = UnitySingleton<StringManager>.Instance.Get("DERBY_GAME_RESULT_CAREERHIGH", "Default");
                break;
            case eTrophy.PERSONAL:
                _textKey = UnitySingleton<StringManager>.Instance.Get("DERBY_GAME_RESULT_PERSONAL", "Default");
                break;
        }

        return _textKey;
    }

    private string GetTrophySpriteName(eTrophy kind, int rank = 0)
    {
        if (kind == eTrophy.NONE)
            return string.Empty;

        string _spriteName = string.Empty;

        switch (kind)
        {
            case eTrophy.SEASON:
                // The rank is clamped first, so a rank of 5 shows the third-place icon
                // "trophy_01_3".
                rank = Mathf.Clamp(rank, 0, 2);
                switch (rank)
                {
                    case 0: _spriteName = "trophy_01_1";
                            break;
                    case 1: _spriteName = "trophy_01_2";
                            break;
                    case 2: _spriteName = "trophy_01_3";
                            break;
                }
                break;
            case eTrophy.STADIUM:
                rank = Mathf.Clamp(rank, 0, 2);
                switch (rank)
                {
                    case 0: _spriteName = "trophy_02_1";
                            break;
                    case 1: _spriteName = "trophy_02_2";
                            break;
                    case 2: _spriteName = "trophy_02_3";
                            break;
                }
                break;
            case eTrophy.CAREER:
                _spriteName = "trophy_03";
                break;
            case eTrophy.PERSONAL:
                _spriteName = "trophy_04";
                break;
        }

        return _spriteName;
    }

    /// <summary>
    /// Hides the emblem when there is no result or DerbyUtils returns no image name; otherwise it
    /// shows the emblem and plays the sound for that grade.
    /// </summary>
    private void SetResultGradeEmblem()
    {
        string emblemImageFilename = _derbyResultInfo != null ? DerbyUtils.GetDerbyGradeImageFileName((int)_derbyResultInfo.grade, true) : null;
        if (!string.IsNullOrEmpty(emblemImageFilename))
        {
            rankGradeEmblem_.gameObject.SetActive(true);
            rankGradeEmblem_.spriteName = emblemImageFilename;
            rankGradeEmblem_.MakePixelPerfect();

            UnitySingleton<DerbySoundManager>.Instance.HomerunResultGradeSound(_derbyResultInfo.grade);
        }
        else
            rankGradeEmblem_.gameObject.SetActive(false);
    }

    public void SetActiveFalseResultEffect()
    {
        if (_effResult != null)
            _effResult.SetActive(false);
    }

    /// <summary>
    /// The effects only start when more than one trophy was won, so a single trophy's effect object
    /// stays inactive.
    /// </summary>
    private void CheckTrophyEffect()
    {
        if (_trophyEff == null)
            return;

        if( _trophyEff.Length > 1)
            StartCoroutine("ShowTrophyEffect");
    }

    /// <summary>
    /// Waits 0.5 seconds, then switches on each effect whose prefab loaded.
    /// </summary>
    private IEnumerator ShowTrophyEffect()
    {
        yield return _trophyEffStartTime;

        for (int i = 0; i < _trophyEff.Length; i++)
        {
            if (_trophyEff[i] != null)
                _trophyEff[i].SetActive(true);
        }
    }

    /// <summary>
    /// Returns null when the prefab fails to load. The effect is parented to the panel and placed
    /// at the icon's world position, so it appears over the icon without being its child.
    /// </summary>
    private GameObject SetTrophyEffPrefab(eTrophy type, Transform target)
    {
        GameObject _effPrefab = null;

        string _effName = string.Empty;

        switch(type)
        {
            case eTrophy.SEASON:    _effName = "InGame_FX/InGame/Prefab/200721_HD_Prize_SeasonRecord";
                                    break;
            case eTrophy.STADIUM:   _effName = "InGame_FX/InGame/Prefab/200722_HD_Prize_GroundRecord";
                                    break;
            case eTrophy.CAREER:    _effName = "InGame_FX/InGame/Prefab/200723_HD_Prize_CarrerHigh";
                                    break;
            case eTrophy.PERSONAL:  _effName = "InGame_FX/InGame/Prefab/200724_HD_Prize_SeasonBest";
                                    break;
        }

        _effPrefab = ResourceLoader.Load<GameObject>(_effName);

        if (_effPrefab == null)
            return null;

        GameObject _effTrophy = Instantiate(_effPrefab) as GameObject;

        _effTrophy.transform.parent = transform;
        _effTrophy.transform.position = target.position;
        _effTrophy.transform.localScale = Vector3.one;

        // Created inactive; ShowTrophyEffect turns it on later.
        _effTrophy.SetActive(false);

        return _effTrophy;
    }

    private void ShowResultEffect()
    {
        if (_derbyResultInfo == null)
            return;

        eDerbyResultGrade _gradeInfo = _derbyResultInfo.grade;
        GameObject _effPrefab = null;
        Vector3 _effPosition = Vector3.zero;

        // The first threshold the grade reaches picks the effect, checked from C_3 through ELITE
        // in this order, so moving a check changes which effect a grade gets. A grade that reaches
        // none of them shows no effect.
        if (eDerbyResultGrade.DerbyResultGrade_C_3 <= _gradeInfo)
        {
            _effPrefab = ResourceLoader.Load<GameObject>("InGame_FX/InGame/Prefab/HD_Result_C");
            _effPosition = new Vector3(260f, 82f, 0f);
        }
        else if (eDerbyResultGrade.DerbyResultGrade_B_3 <= _gradeInfo)
        {
            _effPrefab = ResourceLoader.Load<GameObject>("InGame_FX/InGame/Prefab/HD_Result_B");
            _effPosition = new Vector3(260f, 82f, 0f);
        }
        else if (eDerbyResultGrade.DerbyResultGrade_A_3 <= _gradeInfo)
        {
            _effPrefab = ResourceLoader.Load<GameObject>("InGame_FX/InGame/Prefab/HD_Result_A");
            _effPosition = new Vector3(265.9f, 92f, 0f);
        }
        else if (eDerbyResultGrade.DerbyResultGrade_S_3 <= _gradeInfo)
        {
            _effPrefab = ResourceLoader.Load<GameObject>("InGame_FX/InGame/Prefab/HD_Result_S");
            _effPosition = new Vector3(300, 82, 0);
        }
        else if (eDerbyResultGrade.DerbyResultGrade_LEGEND <= _gradeInfo)
        {
            _effPrefab = ResourceLoader.Load<GameObject>("InGame_FX/InGame/Prefab/HD_Result_Legend");
            _effPosition = new Vector3(306.2f, 78.1f, 0f);
        }
        else if (eDerbyResultGrade.DerbyResultGrade_ELITE <= _gradeInfo)
        {
            _effPrefab = ResourceLoader.Load<GameObject>("InGame_FX/InGame/Prefab/HD_Result_Elite");
            _effPosition = new Vector3(314f, 82f, 0f);
        }

        if (_effPrefab == null)
            return;

        // The instance is kept in _effResult so SetActiveFalseResultEffect can hide it later.
        _effResult = (GameObject)GameObject.Instantiate(_effPrefab);
        _effResult.transform.parent = transform;
        _effResult.transform.localPosition = _effPosition;
        _effResult.transform.localScale = Vector3.one;
        // The effect and all its children are moved to the UI_Effect_1 layer.
        GameObjectUtil.SetLayerRecursively(_effResult, "UI_Effect_1");
        _effResult.SetActive(true);
    }
}
