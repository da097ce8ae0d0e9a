/*
 * Drives the trade screen's category menu and turns a selected category into a list request. A
 * category is a string key made of the main category name followed by subcategory names joined
 * with underscores, such as SellProduct_Regist_Normal. GetCaterogyName builds these keys, and
 * GetMainCategoryEnum and GetSubCategoryEnum parse them back. Init fills CategoryButtonPanel with
 * the whole menu tree. When the panel reports a selection, SetCategory stores the key, maps it to
 * a list type, resets the list roots through TradeScene and asks the Trader for data, and the
 * Trader's callback fills TradeListRoot. A stack of earlier keys lets the user step back.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
//using PublicEnumNS;
using MaGuPacketLib.PktStruct;
using MaGuPacketLib.Enum;
using MaGuPacketLib;

namespace Trade
{
    public class TradeCommonMenuRoot : TradeRootBase
    {
        public CategoryButtonPanel categoryButtonPanel_;


        /// <summary>
        /// Holds the current category key, which is empty until the first SetCategory. MainCategory
        /// and SubCategorys parse it with Enum.Parse, which throws on an empty or unknown name, so
        /// a key must be set before they are read.
        /// </summary>
        private string _viewCategoryKey = string.Empty;
        /// <summary>
        /// Holds earlier keys for BeforeCategory. SetCategory clears it whenever a top-level list
        /// is shown, so back steps stop at those lists. The first key pushed is the initial empty
        /// string.
        /// </summary>
        private Stack<string> _beforeCategoryHistory = new Stack<string>();

        /// <summary>
        /// Reading this property pops the stack, so each read removes one entry. Reading it while
        /// the stack is empty throws InvalidOperationException.
        /// </summary>
        public string BeforeCategoryKey
        {
            get
            {
                return _beforeCategoryHistory.Pop();
            }
        }
        public string CategoryKey
        {
            get
            {
                return _viewCategoryKey;
            }
        }
        public eTradeMainCategory MainCategory
        {
            get
            {
                return GetMainCategoryEnum(CategoryKey);
            }
        }
        public eTradeSubCategory[] SubCategorys
        {
            get
            {
                return GetSubCategoryEnum(CategoryKey);
            }
        }

        /// <summary>
        /// Wires the panel to OnDel_ChangeCategory and to TradeScene's ClearUI before filling it.
        /// SetCategoryList then leaves SaleProduct selected on the panel. CategoryKey itself is
        /// only ever set through SetCategory.
        /// </summary>
        public override void Init()
        {
            categoryButtonPanel_.Init();
            categoryButtonPanel_.SetDelegate_CategoryChange(OnDel_ChangeCategory);
            categoryButtonPanel_.SetInterface_IClearUI(TradeScene.Instance);

            SetCategoryList();

            // 처음 열릴 때 서브 메뉴를 연다.
            categoryButtonPanel_.OpenPopup();
        }

        /// <summary>
        /// Resets the scene UI and tells both the top bar and the list root which list type is now
        /// shown. The list data itself arrives later, through RequestList.
        /// </summary>
        public void ChangeList(eTRADE_LIST_TYPE tradeListType)
        {
            TradeScene.Instance.ClearUI();
            TradeScene.Instance.GetRoot<TradeTopRoot>().SetTradeListType(tradeListType);
            TradeScene.Instance.GetRoot<TradeListRoot>().SetCategory(tradeListType);
        }

        /// <summary>
        /// With dataRefresh true, the list is fetched again from the Trader. Otherwise the list
        /// root just redraws what SetList last gave it.
        /// </summary>
        public void UpdateUI(bool dataRefresh = false)
        {
            TradeScene.Instance.ClearUI();
            if (dataRefresh.Equals(true))
            {
                RequestList();
            }
            else
            {
                TradeScene.Instance.GetRoot<TradeListRoot>().RefreshList();
            }
        }

        /// <summary>
        /// Steps back one key without pushing the current one, so repeated calls walk down the
        /// stack. BeforeCategoryKey throws if the stack is empty.
        /// </summary>
        public void BeforeCategory()
        {
            ChangeCategory(BeforeCategoryKey, false);
        }

        /// <summary>
        /// Builds the key from the enums; for example, (SaleProduct, Search) gives
        /// SaleProduct_Search. When the panel's SetSelectCategory returns true, only the popup is
        /// opened and the category is not applied here. Otherwise the key goes through the string
        /// overload.
        /// </summary>
        public void ChangeCategory(eTradeMainCategory mainCategory, params eTradeSubCategory[] subCategory)
        {
            if (categoryButtonPanel_.SetSelectCategory(GetCaterogyName(mainCategory, subCategory)))
            {
                categoryButtonPanel_.OpenPopup();
                return;
            }

            ChangeCategory(GetCaterogyName(mainCategory, subCategory));
        }

        /// <summary>
        /// Calls ClearUI again only when the key actually changed. Passing the current key does
        /// nothing.
        /// </summary>
        public void ChangeCategory(string pCategoryKey, bool saveHistory = true)
        {
            if(SetCategory(pCategoryKey, saveHistory))  TradeScene.Instance.ClearUI();
        }

        /// <summary>
        /// Panel callback. It ignores the clicked GameObject, uses the panel's selected key, and
        /// always saves history.
        /// </summary>
        private void OnDel_ChangeCategory(GameObject go)
        {
            string catetoryKey = categoryButtonPanel_.GetSelectCategory();
            ChangeCategory(catetoryKey);
        }

        /// <summary>
        /// For the current key, returns false and changes nothing. For a new key, it pushes the old
        /// key when saveHistory is set, clears the Trader's recommendations, and then shows and
        /// requests the list type for the new key. SALE, REGIST_SELECT, REGISTING_PRODUCT and
        /// INTEREST_PRODUCT clear the history after the push.
        /// </summary>
        private bool SetCategory(string pCategoryKey, bool saveHistory = true)
        {
            if (!CategoryKey.Equals(pCategoryKey))
            {
                if (saveHistory)
                {
                    _beforeCategoryHistory.Push(_viewCategoryKey);
                }

                _viewCategoryKey = pCategoryKey;

                TradeScene.Instance.TraderScript.ClearRecommend();

                eTRADE_LIST_TYPE listType = GetListType();
                if (listType.Equals(eTRADE_LIST_TYPE.SALE) || listType.Equals(eTRADE_LIST_TYPE.REGIST_SELECT) ||
                    listType.Equals(eTRADE_LIST_TYPE.REGISTING_PRODUCT) || listType.Equals(eTRADE_LIST_TYPE.INTEREST_PRODUCT))
                {
                    _beforeCategoryHistory.Clear();
                }

                ChangeList(listType);
                RequestList();
                return true;
            }
            return false;
        }

        /// <summary>
        /// Maps CategoryKey to a list type, defaulting to SALE, and looks only at the first
        /// subcategory. For example, SaleProduct_SearchResult gives SALE_SEARCH_RESULT, while
        /// SellProduct_Regist_Normal_Hitter gives REGIST_SELECT because only Regist is checked. Any
        /// other first subcategory keeps SALE.
        /// </summary>
        private eTRADE_LIST_TYPE GetListType()
        {
            eTRADE_LIST_TYPE type = eTRADE_LIST_TYPE.SALE;

            switch (MainCategory)
            {
                case eTradeMainCategory.SaleProduct:
                    if (SubCategorys.Length == 0)
                    {
                        type = eTRADE_LIST_TYPE.SALE;
                    }
                    else
                    {
                        switch(SubCategorys[0])
                        {
                            case eTradeSubCategory.Begin:
                            case eTradeSubCategory.Top:
                                type = eTRADE_LIST_TYPE.SALE;
                                break;
                            case eTradeSubCategory.Search:
                                type = eTRADE_LIST_TYPE.SALE_SEARCH;
                                break;
                            case eTradeSubCategory.SearchTeam:
                                type = eTRADE_LIST_TYPE.SALE_SEARCH_TEAM;
                                break;
                            case eTradeSubCategory.SearchResult:
                                type = eTRADE_LIST_TYPE.SALE_SEARCH_RESULT;
                                break;
                            case eTradeSubCategory.SearchResultSetdeck:
                                type = eTRADE_LIST_TYPE.SALE_SEARCH_RESULT_SETDECK;
                                break;
                        }
                    }
                    break;
                case eTradeMainCategory.SellProduct:
                    // SellProduct keys need at least one subcategory here, because the first one
                    // is read without a length check.
                    switch(SubCategorys[0])
                    {
                        // 등록
                        case eTradeSubCategory.Regist:
                            type = eTRADE_LIST_TYPE.REGIST_SELECT;
                            break;
                        // 판매
                        case eTradeSubCategory.Registing:
                            type = eTRADE_LIST_TYPE.REGISTING_PRODUCT;
                            break;
                    }
                    break;
                case eTradeMainCategory.InterestProduct:
                    type = eTRADE_LIST_TYPE.INTEREST_PRODUCT;
                    break;
            }

            return type;
        }
        /// <summary>
        /// Only the list types mapped below have their own Trader list type; SALE_SEARCH and
        /// SALE_SEARCH_TEAM pass ListType.None. ReceiveList is passed to GetList as the callback
        /// that receives the entries.
        /// </summary>
        private void RequestList()
        {
            eTRADE_LIST_TYPE listType = GetListType();

            Trader.ListType type = Trader.ListType.None;
            switch (listType)
            {
                case eTRADE_LIST_TYPE.SALE:
                    type = Trader.ListType.BeginTrade;
                    break;
                case eTRADE_LIST_TYPE.SALE_SEARCH_RESULT:
                case eTRADE_LIST_TYPE.SALE_SEARCH_RESULT_SETDECK:
                    type = Trader.ListType.Search;
                    break;
                case eTRADE_LIST_TYPE.REGIST_SELECT:
                    type = Trader.ListType.RegistSelect;
                    break;
                case eTRADE_LIST_TYPE.REGISTING_PRODUCT:
                    type = Trader.ListType.Registing;
                    break;
                case eTRADE_LIST_TYPE.INTEREST_PRODUCT:
                    type = Trader.ListType.Interest;
                    break;
            }

            TradeScene.Instance.TraderScript.GetList(type, ReceiveList);
        }

        /// <summary>
        /// Hands the received entries to the list root and then redraws it.
        /// </summary>
        private void ReceiveList(List<TradeDataBase> pList)
        {
            TradeScene.Instance.GetRoot<TradeListRoot>().SetList(pList);
            TradeScene.Instance.GetRoot<TradeListRoot>().RefreshList();
        }


        /// <summary>
        /// Adds the three top-level entries with an empty parent key, using StringManager text and
        /// icon names. The SellProduct entry also gets -1 and the key SellProduct_Regist. Sub
        /// entries are added next, and then SaleProduct is selected on the panel.
        /// </summary>
        private void SetCategoryList()
        {
            // main category
            string listType_purchase = eTradeMainCategory.SaleProduct.ToString();
            string listType_salesAndRegister = eTradeMainCategory.SellProduct.ToString();
            string listType_interest = eTradeMainCategory.InterestProduct.ToString();
            string listType_registCategory = string.Format("{0}_{1}", listType_salesAndRegister, eTradeSubCategory.Regist.ToString());

            categoryButtonPanel_.AddCategoryData(string.Empty, listType_purchase, UnitySingleton<StringManager>.Instance.Get("TRADE_TITLE_PURCHASE"), "Trade_icon_buy");
            categoryButtonPanel_.AddCategoryData(string.Empty, listType_salesAndRegister, UnitySingleton<StringManager>.Instance.Get("TRADE_TITLE_SALE"), "Trade_icon_sell", -1, listType_registCategory);
            categoryButtonPanel_.AddCategoryData(string.Empty, listType_interest, UnitySingleton<StringManager>.Instance.Get("TRADE_TITLE_WATCHLIST"), "Trade_icon_favorite");

            SetSubCategoryList();

            categoryButtonPanel_.SetSelectCategory(listType_purchase);
        }
        /// <summary>
        /// Builds the two SellProduct branches; traced through AddCategoryData, the keys come out
        /// as follows. In the register branch, SellProduct_Regist sits under SellProduct,
        /// SellProduct_Regist_Normal sits under it, and batter and pitcher become
        /// SellProduct_Regist_Normal_Hitter and SellProduct_Regist_Normal_Pitcher. The sale branch
        /// gives SellProduct_Registing and, under it, SellProduct_Registing_Normal. The same
        /// genreCategory object is used twice, each time through Copy.
        /// </summary>
        private void SetSubCategoryList()
        {
            CategoryButtonPanel.CategoryData genreCategory = new CategoryButtonPanel.CategoryData(string.Empty, UnitySingleton<StringManager>.Instance.Get("TRADE_GENERAL_TRADE"));
            CategoryButtonPanel.CategoryData batterCategory = new CategoryButtonPanel.CategoryData(string.Empty, UnitySingleton<StringManager>.Instance.Get("TEXT_BATTER"), "TopBtn_Icon_Batter");
            CategoryButtonPanel.CategoryData pitcherCategory = new CategoryButtonPanel.CategoryData(string.Empty, UnitySingleton<StringManager>.Instance.Get("TEXT_PITHCER"), "TopBtn_Icon_Bowler");

            // Register Category
            AddCategoryData(new CategoryButtonPanel.CategoryData(string.Empty, UnitySingleton<StringManager>.Instance.Get("TRADE_REGISTER")),
                eTradeMainCategory.SellProduct, eTradeSubCategory.Normal, eTradeSubCategory.Regist);

            eTradeSubCategory[] subCategoryArray = GetSubCategoryArray(eTradeSubCategory.Regist, eTradeSubCategory.Normal);

            AddCategoryData(genreCategory, eTradeMainCategory.SellProduct, eTradeSubCategory.Hitter, subCategoryArray);


            subCategoryArray = GetSubCategoryArray(eTradeSubCategory.Regist, eTradeSubCategory.Normal, eTradeSubCategory.Hitter);
            AddCategoryData(batterCategory, eTradeMainCategory.SellProduct, eTradeSubCategory.None, subCategoryArray);


            subCategoryArray = GetSubCategoryArray(eTradeSubCategory.Regist, eTradeSubCategory.Normal, eTradeSubCategory.Pitcher);
            AddCategoryData(pitcherCategory, eTradeMainCategory.SellProduct, eTradeSubCategory.None, subCategoryArray);



            // Trade Category
            AddCategoryData(new CategoryButtonPanel.CategoryData(string.Empty, UnitySingleton<StringManager>.Instance.Get("TRADE_SALE")),
                eTradeMainCategory.SellProduct, eTradeSubCategory.Normal, eTradeSubCategory.Registing);

            subCategoryArray = GetSubCategoryArray(eTradeSubCategory.Registing, eTradeSubCategory.Normal);

            AddCategoryData(genreCategory, eTradeMainCategory.SellProduct, eTradeSubCategory.None, subCategoryArray);
        }

        /// <summary>
        /// An entry's own key is mainCategory plus all of subCategory, and its parent key is that
        /// key without the last segment, which is empty for a top-level entry. A baseCategory other
        /// than None is appended as one more segment to form the second key passed to Copy. For
        /// example, (SellProduct, Hitter, [Regist, Normal]) gives parent SellProduct_Regist, key
        /// SellProduct_Regist_Normal and second key SellProduct_Regist_Normal_Hitter.
        /// </summary>
        private void AddCategoryData(CategoryButtonPanel.CategoryData addCategoryData,
            eTradeMainCategory mainCategory, eTradeSubCategory baseCategory = eTradeSubCategory.None, params eTradeSubCategory[] subCategory)
        {
            if (subCategory.Length == 0)
            {
                if (baseCategory == eTradeSubCategory.None)
                {
                    categoryButtonPanel_.AddCategoryData(string.Empty, addCategoryData.Copy(GetCaterogyName(mainCategory), string.Empty));
                }
                else
                {
                    categoryButtonPanel_.AddCategoryData(string.Empty, addCategoryData.Copy(GetCaterogyName(mainCategory), GetCaterogyName(mainCategory, baseCategory)));
                }
            }
            else
            {
                eTradeSubCategory[] tmp = new eTradeSubCategory[subCategory.Length - 1];
                for (int i = 0; i < (subCategory.Length - 1); ++i)
                {
                    tmp[i] = subCategory[i];
                }

                if (baseCategory == eTradeSubCategory.None)
                {
                    categoryButtonPanel_.AddCategoryData(GetCaterogyName(mainCategory, tmp), addCategoryData.Copy(GetCaterogyName(mainCategory, subCategory), string.Empty));
                }
                else
                {
                    eTradeSubCategory[] tmp2 = new eTradeSubCategory[subCategory.Length + 1];
                    for (int i = 0; i < subCategory.Length; ++i)
                    {
                        tmp2[i] = subCategory[i];
                    }
                    tmp2[subCategory.Length] = baseCategory;

                    categoryButtonPanel_.AddCategoryData(GetCaterogyName(mainCategory, tmp), addCategoryData.Copy(GetCaterogyName(mainCategory, subCategory), GetCaterogyName(mainCategory, tmp2)));
                }
            }
        }


        // sub category
        public eTradeSubCategory[] GetSubCategoryArray(params eTradeSubCategory[] subCategory)
        {
            // Returns the params array itself, so a call just gathers its arguments into an array
            // in the order given.
            return subCategory;
        }

        // name category
        public string GetCaterogyName(eTradeMainCategory mainCategory)
        {
            return mainCategory.ToString();
        }
        /// <summary>
        /// Appends each subcategory after an underscore; for example, (SellProduct, Regist, Normal)
        /// gives SellProduct_Regist_Normal. With no subcategories it returns just the main name.
        /// </summary>
        public string GetCaterogyName(eTradeMainCategory mainCategory, params eTradeSubCategory[] subCategory)
        {
            string caterogyName = GetCaterogyName(mainCategory);

            for (int i = 0; i < subCategory.Length; ++i)
            {
                caterogyName = string.Format("{0}_{1}", caterogyName, subCategory[i].ToString());
            }

            return caterogyName;
        }

        // compare category
        public bool IsSubCategory(string categoryName, params eTradeSubCategory[] subCategory)
        {
            // Returns true when the number of categoryName's subcategory segments found in
            // subCategory equals subCategory.Length. For example, SellProduct_Regist_Normal with
            // (Regist) matches only Regist, so 1 equals 1 and the result is true; with (Regist,
            // Hitter) the count 1 is not 2, so it is false. Order does not matter, and a segment
            // repeated in the name is counted each time.
            eTradeSubCategory[] compareSub = GetSubCategoryEnum(categoryName);

            int compareCount = 0;
            for (int i = 0; i < compareSub.Length; ++i)
            {
                for (int j = 0; j < subCategory.Length; ++j)
                {
                    if (compareSub[i] == subCategory[j])
                    {
                        ++compareCount;
                        break;
                    }
                }
            }

            return compareCount == subCategory.Length;
        }


        // enum category
        public eTradeMainCategory GetMainCategoryEnum(string categoryName)
        {
            // Parses the text before the first underscore. Enum.Parse throws ArgumentException if
            // that text is empty or is not a main category name.
            string[] categorys = categoryName.Split('_');

            eTradeMainCategory mainCategory = (eTradeMainCategory)Enum.Parse(typeof(eTradeMainCategory), categorys[0]);
            return mainCategory;
        }
        public eTradeSubCategory[] GetSubCategoryEnum(string categoryName)
        {
            // Every segment after the first must parse as an eTradeSubCategory, or Enum.Parse
            // throws. A key with no underscore yields an empty array, which GetListType reads as
            // the plain SALE list.
            string[] categorys = categoryName.Split('_');

            eTradeSubCategory[] subCategory = new eTradeSubCategory[categorys.Length - 1];

            for (int i = 1; i < categorys.Length; ++i)
            {
                subCategory[i - 1] = (eTradeSubCategory)Enum.Parse(typeof(eTradeSubCategory), categorys[i]);
            }

            return subCategory;
        }
    }
}
