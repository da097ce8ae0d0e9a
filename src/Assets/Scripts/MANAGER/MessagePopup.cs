/*
 * Manages a stack of modal message popups. Each public OpenPopup* call appends a PopupData entry
 * holding the popup's kind, text, callbacks and payloads, and OpenPopup then instantiates a prefab
 * only for the entry at the end of the list, so earlier popups stay alive underneath the new one.
 * The SetPopup* builders fill in the instance's message label and buttons, and bind each button to
 * OnButtonOK or OnButtonCancel with the instance itself as the argument. Closing by button, by
 * ClosePopup, or by the back key through OnBackEvent and CloseTopPopup works the same way: it
 * notifies an IPopupWindow component if there is one, unregisters from BackEventManager, fires the
 * matching callback, then removes and destroys the instance. _isPopupOpen is set when a builder
 * finishes and is cleared only when the list becomes empty.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 메시지 팝업 관리
/// </summary>
public class MessagePopup : UnitySingleton<MessagePopup>, IBackEventListener
{
    //Prefab
    private GameObject _prefabOkOnly = null;
    /// <summary>
    /// The prefab fields start null. GetPrefabObject loads each one the first time its popup type
    /// is requested and caches it here. This one serves both POPUP_YESNO and POPUP_OKCANCEL.
    /// </summary>
    private GameObject _prefabYesNo = null;
    private GameObject _prefabOkCancel = null;
    private GameObject _prefabNoClose = null;
    private GameObject _prefabYesNoCard = null;
    private GameObject _prefabYesNoItemCard = null;
    private GameObject _prefabOkOnlyCard = null;
    /// <summary>
    /// The card-pack prefab must carry a GiftCardPackPopup component, otherwise SetPopupCardPack
    /// hides the instance and returns early.
    /// </summary>
    private GameObject _prefabCardPack = null;
    /// <summary>
    /// SetPopupInput calls GetComponent&lt;InputPopup&gt;() on this prefab's instance without a
    /// null check, so the prefab must carry that component.
    /// </summary>
    private GameObject _prefabInputPopup = null;
    /// <summary>
    /// SetPopupCaptcha calls GetComponent&lt;CaptchaPopup&gt;() on this prefab's instance without a
    /// null check, so the prefab must carry that component.
    /// </summary>
    private GameObject _prefabCaptchaPopup = null;
    /// <summary>
    /// Stays true while any entry remains in the stack, because the close paths clear it only once
    /// the list count reaches zero.
    /// </summary>
    private bool _isPopupOpen;

    //delegate 정의
    public delegate void PopupDelegate(object data);

    //List
    List<PopupData> _popupDataList = new List<PopupData>();

    /// <summary>
    /// OpenPopup, GetPrefabObject and HasNoButton each branch on this value. A new member needs a
    /// builder branch and a prefab branch, and it needs a HasNoButton entry if it has a No button.
    /// </summary>
    private enum ePopupType : int
    {
        POPUP_OKONLY,
        POPUP_YESNO,
        POPUP_OKCANCEL,
        /// <summary>
        /// Has no buttons at all. Its open method passes forceClose false, so CloseTopPopup and the
        /// back key leave it open.
        /// </summary>
        POPUP_NOCLOSE,
        POPUP_YESNO_CARD,
        POPUP_YESNO_ITEM_CARD,
        POPUP_OKONLY_CARD,
        POPUP_CARDPACK,
        /// <summary>
        /// Data first carries the maximum input length. SetPopupInput then replaces it with the
        /// input field's message object.
        /// </summary>
        POPUP_INPUT,
        POPUP_CAPTCHA
    }

    /// <summary>
    /// 팝업 오픈 여부
    /// </summary>
    public bool IsPopupOpen
    {
        get { return this._isPopupOpen; }
    }

    /// <summary>
    /// Moves the manager under the first UIRoot found. Every popup instance is parented to this
    /// transform, so the instances end up inside the UI hierarchy. If no UIRoot exists, the
    /// transform is still reset below.
    /// </summary>
    public void Start()
    {
        //UIRoot를 찾아서 하위로 배치
        UIRoot uiRoot = FindObjectOfType(typeof(UIRoot)) as UIRoot;
        if (uiRoot != null)
            this.transform.parent = uiRoot.transform;

        //좌표 초기화
        this.transform.position = Vector3.zero;
        // Unit scale here lets child popups, which are placed at local scale one, appear at their
        // prefab size.
        this.transform.localScale = Vector3.one;

        // This sets the layer only on the manager itself. Each builder also applies UI_Popup
        // recursively to its own instance.
        this.gameObject.layer = LayerMask.NameToLayer("UI_Popup");
    }

    /// <summary>
    /// Pushes a new entry onto the end of the list, which is the top of the stack. It builds
    /// nothing, so every public open method calls OpenPopup right after it. Panel depth is always
    /// passed as 0.
    /// </summary>
    private void AddPopupDataList(ePopupType popupType, string message, object data, object nodata, 
                                 PopupDelegate popupDel, PopupDelegate popupNoDel = null,
                                 int cardIndex = 0, List<int> cardIndexList = null, bool forceClose = true)
    {
        //팝업 리스트 추가
        _popupDataList.Add(new PopupData(popupType, message, data, nodata, popupDel, popupNoDel, 0, cardIndex, cardIndexList, forceClose));
    }

    /// <summary>
    /// Builds the top entry only, by choosing the builder that matches its type. If the builder
    /// leaves popupObject_ null, the entry is dropped and nothing is registered. Otherwise the
    /// manager registers for the back key and tells the instance's IPopupWindow hook that it has
    /// opened.
    /// </summary>
    private void OpenPopup()
    {
        //팝업리스트가 없을경우 종료
        if(_popupDataList.Count == 0)
            return;

        // The last element is the top of the stack. Every builder and close path uses the same
        // convention.
        PopupData popup = _popupDataList[_popupDataList.Count - 1];
        if (popup == null)
            return;

        if(popup.PopupType == ePopupType.POPUP_OKONLY)					    //Ok버튼만
        {
            SetPopupOK();
        }
        else if (popup.PopupType == ePopupType.POPUP_YESNO)				    //Yes, No버튼
        {
            SetPopupYesNo();
        }
        else if (popup.PopupType == ePopupType.POPUP_OKCANCEL)			    //Ok, Cancel버튼
        {
            SetPopupOKCancel();
        }
        else if (popup.PopupType == ePopupType.POPUP_NOCLOSE)			    //No버튼만
        {
            SetPopupNoClose();
        }
        else if (popup.PopupType == ePopupType.POPUP_YESNO_CARD)		    //Yes, No버튼[카드]
        {
            SetPopupYesNo_Card();
        }
        else if (popup.PopupType == ePopupType.POPUP_YESNO_ITEM_CARD)	    //Yes, No버튼[아이템&카드]
        {
            SetPopupYesNo_ItemCard();
        }
        else if (popup.PopupType == ePopupType.POPUP_OKONLY_CARD)	        //Ok버튼만[카드]
        {
            SetPopupOK_Card();
        }
        else if (popup.PopupType == ePopupType.POPUP_CARDPACK)              //Ok버튼만[카드팩]
        {
            SetPopupCardPack();
        }
        else if (popup.PopupType == ePopupType.POPUP_INPUT)              //InputPopup
        {
            SetPopupInput();
        }
        else if (popup.PopupType == ePopupType.POPUP_CAPTCHA)              //CaptchaPopup
        {
            SetPopupCaptcha();
        }

        // A builder that returned before instantiating leaves popupObject_ null, as
        // SetPopupCardPack does with a null CardIndexList. Removing the entry here keeps the list
        // in step with what is on screen.
        if (popup.popupObject_ == null)
        {
            _popupDataList.Remove(popup);
            return;
        }

        // Called once per opened popup. Each close path that completes calls UnRegister once, so
        // the two calls pair up as popups stack and unstack.
        Singleton<BackEventManager>.Instance.Register(this);

        // This hook is optional. Only prefabs that carry an IPopupWindow component are notified,
        // and they receive their own instance.
        var popupWindow = popup.popupObject_.GetComponent(typeof(IPopupWindow)) as IPopupWindow;
        if (popupWindow != null)
        {
            popupWindow.OnOpenedPopup(popup.popupObject_);
        }
    }

    /// <summary>
    /// Builds an event delegate that calls methodName on target by name and fixes its single
    /// argument to paramObject. A button click then runs, for example, OnButtonOK(popupObject_)
    /// with the exact instance the button belongs to. Because the method is named by string, the
    /// compiler does not check it against OnButtonOK or OnButtonCancel.
    /// </summary>
    private EventDelegate GetEventDelegate(MonoBehaviour target, string methodName, GameObject paramObject)
    {
        EventDelegate ed = new EventDelegate(target, methodName);

        EventDelegate.Parameter param = new EventDelegate.Parameter();
        param.value = paramObject;

        // Both target methods take exactly one GameObject, so slot 0 is the only parameter to
        // fill.
        ed.parameters[0] = param;

        return ed;
    }

    //OK버튼만
    private void SetPopupOK()
    {
        PopupData popup = _popupDataList[_popupDataList.Count - 1];
        if (popup == null)
            return;

        // An entry that already has an instance is left untouched, so the same entry is never
        // built twice.
        if (popup.popupObject_ != null)
            return;

        // GetPrefabObject supplies the cached prefab for this type and loads it on first use.
        popup.popupObject_ = Instantiate(this.GetPrefabObject(popup.PopupType)) as GameObject;
        popup.popupObject_.transform.parent = this.transform;
        popup.popupObject_.transform.localPosition = Vector3.zero;
        popup.popupObject_.transform.localScale = Vector3.one;

        EventDelegate ed = GetEventDelegate(this, "OnButtonOK", popup.popupObject_);

        // The prefab must contain Buttons/OK with a UIButton and a child UILabel. Transform.Find
        // returns null for a missing child, and the chained call then throws.
        Transform transform = popup.popupObject_.transform.Find("Buttons").Find("OK");
        transform.GetComponent<UIButton>().onClick.Add(ed);
        transform.GetComponentInChildren<UILabel>().text = UnitySingleton<StringManager>.Instance.Get("OK", "Default");

        // The Labels/Message label is stored on the entry as popupLabel_ before the text is set.
        popup.popupLabel_ = popup.popupObject_.transform.Find("Labels").Find("Message").GetComponent<UILabel>();
        popup.popupLabel_.text = popup.Message;

        popup.popupObject_.SetActive(true);
        // Applied recursively so every child of the instance renders on the UI_Popup layer.
        GameObjectUtil.SetLayerRecursively(popup.popupObject_, "UI_Popup");

        this._isPopupOpen = true;
    }

    //Yes,No버튼
    private void SetPopupYesNo()
    {
        PopupData popup = _popupDataList[_popupDataList.Count - 1];
        if (popup == null)
            return;

        if (popup.popupObject_ != null)
            return;

        popup.popupObject_ = Instantiate(this.GetPrefabObject(popup.PopupType)) as GameObject;
        popup.popupObject_.transform.parent = this.transform;
        popup.popupObject_.transform.localPosition = Vector3.zero;
        popup.popupObject_.transform.localScale = Vector3.one;

        // The Yes button is bound to OnButtonOK and the No button to OnButtonCancel, so the
        // callback that fires, with Data or with NoData, depends on which one is pressed.
        EventDelegate onEd = GetEventDelegate(this, "OnButtonOK", popup.popupObject_);
        EventDelegate offEd = GetEventDelegate(this, "OnButtonCancel", popup.popupObject_);

        Transform transform = popup.popupObject_.transform.Find("Buttons").Find("Yes");
        transform.GetComponent<UIButton>().onClick.Add(onEd);
        transform.GetComponentInChildren<UILabel>().text = UnitySingleton<StringManager>.Instance.Get("YES", "Default");

        Transform transform2 = popup.popupObject_.transform.Find("Buttons").Find("No");
        transform2.GetComponent<UIButton>().onClick.Add(offEd);
        transform2.GetComponentInChildren<UILabel>().text = UnitySingleton<StringManager>.Instance.Get("NO", "Default");

        popup.popupLabel_ = popup.popupObject_.transform.Find("Labels").Find("Message").GetComponent<UILabel>();
        popup.popupLabel_.text = popup.Message;

        popup.popupObject_.SetActive(true);
        GameObjectUtil.SetLayerRecursively(popup.popupObject_, "UI_Popup");

        this._isPopupOpen = true;
    }

    //Yes,No버튼[카드]
    private void SetPopupYesNo_Card()
    {
        PopupData popup = _popupDataList[_popupDataList.Count - 1];
        if (popup == null)
            return;

        if (popup.popupObject_ != null)
            return;

        popup.popupObject_ = Instantiate(this.GetPrefabObject(popup.PopupType)) as GameObject;
        popup.popupObject_.transform.parent = this.transform;
        popup.popupObject_.transform.localPosition = Vector3.zero;
        popup.popupObject_.transform.localScale = Vector3.one;

        EventDelegate onEd = GetEventDelegate(this, "OnButtonOK", popup.popupObject_);
        EventDelegate offEd = GetEventDelegate(this, "OnButtonCancel", popup.popupObject_);

        Transform transform = popup.popupObject_.transform.Find("Buttons").Find("Yes");
        transform.GetComponent<UIButton>().onClick.Add(onEd);
        transform.GetComponentInChildren<UILabel>().text = UnitySingleton<StringManager>.Instance.Get("YES", "Default");

        Transform transform2 = popup.popupObject_.transform.Find("Buttons").Find("No");
        transform2.GetComponent<UIButton>().onClick.Add(offEd);
        transform2.GetComponentInChildren<UILabel>().text = UnitySingleton<StringManager>.Instance.Get("NO", "Default");

        popup.popupLabel_ = popup.popupObject_.transform.Find("Labels").Find("Message").GetComponent<UILabel>();
        // The message is forced to shrink into a fixed 400 by 290 box, so long text scales down
        // instead of overflowing. The plain OK card popup keeps the prefab's own label settings.
        popup.popupLabel_.overflowMethod = UILabel.Overflow.ShrinkContent;
        popup.popupLabel_.width = 400;
        popup.popupLabel_.height = 290;
        popup.popupLabel_.text = popup.Message;

        popup.popupObject_.SetActive(true);

        // The card is added after the popup is activated. A CardBase instance goes under the
        // CardParent child with an identity local transform, and then receives the entry's
        // CardIndex.
        Transform transformP = popup.popupObject_.transform.Find("CardParent");
        GameObject newCardParent = Instantiate(ResourceLoader.Load<GameObject>("Prefab/CommonUI/CardBase")) as GameObject;
        newCardParent.transform.parent = transformP;
        newCardParent.transform.localPosition = Vector3.zero;
        newCardParent.transform.localRotation = Quaternion.identity;
        newCardParent.transform.localScale = Vector3.one;

        // If CardBase has no CardObjectBase, the card object stays under CardParent without an
        // index and the popup is still shown.
        CardObjectBase cardObject = newCardParent.GetComponent<CardObjectBase>();
        if (cardObject != null)
        {
            cardObject.gameObject.SetActive(true);
            cardObject.CardIndex = popup.CardIndex;
        }

        GameObjectUtil.SetLayerRecursively(popup.popupObject_, "UI_Popup");

        this._isPopupOpen = true;
    }

    //Yes,No버튼[아이템&카드]
    private void SetPopupYesNo_ItemCard()
    {
        PopupData popup = _popupDataList[_popupDataList.Count - 1];
        if (popup == null)
            return;

        if (popup.popupObject_ != null)
            return;

        popup.popupObject_ = Instantiate(this.GetPrefabObject(popup.PopupType)) as GameObject;
        popup.popupObject_.transform.parent = this.transform;
        popup.popupObject_.transform.localPosition = Vector3.zero;
        popup.popupObject_.transform.localScale = Vector3.one;

        EventDelegate onEd = GetEventDelegate(this, "OnButtonOK", popup.popupObject_);
        EventDelegate offEd = GetEventDelegate(this, "OnButtonCancel", popup.popupObject_);

        Transform transform = popup.popupObject_.transform.Find("Buttons").Find("Yes");
        transform.GetComponent<UIButton>().onClick.Add(onEd);
        transform.GetComponentInChildren<UILabel>().text = UnitySingleton<StringManager>.Instance.Get("YES", "Default");

        Transform transform2 = popup.popupObject_.transform.Find("Buttons").Find("No");
        transform2.GetComponent<UIButton>().onClick.Add(offEd);
        transform2.GetComponentInChildren<UILabel>().text = UnitySingleton<StringManager>.Instance.Get("NO", "Default");

        popup.popupLabel_ = popup.popupObject_.transform.Find("Labels").Find("Message").GetComponent<UILabel>();
        popup.popupLabel_.text = popup.Message;

        popup.popupObject_.SetActive(true);

        // Looks up table data by CardIndex and shows its name in Labels/ItemName. The result is
        // dereferenced without a null check, so the index must exist in the table. The same index
        // also sets up the card below.
        var itemCardInfo = UnitySingleton<TableManager>.Instance.GetItemCardInfo(popup.CardIndex);

        UILabel itemNameLabel = popup.popupObject_.transform.Find("Labels").Find("ItemName").GetComponent<UILabel>();
        itemNameLabel.text = itemCardInfo.name;

        //카드생성
        Transform transformP = popup.popupObject_.transform.Find("CardParent");
        GameObject newCardParent = Instantiate(ResourceLoader.Load<GameObject>("Prefab/CommonUI/CardBase")) as GameObject;
        newCardParent.transform.parent = transformP;
        newCardParent.transform.localPosition = Vector3.zero;
        newCardParent.transform.localRotation = Quaternion.identity;
        newCardParent.transform.localScale = Vector3.one;

        CardObjectBase cardObject = newCardParent.GetComponent<CardObjectBase>();
        if (cardObject != null)
        {
            cardObject.gameObject.SetActive(true);
            cardObject.CardIndex = popup.CardIndex;
        }

        GameObjectUtil.SetLayerRecursively(popup.popupObject_, "UI_Popup");

        this._isPopupOpen = true;
    }

    //OK버튼만[카드]
    private void SetPopupOK_Card()
    {
        PopupData popup = _popupDataList[_popupDataList.Count - 1];
        if (popup == null)
            return;

        if (popup.popupObject_ != null)
            return;

        popup.popupObject_ = Instantiate(this.GetPrefabObject(popup.PopupType)) as GameObject;
        popup.popupObject_.transform.parent = this.transform;
        popup.popupObject_.transform.localPosition = Vector3.zero;
        popup.popupObject_.transform.localScale = Vector3.one;

        EventDelegate ed = GetEventDelegate(this, "OnButtonOK", popup.popupObject_);

        Transform transform = popup.popupObject_.transform.Find("Buttons").Find("OK");
        transform.GetComponent<UIButton>().onClick.Add(ed);
        transform.GetComponentInChildren<UILabel>().text = UnitySingleton<StringManager>.Instance.Get("OK", "Default");

        popup.popupLabel_ = popup.popupObject_.transform.Find("Labels").Find("Message").GetComponent<UILabel>();
        popup.popupLabel_.text = popup.Message;

        popup.popupObject_.SetActive(true);

        // The card is built the same way as in SetPopupYesNo_Card, under CardParent and with the
        // entry's CardIndex. Unlike there, the message label keeps its prefab size settings.
        Transform transformP = popup.popupObject_.transform.Find("CardParent");
        GameObject newCardParent = Instantiate(ResourceLoader.Load<GameObject>("Prefab/CommonUI/CardBase")) as GameObject;
        newCardParent.transform.parent = transformP;
        newCardParent.transform.localPosition = Vector3.zero;
        newCardParent.transform.localRotation = Quaternion.identity;
        newCardParent.transform.localScale = Vector3.one;
        
        CardObjectBase cardObject = newCardParent.GetComponent<CardObjectBase>();
        if (cardObject != null)
        {
            cardObject.gameObject.SetActive(true);
            cardObject.CardIndex = popup.CardIndex;
        }

        GameObjectUtil.SetLayerRecursively(popup.popupObject_, "UI_Popup");

        this._isPopupOpen = true;
    }

    //OK,Cancel버튼
    private void SetPopupOKCancel()
    {
        PopupData popup = _popupDataList[_popupDataList.Count - 1];
        if (popup == null)
            return;

        if (popup.popupObject_ != null)
            return;

        // GetPrefabObject maps POPUP_OKCANCEL to the Yes/No prefab. The buttons are therefore
        // found as Yes and No and captioned with the YES and NO strings, exactly as in
        // SetPopupYesNo.
        popup.popupObject_ = Instantiate(this.GetPrefabObject(popup.PopupType)) as GameObject;
        popup.popupObject_.transform.parent = this.transform;
        popup.popupObject_.transform.localPosition = Vector3.zero;
        popup.popupObject_.transform.localScale = Vector3.one;

        EventDelegate onEd = GetEventDelegate(this, "OnButtonOK", popup.popupObject_);
        EventDelegate offEd = GetEventDelegate(this, "OnButtonCancel", popup.popupObject_);

        Transform transform = popup.popupObject_.transform.Find("Buttons").Find("Yes");
        transform.GetComponent<UIButton>().onClick.Add(onEd);
        transform.GetComponentInChildren<UILabel>().text = UnitySingleton<StringManager>.Instance.Get("YES", "Default");

        Transform transform2 = popup.popupObject_.transform.Find("Buttons").Find("No");
        transform2.GetComponent<UIButton>().onClick.Add(offEd);
        transform2.GetComponentInChildren<UILabel>().text = UnitySingleton<StringManager>.Instance.Get("NO", "Default");

        popup.popupLabel_ = popup.popupObject_.transform.Find("Labels").Find("Message").GetComponent<UILabel>();
        popup.popupLabel_.text = popup.Message;

        popup.popupObject_.SetActive(true);
        GameObjectUtil.SetLayerRecursively(popup.popupObject_, "UI_Popup");

        this._isPopupOpen = true;
    }

    //No버튼만
    private void SetPopupNoClose()
    {
        PopupData popup = _popupDataList[_popupDataList.Count - 1];
        if (popup == null)
            return;

        if (popup.popupObject_ != null)
            return;

        // No button is bound, and the entry's ForceClose is false, so neither CloseTopPopup nor
        // the back key closes it. ClosePopup given this instance can still close it.
        popup.popupObject_ = Instantiate(this.GetPrefabObject(popup.PopupType)) as GameObject;
        popup.popupObject_.transform.parent = this.transform;
        popup.popupObject_.transform.localPosition = Vector3.zero;
        popup.popupObject_.transform.localScale = Vector3.one;

        popup.popupLabel_ = popup.popupObject_.transform.Find("Labels").Find("Message").GetComponent<UILabel>();
        popup.popupLabel_.text = popup.Message;

        popup.popupObject_.SetActive(true);
        GameObjectUtil.SetLayerRecursively(popup.popupObject_, "UI_Popup");

        this._isPopupOpen = true;
    }

    //카드팩
    private void SetPopupCardPack()
    {
        PopupData popup = _popupDataList[_popupDataList.Count - 1];
        if (popup == null)
            return;

        if (popup.popupObject_ != null)
            return;

        // This check runs before instantiation. With a null list nothing is built, and OpenPopup
        // then drops the entry.
        if (popup.CardIndexList == null)
            return;

        popup.popupObject_ = Instantiate(this.GetPrefabObject(popup.PopupType)) as GameObject;
        popup.popupObject_.transform.parent = this.transform;
        popup.popupObject_.transform.localPosition = Vector3.zero;
        popup.popupObject_.transform.localScale = Vector3.one;

        GiftCardPackPopup giftCardPackPopup = popup.popupObject_.GetComponent<GiftCardPackPopup>();
        // Without a GiftCardPackPopup component the instance is hidden and the method returns
        // before setting _isPopupOpen. popupObject_ is already set, though, so OpenPopup keeps the
        // entry and registers it.
        if (giftCardPackPopup == null)
        {
            popup.popupObject_.SetActive(false);
            return;
        }

        popup.popupObject_.SetActive(true);
        // The component receives 0, the index list and the message. The message is not written to
        // a Labels/Message label here, and popupLabel_ stays null for this type.
        giftCardPackPopup.SetCardPackData(0, popup.CardIndexList, popup.Message);

        EventDelegate ed = GetEventDelegate(this, "OnButtonOK", popup.popupObject_);

        Transform transform = popup.popupObject_.transform.Find("Buttons").Find("OK");
        transform.GetComponent<UIButton>().onClick.Add(ed);
        transform.GetComponentInChildren<UILabel>().text = UnitySingleton<StringManager>.Instance.Get("OK", "Default");

        GameObjectUtil.SetLayerRecursively(popup.popupObject_, "UI_Popup");

        this._isPopupOpen = true;
    }

    //InputPopup
    private void SetPopupInput()
    {
        PopupData popup = _popupDataList[_popupDataList.Count - 1];
        if (popup == null)
            return;

        if (popup.popupObject_ != null)
            return;

        popup.popupObject_ = Instantiate(this.GetPrefabObject(popup.PopupType)) as GameObject;
        popup.popupObject_.transform.parent = this.transform;
        popup.popupObject_.transform.localPosition = Vector3.zero;
        popup.popupObject_.transform.localScale = Vector3.one;
        // Data holds the max length passed to OpenPopupInput and is unboxed here as int. This must
        // happen before ChangeData below replaces it, or the cast would fail.
        popup.popupObject_.GetComponent<InputPopup>().SetMaxTextLenght((int)popup.Data);
        // From here on, Data is the object read from InputPopup.inputMessage_ at build time, and
        // OnButtonOK passes that to the Yes callback. For example, OpenPopupInput(msg, 12, cb)
        // limits input to 12, and cb receives that object rather than 12.
        popup.ChangeData(popup.popupObject_.GetComponent<InputPopup>().inputMessage_);

        EventDelegate onEd = GetEventDelegate(this, "OnButtonOK", popup.popupObject_);
        EventDelegate offEd = GetEventDelegate(this, "OnButtonCancel", popup.popupObject_);

        Transform transform = popup.popupObject_.transform.Find("Buttons").Find("Yes");
        transform.GetComponent<UIButton>().onClick.Add(onEd);
        transform.GetComponentInChildren<UILabel>().text = UnitySingleton<StringManager>.Instance.Get("YES", "Default");

        Transform transform2 = popup.popupObject_.transform.Find("Buttons").Find("No");
        transform2.GetComponent<UIButton>().onClick.Add(offEd);
        transform2.GetComponentInChildren<UILabel>().text = UnitySingleton<StringManager>.Instance.Get("NO", "Default");

        popup.popupLabel_ = popup.popupObject_.transform.Find("Labels").Find("Message").GetComponent<UILabel>();
        popup.popupLabel_.text = popup.Message;

        popup.popupObject_.SetActive(true);
        GameObjectUtil.SetLayerRecursively(popup.popupObject_, "UI_Popup");

        this._isPopupOpen = true;
    }

    //CaptchaPopup
    private void SetPopupCaptcha()
    {
        PopupData popup = _popupDataList[_popupDataList.Count - 1];
        if(popup == null)
            return;

        if (popup.popupObject_ != null)
            return;

        popup.popupObject_ = Instantiate(this.GetPrefabObject(popup.PopupType)) as GameObject;
        popup.popupObject_.transform.parent = this.transform;
        popup.popupObject_.transform.localPosition = Vector3.zero;
        popup.popupObject_.transform.localScale = Vector3.one;
        // Data is not replaced for captcha, so the Yes callback receives the boxed int max length.
        popup.popupObject_.GetComponent<CaptchaPopup>().SetMaxTextLenght((int)popup.Data);

        Transform transformOK = popup.popupObject_.transform.Find("Buttons").Find("Yes");
        // The prefab uses the same Yes and No child names as the other two-button prefabs, but the
        // buttons are captioned with the OK and CANCEL strings.
        transformOK.GetComponentInChildren<UILabel>().text = UnitySingleton<StringManager>.Instance.Get("OK", "Default");
        EventDelegate onEd = GetEventDelegate(this, "OnButtonOK", popup.popupObject_);
        transformOK.GetComponent<UIButton>().onClick.Add(onEd);

        Transform transformCancel = popup.popupObject_.transform.Find("Buttons").Find("No");
        transformCancel.GetComponentInChildren<UILabel>().text = UnitySingleton<StringManager>.Instance.Get("CANCEL", "Default");
        EventDelegate offEd = GetEventDelegate(this, "OnButtonCancel", popup.popupObject_);
        transformCancel.GetComponent<UIButton>().onClick.Add(offEd);
        
        popup.popupLabel_ = popup.popupObject_.transform.Find("Labels").Find("Message").GetComponent<UILabel>();
        popup.popupLabel_.text = popup.Message;

        popup.popupObject_.SetActive(true);
        GameObjectUtil.SetLayerRecursively(popup.popupObject_, "UI_Popup");

        this._isPopupOpen = true;
    }

    /// <summary>
    /// BackKey
    /// </summary>
    public void OnBackEvent()
    {
        // Reached through BackEventManager. It hands off to CloseTopPopup, which repeats these
        // checks and also refuses entries with ForceClose false.
        if (_popupDataList.Count == 0)
            return;

        PopupData popupData = _popupDataList[_popupDataList.Count - 1];
        if(popupData == null)
            return;

        this.CloseTopPopup();
    }

    /// <summary>
    /// 버튼 콜백[OK]
    /// </summary>
    private void OnButtonOK(GameObject popupObject)
    {
        if (_popupDataList.Count == 0)
            return;

        PopupData popupData = _popupDataList[_popupDataList.Count - 1];
        if (popupData == null)
            return;

        // Only the top popup reacts. A click on an instance lower in the stack is ignored, so that
        // entry and its callback stay pending.
        if (popupData.popupObject_ != popupObject)
            return;

        // The hook's return value is not consulted here, unlike in ClosePopup, so it cannot stop
        // the close.
        var popupWindow = popupData.popupObject_.GetComponent(typeof(IPopupWindow)) as IPopupWindow;
        if (popupWindow != null)
        {
            popupWindow.OnClosedPopup();
        }

        Singleton<BackEventManager>.Instance.UnRegister(this);

        // The callback runs while the entry is still in the list. If it opens another popup, the
        // new entry goes on top. Remove below deletes this entry by reference, so the new one
        // survives and keeps _isPopupOpen true.
        if (popupData.PopupDelegate != null)
            popupData.PopupDelegate(popupData.Data);

        popupData.popupObject_.SetActive(false);
        _popupDataList.Remove(popupData);
        Destroy(popupData.popupObject_);

        UnitySingleton<AudioManager>.Instance.PlayFX(AudioManager.FXType.BUTTON, "guisound01", 1.0f);

        if (_popupDataList.Count == 0)
            this._isPopupOpen = false;
    }

    /// <summary>
    /// 버튼 콜백[Cancel]
    /// </summary>
    private void OnButtonCancel(GameObject popupObject)
    {
        if (_popupDataList.Count == 0)
            return;

        // Unlike OnButtonOK, the popupObject argument is not compared, so whichever entry is on
        // top is the one closed.
        PopupData popupData = _popupDataList[_popupDataList.Count - 1];
        if (popupData == null)
            return;

        var popupWindow = popupData.popupObject_.GetComponent(typeof(IPopupWindow)) as IPopupWindow;
        if (popupWindow != null)
        {
            popupWindow.OnClosedPopup();
        }

        Singleton<BackEventManager>.Instance.UnRegister(this);

        // Runs the No callback with NoData. OpenPopupOKCancel always passes null as NoData.
        // OpenPopupInput and OpenPopupCaptcha set no No callback at all, so cancelling them fires
        // nothing.
        if (popupData.PopupNoDelegate != null)
            popupData.PopupNoDelegate(popupData.NoData);

        popupData.popupObject_.SetActive(false);
        _popupDataList.Remove(popupData);
        Destroy(popupData.popupObject_);

        UnitySingleton<AudioManager>.Instance.PlayFX(AudioManager.FXType.BUTTON, "guisound01", 1.0f);

        if (_popupDataList.Count == 0)
            this._isPopupOpen = false;
    }

    /// <summary>
    /// 팝업창 닫기
    /// </summary>
    public bool ClosePopup(GameObject popup)
    {
        if (_popupDataList.Count == 0)
            return false;

        // Searches the whole stack, so any instance can be closed by reference, not only the top
        // one.
        for (int i = 0; i<_popupDataList.Count; i++)
        {
            PopupData popupData =  _popupDataList[i];
            if (popupData.popupObject_ != popup)
                continue;

            var popupWindow = popup.GetComponent(typeof(IPopupWindow)) as IPopupWindow;
            // An IPopupWindow can veto by returning false. The method then returns false, leaving
            // the entry, the back-key registration and the callbacks untouched.
            if (popupWindow != null && popupWindow.OnClosedPopup() == false)
            {
                return false;
            }

            Singleton<BackEventManager>.Instance.UnRegister(this);

            // For types that have a No button, a close from outside counts as No and fires
            // PopupNoDelegate with NoData. For OK-only, card, card-pack and no-close types it
            // fires PopupDelegate with Data instead. So the back key on a Yes/No popup runs its No
            // callback, and on an OK popup it runs its OK callback.
            if (HasNoButton(popupData.PopupType))
            {
                if (popupData.PopupNoDelegate != null)
                    popupData.PopupNoDelegate(popupData.NoData);
            }
            else if (popupData.PopupDelegate != null)
            {
                popupData.PopupDelegate(popupData.Data);
            }
            popupData.popupObject_.SetActive(false);
            _popupDataList.Remove(popupData);
            Destroy(popupData.popupObject_);
            // Stops after the first match. The list was just changed inside the loop, so iteration
            // must not continue.
            break;
        }

        if (_popupDataList.Count == 0)
            this._isPopupOpen = false;

        // Returns true whenever the list was non-empty and nothing vetoed, including when popup
        // matched no entry.
        return true;
    }

    public bool CloseTopPopup()
    {
        if (_popupDataList.Count == 0)
            return false;

        PopupData popupData = _popupDataList[_popupDataList.Count - 1];
        if (popupData == null)
            return false;

        // Entries opened with forceClose false are refused here and so by the back key too. Every
        // POPUP_NOCLOSE entry is opened that way.
        if (popupData.ForceClose == false)
            return false;

        return this.ClosePopup(popupData.popupObject_);
    }

    /// <summary>
    /// 메시지 팝업 오픈 [OK]
    /// </summary>
    public void OpenPopupOK(string message, PopupDelegate popupDel = null, object data = null, bool forceClose = true)
    {
        // NoData is null and there is no No callback. Both the OK button and an outside close run
        // popupDel with data.
        this.AddPopupDataList(ePopupType.POPUP_OKONLY, message, data, null, popupDel, forceClose: forceClose);
        this.OpenPopup();
    }

    /// <summary>
    /// 메시지 팝업 오픈 [Yes,No]
    /// </summary>
    public void OpenPopupYesNo(string message, PopupDelegate popupDel = null, PopupDelegate popupDelNo = null, object data = null, object nodata = null, bool forceClose = true)
    {
        // data goes to popupDel when Yes is pressed. nodata goes to popupDelNo on No, on the back
        // key or on ClosePopup.
        this.AddPopupDataList(ePopupType.POPUP_YESNO, message, data, nodata, popupDel, popupDelNo, forceClose: forceClose);
        this.OpenPopup();
    }

    /// <summary>
    /// 메시지 팝업 오픈 [Yes,No/카드]
    /// </summary>
    public void OpenPopupYesNo_Card(string message, int cardIndex, PopupDelegate popupDel = null, PopupDelegate popupDelNo = null, object data = null, object nodata = null, bool forceClose = true)
    {
        // cardIndex is stored as CardIndex and becomes the index of the card built under
        // CardParent.
        this.AddPopupDataList(ePopupType.POPUP_YESNO_CARD, message, data, nodata, popupDel, popupDelNo, cardIndex, forceClose: forceClose);
        this.OpenPopup();
    }

    /// <summary>
    /// 메시지 팝업 오픈 [Yes,No/아이템&카드]
    /// </summary>
    public void OpenPopupYesNo_ItemCard(string message, int cardIndex, PopupDelegate popupDel = null, PopupDelegate popupDelNo = null, object data = null, object nodata = null, bool forceClose = true)
    {
        // cardIndex also selects the table row whose name fills the ItemName label.
        this.AddPopupDataList(ePopupType.POPUP_YESNO_ITEM_CARD, message, data, nodata, popupDel, popupDelNo, cardIndex, forceClose: forceClose);
        this.OpenPopup();
    }

    /// <summary>
    /// 메시지 팝업 오픈 [Ok,Cancel]
    /// </summary>
    public void OpenPopupOKCancel(string message, PopupDelegate popupDel = null, PopupDelegate popupDelNo = null, object data = null, bool forceClose = true)
    {
        // Uses the Yes/No prefab. NoData is always null for this type.
        this.AddPopupDataList(ePopupType.POPUP_OKCANCEL, message, data, null, popupDel, popupDelNo, forceClose: forceClose);
        this.OpenPopup();
    }

    /// <summary>
    /// 메시지 팝업 오픈 [No]
    /// </summary>
    public void OpenPopupNoClose(string message, object data = null)
    {
        // Passes no callback and forceClose false, so the popup has no buttons and ignores the
        // back key. data is stored, but no callback ever receives it.
        this.AddPopupDataList(ePopupType.POPUP_NOCLOSE, message, data, null, null, forceClose:false);
        this.OpenPopup();
    }

    /// <summary>
    /// 메시지 팝업 오픈 [Ok/카드]
    /// </summary>
    public void OpenPopupOK_Card(string message, int cardIndex, PopupDelegate popupDel = null, object data = null, bool forceClose = true)
    {
        // Only an OK callback can be given. Pressing OK or closing from outside runs popupDel with
        // data.
        this.AddPopupDataList(ePopupType.POPUP_OKONLY_CARD, message, data, null, popupDel, null, cardIndex, forceClose: forceClose);
        this.OpenPopup();
    }

    /// <summary>
    /// 메시지 팝업 오픈 [카드팩]
    /// </summary>
    public void OpenPopupCardPack(string message, List<int> cardIndexList, PopupDelegate popupDel = null, object data = null, bool forceClose = true)
    {
        // cardIndexList must be non-null, or the entry is dropped without anything being shown.
        // data reaches popupDel when OK is pressed or the popup is closed from outside.
        this.AddPopupDataList(ePopupType.POPUP_CARDPACK, message, data, null, popupDel, null, 0, cardIndexList, forceClose: forceClose);
        this.OpenPopup();
    }

    /// <summary>
    /// InputPopup
    /// </summary>
    public void OpenPopupInput(string message, int maxLength, PopupDelegate popupDel = null, bool forceClose = true)
    {
        // maxLength travels in the data slot and is swapped for the input field's message during
        // the build. No No callback can be given, so cancelling or closing from outside fires
        // nothing.
        this.AddPopupDataList(ePopupType.POPUP_INPUT, message, maxLength, null, popupDel, forceClose: forceClose);
        this.OpenPopup();
    }

    /// <summary>
    /// CaptchaPopup
    /// </summary>
    public void OpenPopupCaptcha(string message, int maxLength, PopupDelegate popupDel = null, bool forceClose = true)
    {
        // Works like OpenPopupInput, except that Data stays maxLength, so popupDel receives the
        // int.
        this.AddPopupDataList(ePopupType.POPUP_CAPTCHA, message, maxLength, null, popupDel, forceClose: forceClose);
        this.OpenPopup();
    }

    /// <summary>
    /// Lists the types whose builders bind a No/Cancel button. ClosePopup uses it to decide that a
    /// close from outside means No.
    /// </summary>
    private bool HasNoButton(ePopupType popupType)
    {
        if(popupType == ePopupType.POPUP_YESNO || 
           popupType == ePopupType.POPUP_OKCANCEL ||
           popupType == ePopupType.POPUP_YESNO_CARD ||
           popupType == ePopupType.POPUP_YESNO_ITEM_CARD ||
           popupType == ePopupType.POPUP_INPUT ||
           popupType == ePopupType.POPUP_CAPTCHA)
            return true;

        return false;
    }

    /// <summary>
    /// Loads each prefab through ResourceLoader the first time it is requested and caches it in the
    /// matching field, so later popups of the same type reuse it. POPUP_YESNO and POPUP_OKCANCEL
    /// share one prefab. A value outside the enum returns null.
    /// </summary>
    private GameObject GetPrefabObject(ePopupType popupType)
    {
        if(popupType == ePopupType.POPUP_NOCLOSE)
        {
            if(this._prefabNoClose == null)
                _prefabNoClose = ResourceLoader.Load<GameObject>("Prefab/Popup/PopupNoClose");
         
            return _prefabNoClose;
        }
        else if(popupType == ePopupType.POPUP_OKONLY)
        {
            if(_prefabOkOnly == null)
                _prefabOkOnly = ResourceLoader.Load<GameObject>("Prefab/Popup/PopupOKOnly");

            return _prefabOkOnly;
        }
        else if(popupType == ePopupType.POPUP_YESNO ||
                popupType == ePopupType.POPUP_OKCANCEL)
        {
            if(_prefabYesNo == null)
                _prefabYesNo = ResourceLoader.Load<GameObject>("Prefab/Popup/PopupYesNo");
        
            return _prefabYesNo;
        }
        else if (popupType == ePopupType.POPUP_YESNO_CARD)
        {
            if(_prefabYesNoCard == null)
                _prefabYesNoCard = ResourceLoader.Load<GameObject>("Prefab/Popup/PopupYesNoCard");
            
            return _prefabYesNoCard;
        }
        else if (popupType == ePopupType.POPUP_YESNO_ITEM_CARD)
        {
            if (_prefabYesNoItemCard == null)
                _prefabYesNoItemCard = ResourceLoader.Load<GameObject>("Prefab/Popup/PopupYesNoItemCard");

            return _prefabYesNoItemCard;
        }
        else if (popupType == ePopupType.POPUP_OKONLY_CARD)
        {
            if (this._prefabOkOnlyCard == null)
                _prefabOkOnlyCard = ResourceLoader.Load<GameObject>("Prefab/Popup/PopupOKOnlyCard");

            return _prefabOkOnlyCard;
        }
        else if (popupType == ePopupType.POPUP_CARDPACK)
        {
            if (this._prefabCardPack == null)
                _prefabCardPack = ResourceLoader.Load<GameObject>("Prefab/Popup/GiftCardPackPopup");

            return _prefabCardPack;
        }
        else if (popupType == ePopupType.POPUP_INPUT)
        {
            if (this._prefabInputPopup == null)
                _prefabInputPopup = ResourceLoader.Load<GameObject>("Prefab/Popup/PopupInput");

            return _prefabInputPopup;
        }
        else if (popupType == ePopupType.POPUP_CAPTCHA)
        {
            if (this._prefabCaptchaPopup == null)
                _prefabCaptchaPopup = ResourceLoader.Load<GameObject>("Prefab/Popup/PopupCaptcha");

            return _prefabCaptchaPopup;
        }

        return null;
    }

    /// <summary>
    /// 팝업 정보
    /// </summary>
    private class PopupData
    {
        //Member
        private ePopupType _popupType;
        private string _message;
        private object _data;
        /// <summary>
        /// The payload passed to the No callback, kept apart from _data, which goes to the Yes/OK
        /// callback.
        /// </summary>
        private object _nodata;
        private PopupDelegate _popupDel;
        private PopupDelegate _popupNoDel;
        private int _depth;

        private int _cardIndex;
        /// <summary>
        /// The constructor overwrites this initializer, so CardIndexList is null unless a list was
        /// passed. Only OpenPopupCardPack passes one.
        /// </summary>
        private List<int> _cardIndexList = new List<int>();
        private bool _forceClose;

        /// <summary>
        /// The live instance, null until a builder creates it. The close paths identify and destroy
        /// entries through this reference.
        /// </summary>
        public GameObject popupObject_;
        /// <summary>
        /// The message label found by the builders. Card-pack entries leave it null.
        /// </summary>
        public UILabel popupLabel_;

        /// <summary>
        /// 생성자
        /// </summary>
        public PopupData(ePopupType popupType, string message, object data, object noData, PopupDelegate popupDel, PopupDelegate popupNoDel, int panelDepth, 
                        int cardIndex = 0, List<int> cardIndexList = null, bool forceClose = true)
        {
            this._popupType = popupType;
            this._message = message;
            this._data = data;
            this._popupDel = popupDel;
            this._popupNoDel = popupNoDel;
            this._depth = panelDepth;
            this._cardIndex = cardIndex;
            this._cardIndexList = cardIndexList;
            this._forceClose = forceClose;
            this._nodata = noData;
        }

        public ePopupType PopupType
        {
            get { return this._popupType; }
        }

        public string Message
        {
            get { return this._message; }
        }

        public object Data
        {
            get { return this._data; }
        }

        public object NoData
        {
            get { return this._nodata; }
        }

        public PopupDelegate PopupDelegate
        {
            get { return this._popupDel; }
        }

        public PopupDelegate PopupNoDelegate
        {
            get { return this._popupNoDel; }
        }

        public int Depth
        {
            get { return this._depth; }
        }

        public int CardIndex
        {
            get { return this._cardIndex; }
        }

        public List<int> CardIndexList
        {
            get { return this._cardIndexList; }
        }

        public bool ForceClose
        {
            get { return this._forceClose; }
        }

        /// <summary>
        /// Only SetPopupInput calls this, to replace the max length with the input field's message
        /// object.
        /// </summary>
        public void ChangeData(object data)
        {
            this._data = data;
        }
    }
}
