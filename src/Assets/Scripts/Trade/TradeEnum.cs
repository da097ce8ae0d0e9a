/*
 * Enums for trade screens: list types, main and sub categories, sale sort orders, and sale data
 * request states.
 */
namespace Trade 
{
	public enum eTRADE_LIST_TYPE
	{
		SALE = 0,
		/// <summary>
		/// Members after the first count up implicitly, so SALE_SEARCH is 1 and NONE is 8.
		/// </summary>
		SALE_SEARCH,
		SALE_SEARCH_TEAM,
		SALE_SEARCH_RESULT,
		SALE_SEARCH_RESULT_SETDECK,
		REGIST_SELECT,
		REGISTING_PRODUCT,
		INTEREST_PRODUCT,
		NONE,
	}

	public enum eTradeMainCategory
	{
		SaleProduct = 0,
		SellProduct,
		InterestProduct,
	}

	public enum eTradeSubCategory
	{
		None = 0,
		Begin,
		Top,
		Search,
		SearchTeam,
		SearchResult,
		SearchResultSetdeck,
		Regist,
		Registing,
		Normal,
		Elite,
		Black,
		Pitcher,
		Hitter,
	}

	public enum eSortType_SaleProduct {
		SORT_NONE = 0,
		Position_1,
		Position_2,
		Grade_Low,
		Grade_Upper,
		Price_Low,
		Price_Upper,
	}

	public enum eSaleDataState {
		STATE_NONE =0,
		STATE_NEED_REQUEST,
		STATE_SEND_REQUEST,
		STATE_RECEIVED,
		STATE_RECOMMENDLAST,
		STATE_MAX,
	}
}
