namespace MaGuPacketLib.PktStruct
{   
	public struct TRADE_INFO
    {
        public ushort room_num;
		public bool auto_naming;
		/// <summary>
		/// Cards are held as uint indices, the same type ITradeCardIndex uses.
		/// </summary>
		public uint[] registered_card; // 담아 놓은 카드
		public uint registered_price; // 입력한 가격
		public char[] room_name;
		public byte room_state; 
		public bool isprivate;
	} // struct TRADE_INFO
} // namespace MaGuPacketLib.PktStruct
