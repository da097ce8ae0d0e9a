/*
 * Base for the trade popups that slide in to show one card's image and price, moving between
 * DownPositionY and UpPositionY. OnPopup either tweens up or snaps to UpPositionY, registers with
 * BackEventManager, activates the object and draws the card from TradeData. TradeData must be set
 * before OnPopup. OffPopup unregisters, which also calls TradeScene.ClearSelectUI. It then either
 * deactivates at once or tweens down and defers the deactivation to OffTween, which runs when the
 * tween finishes. The close button and the back button both end in TradeScene.ClearUI.
 */
using UnityEngine;

namespace Trade
{
    /// <summary>
    /// 거래소 Slide 팝업창
    /// </summary>
    public abstract class TradeSlideBase : UnityBehaviour, IBackEventListener
    {
        /// <summary>
        /// 팝업창의 UP 위치
        /// </summary>
        public Vector3 UpPositionY;
        /// <summary>
        /// 팝업창의 DOWN 위치
        /// </summary>
        public Vector3 DownPositionY;

        public GameObject cardBasePos_;      // 카드 이미지
        public ShopItemPrice itemPrice_;     // 가격

        public UIButton btnClose_;       // 팝업을 닫기 위한 버튼

        /// <summary>
        /// Last price passed to SetPrice, kept even when itemPrice_ is unassigned so that
        /// subclasses can read it back through GetPrice.
        /// </summary>
        private uint                _price;                 
        private TradeDataBase       _tradeData;             // 선택한 카드의 Data
        private CardObjectBase      _cardObjectBase;        // 카드 이미지

        #region 팝업창 TWEEN
        /// <summary>
        /// 팝업창이 나오고 들어가는 시간
        /// </summary>
        public float MoveSpeedSecond = 0.2f;

        private TweenPosition       _tweenPosition;
        /// <summary>
        /// Finds or adds the TweenPosition once; from, to and duration are copied only at that
        /// moment, so later edits to the positions or MoveSpeedSecond do not reach an existing
        /// tween.
        /// </summary>
        private TweenPosition       TweenPos
        {
            get
            {
                if (_tweenPosition == null)
                {
                    _tweenPosition = GetComponent<TweenPosition>();
                    if(_tweenPosition == null)
                    {
                        _tweenPosition = gameObject.AddComponent<TweenPosition>();
                    }

                    _tweenPosition.from = DownPositionY;
                    _tweenPosition.to = UpPositionY;
                    _tweenPosition.duration = MoveSpeedSecond;
                }

                return _tweenPosition;
            }
        }

        private UITweenPositionControl _tweenPosControl;
        /// <summary>
        /// Finds or adds the tween controller and calls Init only on first access.
        /// </summary>
        private UITweenPositionControl TweenPosControl
        {
            get
            {
                if( _tweenPosControl == null)
                {
                    _tweenPosControl = GetComponent<UITweenPositionControl>();
                    if(_tweenPosControl == null)
                    {
                        _tweenPosControl = gameObject.AddComponent<UITweenPositionControl>();
                    }

                    _tweenPosControl.Init();
                }

                return _tweenPosControl;
            }
        }
        #endregion

        /// <summary>
        /// 선택한 카드의 Data
        /// </summary>
        public TradeDataBase TradeData
        {
            get
            {
                return _tradeData;
            }
            set
            {
                _tradeData = value;

                // A null value is stored but skips the image refresh, leaving the previous card on
                // screen.
                if( _tradeData == null)
                {
                    return;
                }

                SetCardImage(_tradeData.GetCardIndex());
            }
        }

        /// <summary>
        /// 카드 이미지 프리팹을 얻어온다.
        /// </summary>
        protected CardObjectBase _CardObjectBase
        {
            get
            {
                // Creates the card image at most once and only under an assigned cardBasePos_;
                // otherwise this returns null and SetCardImage does nothing.
                if (_cardObjectBase == null &&
                    cardBasePos_ != null)
                {
                    var prefab = ResourceLoader.Load<GameObject>("Prefab/CommonUI/CardBase");

                    var cardObjectObject = NGUITools.AddChild(cardBasePos_, prefab);
                    // Puts the new card on this popup's layer so that it renders with the popup.
                    GameObjectUtil.SetLayerRecursively(
                        cardObjectObject, gameObject.layer);

                    cardObjectObject.SetActive(true);

                    _cardObjectBase = cardObjectObject.GetComponent<CardObjectBase>();
                }

                return _cardObjectBase;
            }
        }

