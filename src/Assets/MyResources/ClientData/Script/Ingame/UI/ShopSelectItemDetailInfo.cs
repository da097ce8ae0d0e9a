/*
 * Runs the bottom detail popup for the selected shop product. It fills in the card preview, texts,
 * type and price, and slides between two fixed heights. It also forwards the buy button to a
 * delegate set by its owner. The open state lives in IsRegister, which registers with
 * BackEventManager and calls the owner's ClearSelectUI on closing. Closing sets IsRegister to
 * false first, then tweens down, and deactivates the object only when OffTween runs at the end of
 * the slide. The long description panel is hidden while the opening tween plays and is rebuilt in
 * OnTween.
 */
using UnityEngine;
using MaGuClientEnums;

public class ShopSelectItemDetailInfo : UnityBehaviour, IBackEventListener
{
    public GameObject shopItemObjectPos_;
    public UILabel shopItemNameText_;
    public UILabel shopItemTypeText_;
    public UILabel shopItemDetailInfoText_;
    public UIPanel shopItemLongDescPanel_;
    public UILabel shopItemLongDescText_;
    public BoxCollider shopItemLongDescCollider_;

    public ShopItemPrice shopItemPrice_;

    public GameObject btnShopDetail_Close_;
    public GameObject btnShopDetail_Buy_;

    private bool _isRegister;
    private CardObjectBase _cardObjectBase;
    private TweenPosition _tweenPosition;
    private UITweenPositionControl _tweenPosControl;
    /// <summary>
    /// Duration in seconds of both the opening and the closing slide.
    /// </summary>
    private const float MoveSpeedSecond = 0.2f;

    private UIEventListener.VoidDelegate _delShopItemBuy;
    private IClearUI _iClearUI;

    /// <summary>
    /// Local positions for the open and closed states; the tween runs from DownPositionY to
    /// UpPositionY.
    /// </summary>
    private readonly Vector3 UpPositionY = new Vector3(0, -310f);
    private readonly Vector3 DownPositionY = new Vector3(0, -710f);

    private TweenPosition TweenPos
    {
        get
        {
            // On first access this reuses the component or adds one, then sets its endpoints and
            // duration once.
            if (_tweenPosition == null)
            {
                _tweenPosition = GetComponent<TweenPosition>();

                if (_tweenPosition == null)
                {
                    _tweenPosition = this.gameObject.AddComponent<TweenPosition>();
                }

                _tweenPosition.from = DownPositionY;
                _tweenPosition.to = UpPositionY;
                _tweenPosition.duration = MoveSpeedSecond;
            }

            return _tweenPosition;
        }
    }

    private UITweenPositionControl TweenPosControl
    {
        get
        {
            if (_tweenPosControl == null)
            {
                _tweenPosControl = GetComponent<UITweenPositionControl>();

                if (_tweenPosControl == null)
                {
                    _tweenPosControl = this.gameObject.AddComponent<UITweenPositionControl>();
                }

                // Init runs only when the control is first fetched or added.
                _tweenPosControl.Init();
            }

            return _tweenPosControl;
        }
    }


    /// <summary>
    /// 팝업이 켜지면 true가 되며 BackEventManager에 이벤트를 등록한다.
    /// 팝업이 꺼지면 false가 되며 BackEventManager에 이벤트를 제거한다. 또한 타 UI를 끄도록 처리한다.
    /// </summary>
    public bool IsRegister
    {
        get { return _isRegister; }
        set
        {
            // Acting only on a change keeps registration single and ends recursion: the owner's
            // ClearSelectUI calls OnBackEvent, which sets this to false again and finds nothing to
            // do.
            if (_isRegister != value)
            {
                _isRegister = value;

                if (value)
                {
                    BackEventManager.Instance.Register(this);
                }
                else
                {
                    BackEventManager.Instance.UnRegister(this);

                    if (_iClearUI != null)
                    {
                        _iClearUI.ClearSelectUI();
                    }
                }
            }
        }
    }


    public void SetDelegate_ShopItemBuy(UIEventListener.VoidDelegate pDelegate)
    {
        _delShopItemBuy = pDelegate;
    }

    public void SetInterface_IClearUI(IClearUI pClearUI)
    {
        _iClearUI = pClearUI;
    }


    public void Start()
    {
        UIButton btnClosePopup = btnShopDetail_Close_.GetComponent<UIButton>();
        EventDelegate delOffPopup = new EventDelegate();
        // EventDelegate binds by method name, so renaming OnClick_Close or OnClick_Buy breaks the
        // button without a compile error.
        delOffPopup.Set(this, "OnClick_Close");
        btnClosePopup.onClick.Add(delOffPopup);

        UIButton btnBuyShopItem = btnShopDetail_Buy_.GetComponent<UIButton>();
        EventDelegate delBuyShopItem = new EventDelegate();
        delBuyShopItem.Set(this, "OnClick_Buy");
        btnBuyShopItem.onClick.Add(delBuyShopItem);
    }


