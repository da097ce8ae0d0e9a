namespace MaGuPacketLib.WebRes
{
	/// <summary>
	/// 커넥트 만들면서 새로 정의한 것...
	/// </summary>
	public static class ErrLevel
	{	
		// ERROR
		public const int UNDEFINED        = 0;
		
		// LEVEL 1 : 그냥 무시해도 되는 경우
		public const int GENERAL_NETWORK  = 1;
		/// <summary>
		/// Levels 1 to 3 all share the ignorable tier; only the area differs.
		/// </summary>
		public const int GENERAL_SYSTEM   = 2;
		public const int GENERAL_GAME     = 3;
		
		// LEVEL 2 : 계속진행해서는 안되는경우
		public const int CRITICAL_NETWORK = 4;
		/// <summary>
		/// Each critical level is its general level plus three, e.g. GENERAL_SYSTEM 2 gives
		/// CRITICAL_SYSTEM 5.
		/// </summary>
		public const int CRITICAL_SYSTEM  = 5;
		public const int CRITICAL_GAME    = 6;		
		
		// 무시하고 넘어가면 안되는 심각한 경우 : ex) 해킹의심
		public const int HACK             = 7;
	}
}
