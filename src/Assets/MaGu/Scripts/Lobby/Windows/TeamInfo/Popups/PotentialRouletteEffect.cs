/*
 * Plays a three-slot roulette animation that is set to land on a slot chosen in advance, then lets
 * the user confirm. OpenPotentialRouletteEffect stores the end callback, creates four inactive
 * effect prefabs under effParent_, writes the three names and starts the spin.
 * RotatePotentialSlots advances one slot per step, starting a new coroutine after a delay that
 * follows a parabola. At the end it marks _isEffEnd and shows the confirm button. OnClosedPopup
 * reports _isEffEnd and unregisters the back listener only once the spin is done. OnClickOkButton
 * runs the callback and then closes the popup.
 */
using UnityEngine;
using System.Collections;

public class PotentialRouletteEffect : UnityBehaviour, IBackEventListener, IPopupWindow
{
    public Transform effParent_;
    public UILabel[] lblName_;
    public GameObject[] sprPotentialOn_;
    public GameObject confirmBtn_;

    public delegate void End_Callback();

    private GameObject _effBack;
    private GameObject _effEnd;
    private GameObject _effSelect;
    private GameObject _effYellow;

    /// <summary>
    /// Becomes true only after the landing effect's 0.5 s wait. Until then OnClosedPopup returns
    /// false.
    /// </summary>
    private bool _isEffEnd;

    End_Callback _delEndRoulette;

    #region 팝업
    public void OnOpenedPopup(GameObject popup)
    {
        Singleton<BackEventManager>.Instance.Register(this);
    }

    public bool OnClosedPopup()
    {
        if (_isEffEnd == true)
        {
            Singleton<BackEventManager>.Instance.UnRegister(this);
        }

        return _isEffEnd;
    }

    #endregion

    #region IBackEventListener
    /// <summary>
    /// Empty handler: back presses do nothing while this popup is registered.
    /// </summary>
    public void OnBackEvent()
    {
    }
    #endregion
    /// <summary>
    /// 룰렛이펙트 열기
    /// </summary>
    /// <param name="del"></param>
    /// <param name="potenName">출력할 잠재능력 이름 3개</param>
    public void OpenPotentialRouletteEffect(End_Callback del, string[] potenName, int potenIndex)
    {
        _delEndRoulette = del;

        _effBack = GetInstance(effParent_, Vector3.zero, "Graphic/FX/Lobby/Prefab/TeamInfo_Card_Potential_Back_EF");
        _effEnd = GetInstance(effParent_, Vector3.zero, "Graphic/FX/Lobby/Prefab/TeamInfo_Card_Potential_End_EF");
        _effSelect = GetInstance(effParent_, Vector3.zero, "Graphic/FX/Lobby/Prefab/TeamInfo_Card_Potential_Select_EF");
        _effYellow = GetInstance(effParent_, Vector3.zero, "Graphic/FX/Lobby/Prefab/TeamInfo_Card_Potential_YellowBox_EF");

        _effBack.SetActive(true);
        confirmBtn_.SetActive(false);

        SetPotentialName(potenName); // 잠재력 이름(이펙트)

        startRoulette(potenIndex);
    }

    public void OnClickOkButton(GameObject callObj)
    {
        // _effEnd is null if the roulette was never opened or its prefab failed to load.
        if (_effEnd == null)
            return;

        if (callObj != null)
            UnitySingleton<AudioManager>.Instance.PlayFX(AudioManager.FXType.BUTTON, "guisound01");

        if (_delEndRoulette != null)
        {
            _delEndRoulette();
        }

        UnitySingleton<PopupControl>.Instance.Close(this);
    }

    /// <summary>
    /// 룰렛이펙트 시작
    /// </summary>
    private void startRoulette(int potenIndex)
    {
        // Integer RandomRange excludes its maximum, so the count is 15 to 49.
        int loopingCount = UnityEngine.Random.RandomRange(15, 50);
        float factorA = UnityEngine.Random.RandomRange(0.1f, 0.2f);
        int factorK = UnityEngine.Random.RandomRange(500, 700);

        _isEffEnd = false;
        // Rounds down to a multiple of 3 and adds potenIndex so that slotFinish % 3 equals
        // potenIndex. For example, 20 becomes 18, then 20 with potenIndex 2, and 20 % 3 = 2.
        // potenIndex must be 0 to 2.
        loopingCount -= loopingCount % 3;
        loopingCount += potenIndex;

        // Only index 4 would be activated, so with fewer than five sprites every slot sprite is
        // turned off.
        ShowOnSprite(4); //전체 이미지 깜빡

	    StartCoroutine(RotatePotentialSlots(10001, 0, loopingCount, factorA, factorK));
    }

