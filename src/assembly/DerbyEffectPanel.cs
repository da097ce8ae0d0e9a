/*
 * Plays the full-screen overlays of a derby round: a homerun banner with the round's stats, plus
 * pitcher level-up, golden ball and last-chance effects, and a 10- or 20-homerun firework at the
 * bottom. InitPanel must run first, because it instantiates each effect prefab once under
 * playEffParent_ and hides it; every later call only turns those instances on and off.
 * SetHomerunEffect and SetReadyEffect start coroutines that switch derbyUIRoot to no panel, show
 * an effect, wait a fixed time and hide it again. The homerun stats are read from the
 * DerbyDataManager singleton when the banner appears, and the ready sequence reports that it is
 * done through a flag on the DerbyManager singleton.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class DerbyEffectPanel : UnityBehaviour
{
    // Effect variabvle
    public DerbyUIRoot derbyUIRoot;

    public UISprite effHRInfoUnit0_;
    public UISprite effHRInfoUnit1_;
    public UILabel effHRDistanceValue_;
    public UILabel effHRPointValue_;
    public UILabel effOutBonusValue_;
    public GameObject effIconDistance_;
    public GameObject effIconOutBonus_;
    public GameObject effIconGoldenBall_;
    public GameObject homerunEffInfoParent_;
    public Transform playEffParent_;
    public Transform bottomRefTran_;
    private GameObject _effHomerun;
    private GameObject _effPitcherLvUp;
    private GameObject _effGoldenBall;
    private GameObject _effLastChance;
    private GameObject _effHomerun10;
    private GameObject _effHomerun20;    

    /// <summary>
    /// ShowReadyEffect reads these flags at each check, not once when it starts, so a second
    /// SetReadyEffect call also changes a sequence that is already waiting.
    /// </summary>
    private bool _showEffPitcherLvUp;
    private bool _showEffGoldenBall;
    private bool _showEffLastChance;

    /// <summary>
    /// Cached waits that every coroutine run reuses, so no wait object is allocated per effect;
    /// each value is how many seconds its effect stays visible before it is hidden.
    /// </summary>
    private WaitForSeconds _timeHomerunEff = new WaitForSeconds( 2.367f );
    private WaitForSeconds _timeOutEff = new WaitForSeconds( 1.367f );
    private WaitForSeconds _timePitcherLvUpEff = new WaitForSeconds( 0.833f );
    private WaitForSeconds _timeGoldenBallEff = new WaitForSeconds( 1.667f );
    private WaitForSeconds _timeLastChanceEff = new WaitForSeconds( 1.333f );
    private WaitForSeconds _timeDelay = new WaitForSeconds( 1f );

    /// <summary>
    /// Must be called before any effect method, because the effect fields stay null until
    /// CreatePlayEffect fills them.
    /// </summary>
    public void InitPanel()
    {
        gameObject.SetActive(true);

        CreatePlayEffect();
    }

    public void SetHomerunEffect(float waitTime)
    {
        // The coroutine is started by method name, which passes waitTime as its one argument; the
        // sound plays at once, while the banner appears only after waitTime seconds.
        StartCoroutine("ShowHomerunEffect", waitTime);

        UnitySingleton<DerbySoundManager>.Instance.HomerunUISound();
    }

    private IEnumerator ShowHomerunEffect(float waitTime)
    {
        yield return new WaitForSeconds(waitTime);

        derbyUIRoot.SwitchPanel(UIPanelKind.NONE);

        ShowDerbyInGameEff(DerbyEffKind.HOMERUN);
        
        yield return _timeHomerunEff;

        CloseDerbyInGameEff(DerbyEffKind.HOMERUN);
    }

    /// <summary>
    /// If all three flags are false, the coroutine reaches its end without yielding, so
    /// readyEffectFinish is already set when this call returns.
    /// </summary>
    public void SetReadyEffect(bool pitcherLvUp, bool goldenBall, bool lastChance)
    {
        _showEffPitcherLvUp = pitcherLvUp;
        _showEffGoldenBall = goldenBall;
        _showEffLastChance = lastChance;

        StartCoroutine("ShowReadyEffect");
    }

    /// <summary>
    /// Last chance replaces the other two effects; otherwise pitcher level-up plays first and
    /// golden ball second. With both of those set, the run takes 0.833 s, then a 1 s pause, then
    /// 1.667 s, about 3.5 s in total, before the finish flag is set.
    /// </summary>
    private IEnumerator ShowReadyEffect()
    {
        if(_showEffLastChance == true)
        {
            derbyUIRoot.SwitchPanel(UIPanelKind.NONE);

            ShowDerbyInGameEff(DerbyEffKind.LASTCHANCE);

            yield return _timeLastChanceEff;

            CloseDerbyInGameEff(DerbyEffKind.LASTCHANCE);
        }
        else
        {
            if (_showEffPitcherLvUp == true)
            {
                derbyUIRoot.SwitchPanel(UIPanelKind.NONE);

                ShowDerbyInGameEff(DerbyEffKind.PITHCER_LV_UP);

                yield return _timePitcherLvUpEff;

                CloseDerbyInGameEff(DerbyEffKind.PITHCER_LV_UP);
            }

            // 둘다 보여주는 거면 1초 쉬고 다시 보여주기
            if(_showEffPitcherLvUp == true && _showEffGoldenBall == true)
                yield return _timeDelay;            

            if (_showEffGoldenBall == true)
            {
                derbyUIRoot.SwitchPanel(UIPanelKind.NONE);

                ShowDerbyInGameEff(DerbyEffKind.GOLDEN_BALL);

                yield return _timeGoldenBallEff;

                CloseDerbyInGameEff(DerbyEffKind.GOLDEN_BALL);
            }
        }

        // Set on every path, including when no effect was shown, because this flag is the
        // sequence's only completion signal.
        UnitySingleton<DerbyManager>.Instance.readyEffectFinish = true;
    }

    /// <summary>
    /// Homerun needs its stats filled in first, so it goes through ShowHomerunEff; the other kinds
    /// only activate their instance, and an unlisted kind does nothing.
    /// </summary>
    private void ShowDerbyInGameEff(DerbyEffKind kind)
    {
        switch(kind)
        {
            case DerbyEffKind.HOMERUN:
                ShowHomerunEff();
                break;

            case DerbyEffKind.PITHCER_LV_UP:
                _effPitcherLvUp.SetActive(true);
                break;

            case DerbyEffKind.GOLDEN_BALL:
                _effGoldenBall.SetActive(true);
                break;

            case DerbyEffKind.LASTCHANCE:
                _effLastChance.SetActive(true);
                break;
        }
    }
    
    /// <summary>
    /// Can also be called from outside the coroutines to cut an effect short; hiding the homerun
    /// also hides the stats block that ShowHomerunEff turned on.
    /// </summary>
    public void CloseDerbyInGameEff(DerbyEffKind kind)
    {
        switch (kind)
        {
            case DerbyEffKind.HOMERUN:
                _effHomerun.SetActive(false);
                homerunEffInfoParent_.SetActive(false);
                break;

            case DerbyEffKind.PITHCER_LV_UP:
                _effPitcherLvUp.SetActive(false);
                break;

            case DerbyEffKind.GOLDEN_BALL:
                _effGoldenBall.SetActive(false);
                break;

            case DerbyEffKind.LASTCHANCE:
                _effLastChance.SetActive(false);
                break;
        }
    }

    /// <summary>
    /// Fills the banner from the current game data and then activates it. The homerun count is
    /// split into digit sprites: 23 gives the tens sprite hrdg_text_homerun_2 and the ones sprite
    /// hrdg_text_homerun_3, while 7 hides the tens sprite and shows only hrdg_text_homerun_7.
    /// </summary>
    private void ShowHomerunEff()
    {
        DerbyDataManager.DerbyGameData value = UnitySingleton<DerbyDataManager>.Instance.GetDerbyGameData;

        int unit = value.homerunCount / 10;
        
        if(unit < 1)
        {
            effHRInfoUnit1_.gameObject.SetActive(false);
        }
        else
        {
            effHRInfoUnit1_.gameObject.SetActive(true);
            effHRInfoUnit1_.spriteName = string.Format("hrdg_text_homerun_{0}", unit);
            // Resizes the widget to the native pixel size of the newly assigned sprite.
            effHRInfoUnit1_.MakePixelPerfect();
        }

        unit = value.homerunCount % 10;
        
        effHRInfoUnit0_.gameObject.SetActive(true);
        effHRInfoUnit0_.spriteName = string.Format("hrdg_text_homerun_{0}", unit);
        effHRInfoUnit0_.MakePixelPerfect();

        // Shows two decimals with group separators, so 123.4 appears as 123.40 m.
        effHRDistanceValue_.text = string.Format("{0} m", value.curDistance.ToString("n2"));
        effHRDistanceValue_.MakePixelPerfect();
        
        effIconDistance_.SetActive(value.isNewRecord);

        effHRPointValue_.text = string.Format("{0} Point", value.totalPoint);
        effHRPointValue_.MakePixelPerfect();

        effIconOutBonus_.SetActive(value.isOutBonus);
        // The bonus is outCount times 10, so 3 outs show 30%; with no out bonus the icon is hidden
        // and the label keeps its previous text.
        if (value.isOutBonus)
        {
            float outper = value.outCount * 10f;
            effOutBonusValue_.text = string.Format("{0}%", outper);
        }

        effIconGoldenBall_.SetActive(value.isGoldenballBonus);

        homerunEffInfoParent_.SetActive(true);
        _effHomerun.SetActive(true);
    }    

    /// <summary>
    /// Shows at most one firework: 20 or more uses the 20 effect, 10 to 19 the 10 effect, and fewer
    /// hides both. For example, hrCount 15 hides the 20 effect and shows the 10 effect, which is
    /// first moved back to bottomRefTran_'s local position.
    /// </summary>
    public void ShowHomerunEffBottom(int hrCount)
    {
        if(hrCount >= 20)
        {
            _effHomerun10.SetActive(false);
            _effHomerun20.transform.localPosition = bottomRefTran_.localPosition;
            _effHomerun20.SetActive(true);
        }
        else if(hrCount >= 10)
        {
            _effHomerun20.SetActive(false);
            _effHomerun10.transform.localPosition = bottomRefTran_.localPosition;
            _effHomerun10.SetActive(true);
        }
        else
        {
            _effHomerun20.SetActive(false);
            _effHomerun10.SetActive(false);
        }
    }

    /// <summary>
    /// Loads each prefab through ResourceLoader, instantiates one copy under playEffParent_ and
    /// resets its local transform; every later show and close call acts on these six instances. A
    /// second call makes new copies and points the fields at them.
    /// </summary>
    private void CreatePlayEffect()
    {
        string assetPath = null;
        GameObject eff = null;

        // 골든볼 효과
        assetPath = "InGame_FX/InGame/Prefab/InGame_GoldenBall_EF";
        eff = ResourceLoader.Load<GameObject>(assetPath);
        _effGoldenBall = Instantiate(eff) as GameObject;
        _effGoldenBall.transform.parent = playEffParent_;
        _effGoldenBall.transform.localPosition = Vector3.zero;
        _effGoldenBall.transform.localRotation = Quaternion.identity;
        _effGoldenBall.transform.localScale = Vector3.one;

        // 피쳐 업그레이드 효과
        assetPath = "InGame_FX/InGame/Prefab/HD_Pitcher_LevelUp_UI_EF";
        eff = ResourceLoader.Load<GameObject>(assetPath);
        _effPitcherLvUp = Instantiate(eff) as GameObject;
        _effPitcherLvUp.transform.parent = playEffParent_;
        _effPitcherLvUp.transform.localPosition = Vector3.zero;
        _effPitcherLvUp.transform.localScale = Vector3.one;

        // 홈런 효과
        assetPath = "InGame_FX/InGame/Prefab/HD_InGame_Homerun_EF";
        eff = ResourceLoader.Load<GameObject>(assetPath);
        _effHomerun = Instantiate(eff) as GameObject;
        _effHomerun.transform.parent = playEffParent_;
        // The homerun banner sits 220 units above the parent's origin, while the golden ball,
        // level-up and last-chance effects sit at the origin.
        _effHomerun.transform.localPosition = new Vector3(0f, 220f, 0f);
        _effHomerun.transform.localRotation = Quaternion.identity;
        _effHomerun.transform.localScale = Vector3.one;

        // 라스트챈스 홈런
        assetPath = "InGame_FX/InGame/Prefab/InGame_LastChance_EF";
        eff = ResourceLoader.Load<GameObject>(assetPath);
        _effLastChance = Instantiate(eff) as GameObject;
        _effLastChance.transform.parent = playEffParent_;
        _effLastChance.transform.localPosition = Vector3.zero;
        _effLastChance.transform.localRotation = Quaternion.identity;
        _effLastChance.transform.localScale = Vector3.one;

        // 10 홈런 불꽃놀이
        assetPath = "InGame_FX/InGame/Prefab/HD_10Homerun_Fire_EF";
        eff = ResourceLoader.Load<GameObject>(assetPath);
        _effHomerun10 = Instantiate(eff) as GameObject;
        _effHomerun10.transform.parent = playEffParent_;
        // Fireworks start at the bottom reference point, the same spot ShowHomerunEffBottom moves
        // them back to.
        _effHomerun10.transform.localPosition = bottomRefTran_.localPosition;
        _effHomerun10.transform.localRotation = Quaternion.identity;
        _effHomerun10.transform.localScale = Vector3.one;

        // 20 홈런불꽃놀이
        assetPath = "InGame_FX/InGame/Prefab/HD_20Homerun_Fire_EF";
        eff = ResourceLoader.Load<GameObject>(assetPath);
        _effHomerun20 = Instantiate(eff) as GameObject;
        _effHomerun20.transform.parent = playEffParent_;
        _effHomerun20.transform.localPosition = bottomRefTran_.localPosition;
        _effHomerun20.transform.localRotation = Quaternion.identity;
        _effHomerun20.transform.localScale = Vector3.one;

        // Everything starts hidden, including the stats block, so nothing appears until a show
        // method turns it on.
        _effHomerun.SetActive(false);
        _effPitcherLvUp.SetActive(false);
        _effGoldenBall.SetActive(false);
        _effLastChance.SetActive(false);
        _effHomerun10.SetActive(false);
        _effHomerun20.SetActive(false);
        homerunEffInfoParent_.SetActive(false);
    }
}
