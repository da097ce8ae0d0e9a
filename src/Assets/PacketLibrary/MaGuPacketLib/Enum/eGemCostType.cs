using System;

namespace MaGuPacketLib.Enum
{
	public enum eGemCostType
	{
		GemCostType_NONE,
		/// <summary>
		/// Reservoir expansion costs take 1 to 3, for Expansion3 through Expansion5 in order.
		/// </summary>
		GemCostType_Reservoir_Expansion3,
		GemCostType_Reservoir_Expansion4,
		GemCostType_Reservoir_Expansion5,
		GemCostType_Card_Price_Rare,
		GemCostType_Card_Price_Legend,
		GemCostType_Prospect_Name_Change,
		GemCostType_CoachTraining_Initialization,
		GemCostType_CoachTraining_Complete_V,
		GemCostType_CoachTraining_Complete_C,
		GemCostType_CoachTraining_Complete_V2,
		GemCostType_ElitePointBuy,
		GemCostType_RecycleCard_RARE,
		GemCostType_RecycleCard_LEGEND,
		GemCostType_RecycleCard_ELITE,
		GemCostType_RecycleCard_BLACK,
		GemCostType_RecycleCard_NORMAL,    // GemCostType_RecycleCard_NORMAL = 16
        GemCostType_RecycleCard_SPECIAL    // GemCostType_RecycleCard_SPECIAL = 17
    }
}