    /// <summary>
    /// 패킷을 받은 후, 한번에 한 칸씩 돌아가는 코루틴. 연결 칸수에서 원하는 칸수까지.
    /// </summary>
    /// <param name="cardSlotIndex"></param>
    /// <param name="slotNow"></param>
    /// <param name="slotFinish"></param>
    /// <returns></returns>
    public IEnumerator RotatePotentialSlots(uint cardSlotIndex, int slotNow, int slotFinish, float factorA, float factorK)
    {
        if (slotNow < slotFinish)
        {
            // x runs from 0 toward 1, and the interval is 0.05 + K(x - A)^2 / 1000 seconds. With K
            // = 600 and A = 0.15, the first step waits about 0.064 s, the shortest wait (0.05 s)
            // comes at x = A, and the last steps approach 0.48 s, so the spin speeds up briefly
            // and then slows.
            float factorX = (float)slotNow / (float)slotFinish;
            float interval = 0.05f + factorK * (factorX - factorA) * (factorX - factorA) / 1000f;

            ShowOnEffect(slotNow % 3);
            UnitySingleton<AudioManager>.Instance.PlayFX(AudioManager.FXType.NORMAL, "guisound08", 1f);

            yield return new WaitForSeconds(interval);

            // Each step starts a fresh coroutine, so stopping this behaviour's coroutines halts
            // the chain.
            StartCoroutine(RotatePotentialSlots(cardSlotIndex, slotNow + 1, slotFinish, factorA, factorK));
        }
        else
        {
            // Because of the rounding in startRoulette, this equals the potenIndex passed in.
            int resultIndex = slotNow % 3;
            Vector3 effPos = sprPotentialOn_[resultIndex].transform.position;

            ShowOnEffect(resultIndex);
            ShowOnSprite(resultIndex);
            UnitySingleton<AudioManager>.Instance.PlayFX(AudioManager.FXType.NORMAL, "guisound09", 1f);

            _effEnd.transform.position = effPos;
            _effSelect.transform.position = effPos;
            _effEnd.SetActive(true);
            _effSelect.SetActive(true);
            // The yellow box that ShowOnEffect just placed is hidden once the end and select
            // effects take over.
            _effYellow.SetActive(false);

            yield return new WaitForSeconds(0.5f);

            _isEffEnd = true;
            confirmBtn_.SetActive(true);
        }
    }

    /// <summary>
    /// 노랑 박스 이펙트 보이기
    /// </summary>
    /// <param name="index"></param>
    private void ShowOnEffect(int index)
    {
        // Moves the yellow box onto sprite index % 3, toggling it off and on at each step.
        int val = index % 3;

        for (int i = 0; i < sprPotentialOn_.Length; ++i)
        {
            if(i == val)
            {
                _effYellow.SetActive(false);
                _effYellow.transform.position = sprPotentialOn_[i].transform.position;
                _effYellow.SetActive(true);
            }
        }
    }

    /// <summary>
    /// 켜질 칸 왓치
    /// </summary>
    /// <param name="index"></param>
    private void ShowOnSprite(int index)
    {
        for (int i = 0; i < sprPotentialOn_.Length; ++i)
        {
             sprPotentialOn_[i].SetActive(i == index);
        }
    }

    /// <summary>
    /// 문자열 셋
    /// </summary>
    /// <param name="potenName"></param>
    private void SetPotentialName(string[] potenName)
    {
        // potenName needs at least lblName_.Length entries. Spaces become line breaks, so a
        // two-word name spans two lines.
        string tmp = string.Empty;
        for (int i = 0; i < lblName_.Length; ++i)
        {
            tmp = potenName[i];
            tmp = tmp.Replace(" ", "\n");
            lblName_[i].text = tmp;
            lblName_[i].MakePixelPerfect();
        }
    }

    /// <summary>
    /// 프리팹 생성
    /// </summary>
    /// <param name="parent"></param>
    /// <param name="worldPos"></param>
    /// <param name="path"></param>
    /// <returns></returns>
    private GameObject GetInstance(Transform parent, Vector3 worldPos, string path)
    {
        // Returns null if the prefab is not found. Otherwise the instance is parented, left
        // inactive and moved to the UI_Effect_2 layer. The prefab must have an Animator, which is
        // enabled here.
        GameObject f = ResourceLoader.Load<GameObject>(path);
        GameObject o = null;

        if (f != null)
        {
            o = Instantiate(f) as GameObject;

            // The parent is set first; position is then a world position, while rotation and scale
            // are reset in local space.
            o.transform.parent = parent;
            o.transform.position = worldPos;

            o.transform.localRotation = Quaternion.identity;
            o.transform.localScale = Vector3.one;

            o.GetComponent<Animator>().enabled = true;

            o.SetActive(false);
            GameObjectUtil.SetLayerRecursively(o, "UI_Effect_2");
        }

        return o;
    }
}
