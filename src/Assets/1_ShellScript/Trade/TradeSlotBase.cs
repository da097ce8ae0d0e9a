/*
 * One slot in a trade list, holding a card index, a lazily created card image, a price label and a
 * selection mark. SetCardIndex stores the index and pushes it to the card image. IsSelect shows
 * selectFilm_ when it exists and otherwise switches the card's overlay. A card index of 0 means
 * the slot has no registration.
 */
using UnityEngine;

namespace Trade
{
    /// <summary>
    /// 거래소 슬롯
    /// </summary>
    public abstract class TradeSlotBase : UnityBehaviour, ITradeCardIndex
    {
        public GameObject cardBasePos_;      // 카드 이미지
        public ShopItemPrice itemPrice_;     // 가격
        public GameObject selectFilm_;       // 선택 UI

        /// <summary>
        /// 카드 Index
        /// CardIndex가 0일 시는 슬롯 등록 정보가 없는 것.
        /// </summary>
        private uint _cardIndex;

        private CardObjectBase _cardObjectBase;

        /// <summary>
        /// 카드 이미지 프리팹을 얻어온다.
        /// </summary>
        protected CardObjectBase _CardObjectBase
        {
            get
            {
                // Loads and parents the card prefab at most once and only when cardBasePos_ is
                // assigned; the card takes this slot's layer.
                if (_cardObjectBase == null && 
                    cardBasePos_ != null)
                {
                    var prefab = ResourceLoader.Load<GameObject>("Prefab/CommonUI/CardBase");

                    var cardObjectObject = NGUITools.AddChild(cardBasePos_, prefab);
                    GameObjectUtil.SetLayerRecursively(
                        cardObjectObject, gameObject.layer);

                    cardObjectObject.SetActive(true);

                    _cardObjectBase = cardObjectObject.GetComponent<CardObjectBase>();
                }

                return _cardObjectBase;
            }
        }

        /// <summary>
        /// Select 여부
        /// </summary>
        public bool IsSelect
        {
            set
            {
                // Without selectFilm_, selection is shown as a SELECT or BASIC overlay on the
                // card; reading _CardObjectBase here can create the card if it does not exist yet.
                if (selectFilm_ != null)
                {
                    selectFilm_.SetActive(value);
                }
                // 선택 UI가 없으면 선택한 슬롯에 필름을 씌운다.
                else if ( _CardObjectBase != null)
                {
                    if(value)
                    {
                        _CardObjectBase.SetOverlayImage(CardObjectUtil.eOverlayImage.CARDPROP_SELECT);
                    }
                    else
                    {
                        _CardObjectBase.SetOverlayImage(CardObjectUtil.eOverlayImage.CARDPROP_BASIC);
                    }
                }
            }
        }

        public void SetCardIndex(uint cardIndex)
        {
            _cardIndex = cardIndex;
            if (_CardObjectBase != null)
            {
                // Pushes the stored index to the image, cast to int; with no cardBasePos_ only the
                // field changes.
                _CardObjectBase.CardIndex = (int)GetCardIndex();
            }
        }

        public uint GetCardIndex()
        {
            return _cardIndex;
        }

        protected void SetPrice(MaGuClientEnums.ePayType payType, uint price, bool addPriceType = true)
        {
            // Nothing is stored when there is no price label; the price is only displayed.
            if (itemPrice_ != null)
            {
                itemPrice_.SetPrice(payType, price, addPriceType);
            }
        }
    }
}
