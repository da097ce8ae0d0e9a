/// <summary>
/// Static feature switches that all start enabled. Each trade flag pairs with the message shown
/// while that feature is switched off.
/// </summary>
public static class ActiveManager {
	public static bool isEnchant = true;      // 메달 강화 Q-S17
	public static bool isPotential = true;    // 잠유 시스템- Q=S17
	public static bool isVeteran = true;      // 베팅점수 1.5배 ~ 2배- Q-S17

	// 거래소
	public static bool isOnTrade = true;
	public static string msgTrade = "交易伺服器維護中.";
	
	public static bool isTradeItem = true;	// 판매중인 카드 보기, 카드 구매하기
	public static string msgTradeItem = "交易伺服器維護中\n\n商店無法使用.";

	public static bool isTradeBuy = true;		// 카드 구매하기 
	public static string msgTradeBuy = "交易伺服器維護中\n\n卡片無法購買.";

	public static bool isTradeSell = true;		// 카드 등록하기
	public static string msgTradeSell = "交易伺服器維護中\n\n卡片無法登錄.";

	public static bool isTradeSellingList = true;	
	public static string msgTradeSellingList = "交易伺服器維護中\n\n在目錄中無法搜尋販售中的卡片.";
	
	public static bool isTradeBuyCancel = true;		// 판매 취소 하기
	public static string msgTradeCancel = "交易伺服器維護中\n\n卡片無法取消販售.";

	public static bool isTradeInterest = true;		// 관심바구니 
	public static string msgTradeInterest = "交易伺服器維護中\n\n登錄關心目錄/無法取消/搜尋.";
	
	public static void OnSelectedServer(string server) {
	}
}
