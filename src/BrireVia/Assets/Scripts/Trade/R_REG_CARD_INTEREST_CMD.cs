namespace Trade
{
	// 관심 카드 요청(WebReqTradeRegInterest)의 option: 등록, 해제, 모든 목록
	public enum R_REG_CARD_INTEREST_CMD
	{
		REG_CARD = 0,
		UNREG_CARD,
		GET_CARD_INTERESTED_INDEX_LIST,
	}
}