        private bool _isRegister;
        /// <summary>
        /// 백버튼 기능을 갖는 오브젝트인지 여부
        /// </summary>
        public bool IsRegister
        {
            get { return _isRegister; }
            set
            {
                // Acts only on a real change, so setting true twice registers once; turning off
                // also clears the scene's selection UI.
                if (IsRegister != value)
                {
                    _isRegister = value;

                    if (value)
                    {
                        Singleton<BackEventManager>.Instance.Register(this);
                    }
                    else
                    {
                        Singleton<BackEventManager>.Instance.UnRegister(this);
                        TradeScene.Instance.ClearSelectUI();
                    }
                }
            }
        }

        public bool IsActive
        {
            get
            {
                return gameObject.activeSelf;
            }
        }

        public void Start()
        {
            if (btnClose_ != null)
            {
                NGUIUtil.AddEventOnClick(this,
                    "OnClick_Close", btnClose_);
            }
        }

        /// <summary>
        /// 팝업창을 오픈한다.
        /// </summary>
        public virtual void OnPopup(bool viewTween = true)
        {
            if (viewTween)
            {
                // Passes checkPosition true when the popup was already open and registered, false
                // when it is opening from closed.
                if (IsRegister)
                {
                    SetTweenPosition(true, true);
                }
                else
                {
                    SetTweenPosition(true, false);
                }
            }
            else
            {
                gameObject.transform.localPosition = UpPositionY;
            }

            IsRegister = true;
            gameObject.SetActive( true);

            // Redraws the card because closing without a tween sets the image to index 0.
            SetCardImage( TradeData.GetCardIndex());
        }

        /// <summary>
        /// 팝업창을 닫는다.
        /// </summary>
        /// <param name="viewTween"></param>
        public virtual void OffPopup(bool viewTween = true)
        {
            IsRegister = false;

            if (viewTween)
            {
                // Deactivation is deferred: OffTween runs OffPopup(false) once the downward tween
                // finishes.
                SetTweenPosition(false, true, "OffTween");
            }
            else
            {
                SetCardImage(0);
                gameObject.SetActive(false);
            }
        }


        private void SetTweenPosition(bool toggle, bool checkPosition, string finishFuction = "")
        {
            // Drops old finish callbacks so that reopening during a close tween removes the
            // pending OffTween and the popup is not hidden after it has opened again.
            TweenPos.onFinished.Clear();

            TweenPosControl.OnTween(toggle, checkPosition);

            if (!string.IsNullOrEmpty(finishFuction))
            {
                var eventDelegate = new EventDelegate();
                // Binds the callback by method name, so the string must match a method on this
                // object such as OffTween.
                eventDelegate.Set(this, finishFuction);
                TweenPos.onFinished.Add(eventDelegate);
            }
        }

        private void OffTween()
        {
            OffPopup(false);
        }

        /// <summary>
        /// 백버튼을 눌렀을 때
        /// </summary>
        public void OnBackEvent()
        {
            TradeScene.Instance.ClearUI();
        }

        private void SetCardImage(uint cardIndex)
        {
            if (_CardObjectBase != null)
            {
                // The uint index is cast to int; OffPopup(false) passes 0 here to clear the card.
                _CardObjectBase.CardIndex = (int)cardIndex;
            }
        }

        protected void SetPrice(uint price, bool addPriceType = true)
        {
            _price = price;

            if (itemPrice_ != null)
            {
                // The price is always shown as game money.
                itemPrice_.SetPrice(MaGuClientEnums.ePayType.GAME_MONEY, price, addPriceType);
            }
        }

        protected uint GetPrice()
        {
            return _price;
        }

        protected virtual void OnClick_Close(GameObject go)
        {
            UnitySingleton<AudioManager>.Instance.PlayFX(AudioManager.FXType.BUTTON, "guisound01", 1f);
            TradeScene.Instance.ClearUI();
        }
    }
}
