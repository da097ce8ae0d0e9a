using System;

namespace MaGuPacketLib.Enum
{
	/// <summary>
	/// GemReason_EXTEND_RESERV is 0, so an unset reason reads as it; GemReason_MAX is 10.
	/// </summary>
	public enum eGemReason
	{
		GemReason_EXTEND_RESERV,
		GemReason_RETRAINING,
		GemReason_GIFT_RECV,
		GemReason_TRAINING,
		GemReason_RECYCLE,
		GemReason_BUY_SHOP,
		GemReason_CASH_BONUS_GEM,
		GemReason_NAME_CHANGE,
		GemReason_SELL_NOW,
		GemReason_ELITE_POINT_BUY,
		GemReason_MAX
	}
}