    /// <summary>
    /// 팝업을 킬때.
    /// </summary>
    private void OpenPopup(bool viewTween = true)
    {
        if (viewTween)
        {
            // IsRegister is read here before it is set below, so this branch sees whether the
            // popup was already open; an open popup tweens with checkPosition true.
            if (IsRegister)
            {
                SetTweenPosition(true, true);
            }
            else
            {
                // On a fresh opening OnTween runs when the slide ends, and until then the long
                // description stays hidden.
                SetTweenPosition(true, false, "OnTween");
                shopItemLongDescPanel_.gameObject.SetActive(false);
            }
        }
        else
        {
            // Without a tween the popup snaps straight to the open position.
            gameObject.transform.localPosition = UpPositionY;
        }

        IsRegister = true;
        gameObject.SetActive(true);
    }



    /// <summary>
    /// 팝업을 끌때.
    /// </summary>
    public void OffPopup(bool viewTween = true)
    {
        // Unregisters and clears the owner's selection before any tween starts.
        IsRegister = false;

        if (viewTween)
        {
            // The object stays active until OffTween deactivates it at the end of the slide.
            SetTweenPosition(false, true, "OffTween");
        }
        else
        {
            gameObject.SetActive(false);
        }
    }


    public void OnBackEvent()
    {
        OffPopup();
    }


    /// <summary>
    /// 열기연출 후처리.
    /// </summary>
    private void OnTween()
    {
        shopItemLongDescPanel_.gameObject.SetActive(true);

        UIScrollView scrollView = shopItemLongDescPanel_.gameObject.GetComponent<UIScrollView>();
        // The scroll view is reset only after the panel becomes active again.
        scrollView.ResetPosition();
        scrollView.UpdateScrollbars();
        shopItemLongDescPanel_.Refresh();
    }

    private void OffTween()
    {
        OffPopup(false);
    }


    /// <summary>
    /// TweenPosition 초기화.
    /// </summary>
    /// <param name="toggle">토글로 사용하려 할때.</param>
    /// <param name="checkPosition">열려있는지 닫혀있는지 체크.</param>
    private void SetTweenPosition(bool toggle, bool checkPosition, string finishFuction = "")
    {
        // Clears earlier finish handlers, so a close started during an opening slide does not also
        // run OnTween.
        TweenPos.onFinished.Clear();

        TweenPosControl.OnTween(toggle, checkPosition);

        if (!string.IsNullOrEmpty(finishFuction))
        {
            EventDelegate onFinished = new EventDelegate();
            // finishFuction names a method on this component and is bound by name, like the
            // buttons in Start.
            onFinished.Set(this, finishFuction);
            TweenPos.onFinished.Add(onFinished);
        }
    }


    public void SetSelectShopItem(ShopListInfo shopData)
    {
        if (shopData == null)
        {
            // A null product closes the popup instead of showing it.
            OnBackEvent();
            return;
        }

        OpenPopup();


        // The card prefab is created under shopItemObjectPos_ once and reused for later
        // selections; it is given this popup's layer.
        if (_cardObjectBase == null)
        {
            GameObject cardObject = ResourceLoader.Load<GameObject>("Prefab/CommonUI/CardBase");
            GameObject cardObjectClone = NGUITools.AddChild(shopItemObjectPos_, cardObject);
            GameObjectUtil.SetLayerRecursively(cardObjectClone, gameObject.layer);
            cardObjectClone.SetActive(true);

            _cardObjectBase = cardObjectClone.GetComponent<CardObjectBase>();
        }

        _cardObjectBase.CardIndex = shopData.index;

        shopItemNameText_.text = shopData.name;
        shopItemDetailInfoText_.text = shopData.desc;

        SetShopItemType(shopData.index);
        SetLongDesc(shopData);
        shopItemPrice_.SetShopPrice(shopData);
    }

    private void SetShopItemType(int index)
    {
        // The category comes from the product index; a category not listed leaves the earlier type
        // text unchanged.
        eCardCategory category = (eCardCategory)TableManager.ExtractCategoryFromIndex(index);

        switch (category)
        {
            case eCardCategory.Category_Item:
            case eCardCategory.Category_CashItem:
                shopItemTypeText_.text = StringManager.Instance.Get("SHOP_ITEM");
                break;
            case eCardCategory.Category_PlayerCardPack:
                shopItemTypeText_.text = StringManager.Instance.Get("SHOP_CARDPACK");
                break;
            default:
                break;
        } 
    }

    private void SetLongDesc(ShopListInfo shopData)
    {
        shopItemLongDescText_.text = shopData.longDesc;
        float descSize = shopItemLongDescText_.localSize.y;

        // baseClipRegion.w is the clip height; for example, text 300 tall in a 240-high region
        // enables the collider, while text 200 tall disables it.
        if (descSize <= shopItemLongDescPanel_.baseClipRegion.w)
        {
            shopItemLongDescCollider_.enabled = false;
        }
        else
        {
            shopItemLongDescCollider_.enabled = true;
        }

        UIScrollView scrollView = shopItemLongDescPanel_.gameObject.GetComponent<UIScrollView>();
        // Returns the scroll to its start for the new text.
        scrollView.ResetPosition();
        scrollView.UpdateScrollbars();
        shopItemLongDescPanel_.Refresh();
    }


    private void OnClick_Close()
    {
        AudioManager.Instance.PlayFX(AudioManager.FXType.BUTTON, "guisound01");
        OnBackEvent();
    }


    private void OnClick_Buy()
    {
        AudioManager.Instance.PlayFX(AudioManager.FXType.BUTTON, "guisound01");

        // Does nothing when no buy delegate was set.
        if (_delShopItemBuy != null)
        {
            _delShopItemBuy(this.gameObject);
        }
    }
}
