//using Net.Maple.Community;


namespace Trade
{
	[System.Serializable]
	public class TradePlayerType
	{
		// Labels, TextMeshes
		public UILabel txtPlaceType_;
		public UILabel txtAbilityType_;

		public TradePlayerType()
		{
		}

		public void SetUI(PlayerCard _playerCard)
		{
			// Shows subBats before mainBats, separated by a slash; each enum value's name is used
			// as the StringManager key, as it is for the enchant type below.
			txtPlaceType_.text		= string.Format("{0}/{1}", UnitySingleton<StringManager>.Instance.Get(((MaGuPacketLib.Enum.eCardBats)_playerCard.basicInfo.subBats).ToString()),
				UnitySingleton<StringManager>.Instance.Get(((MaGuPacketLib.Enum.eCardBats)_playerCard.basicInfo.mainBats).ToString()));
			txtAbilityType_.text	= UnitySingleton<StringManager>.Instance.Get(((MaGuClientEnums.eEnchantType)_playerCard.basicInfo.enchantType).ToString());
		}
	}
}
