using System;

namespace MaGuPacketLib.Enum
{
	/// <summary>
	/// ConditionType_None is 0; the other six members take 1 to 6.
	/// </summary>
	public enum eConditionType
	{
		ConditionType_None,
		ConditionType_Normal,
		ConditionType_Flat,
		ConditionType_UpDown,
		ConditionType_DoublePeak,
		ConditionType_SlowStarter,
		ConditionType_RiseFall
	}
}
