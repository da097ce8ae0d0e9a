//using MaGuPacketLib.Trade;
using Trade.Search;
using UnityEngine;

namespace Trade
{
    /// <summary>
    /// 판매 상품 메뉴의 TopUI
    /// </summary>
    public class TradeTopSaleProduct : TradeTopBase
    {
        public UIGrid gridOnButton_;
        public GameObject offButton_;

        public UIButton btnCardNameSearch_;
        public UIButton btnPriceSearch_;
        public UIButton btnTeamSearch_;
        public UIButton btnSimpleSearch_;
        public UIButton btnDetailSearch_;

        /// <summary>
        /// Binds each of the five buttons to its handler by method name; only the simple search
        /// button is then moved into the visible grid.
        /// </summary>
        public void Start()
        {
            NGUIUtil.SetEventOnClick(this,
                "OnClick_CardNameSearch", btnCardNameSearch_);

            NGUIUtil.SetEventOnClick(this,
                "OnClick_PriceSearch", btnPriceSearch_);

            NGUIUtil.SetEventOnClick(this,
                "OnClick_TeamSearch", btnTeamSearch_);

            NGUIUtil.SetEventOnClick(this,
                "OnClick_SimpleSearch", btnSimpleSearch_);

            NGUIUtil.SetEventOnClick(this,
                "OnClick_DetailSearch", btnDetailSearch_);

            OnButton(btnSimpleSearch_);
            // Lays out the grid after the button has been reparented into it.
            gridOnButton_.Reposition();

            // Hides the holder of the buttons that were not moved into the grid.
            offButton_.SetActive(false);
        }

        void OnButton(UIButton addButton)
        {
            // Reparenting under the grid is what lets Reposition arrange the button.
            addButton.transform.parent = gridOnButton_.gameObject.transform;
            addButton.gameObject.SetActive(true);
        }

        /// <summary>
        /// Closes the trade UI first, then opens a text input popup whose result comes back through
        /// PopupDel_CardNameSearch.
        /// </summary>
        void OnClick_CardNameSearch(GameObject go)
        {
            OnClick("[OnClick_CardNameSearch]");

            // Search UI를 닫는다.
            TradeScene.Instance.ClearUI();

            // Popup을 띄운다.
            UnitySingleton<MessagePopup>.Instance.OpenPopupInput(
                UnitySingleton<StringManager>.Instance.Get("TRADE_ENTER_PLAYER_NAME"), 15, PopupDel_CardNameSearch, true);
        }

        /// <summary>
        /// Same flow as the card name search, but the input is handled by PopupDel_PriceSearch.
        /// </summary>
        void OnClick_PriceSearch(GameObject go)
        {
            OnClick("[OnClick_PriceSearch]");

            // Search UI를 닫는다.
            TradeScene.Instance.ClearUI();

            // Popup을 띄운다.
            UnitySingleton<MessagePopup>.Instance.OpenPopupInput(
                UnitySingleton<StringManager>.Instance.Get("TRADE_ENTER_WANTED_NUMBER"), 20, PopupDel_PriceSearch, true);
        }

        void OnClick_TeamSearch(GameObject go)
        {
            // Only logs the click; no search is started.
            OnClick("[OnClick_TeamSearch]");
        }

        void OnClick_SimpleSearch(GameObject go)
        {
            OnClick("[OnClick_SimpleSearch]");

            TradeScene.Instance.ClearUI();
            // Switches the menu to the SaleProduct category's Search subcategory after clearing
            // the UI.
            TradeScene.Instance.GetRoot<TradeCommonMenuRoot>().ChangeCategory( eTradeMainCategory.SaleProduct, eTradeSubCategory.Search);
        }

        void OnClick_DetailSearch(GameObject go)
        {
            OnClick("[OnClick_DetailSearch]");

            // 임시로 보여진 창을 끈다.
            TradeScene.Instance.ClearUI();
        }

        /// <summary>
        /// 카드 이름 검색 Popup이 입력 완료가 되었을 때
        /// </summary>
        /// <param name="data"></param>
        void PopupDel_CardNameSearch(object data)
        {
            // The popup callback is expected to pass the UIInput; any other object makes this cast
            // throw.
            UIInput uiInput = (UIInput)data;

            // Echoes the entered text back in an OK popup.
            UnitySingleton<MessagePopup>.Instance.OpenPopupOK(
                string.Format( "[Test] {0} 검색", uiInput.label.text));
        }

        /// <summary>
        /// 가격 검색 Popup이 입력 완료가 되었을 때
        /// </summary>
        /// <param name="data"></param>
        void PopupDel_PriceSearch(object data)
        {
            UIInput uiInput = (UIInput)data;

            int resultValue;
            // Text that is empty, not a number or outside int range, such as "3000000000", shows
            // the numbers-only message; "1200" shows 1200.
            if (int.TryParse(uiInput.label.text, out resultValue) == false)
            {
                UnitySingleton<MessagePopup>.Instance.OpenPopupOK(
                        UnitySingleton<StringManager>.Instance.Get("TRADE_INPUT_ONLY_NUMBER"));
            }
            else
            {
                UnitySingleton<MessagePopup>.Instance.OpenPopupOK(
                   string.Format( "[Test] {0} 가격 검색", resultValue));
            }
        }
    }
}
