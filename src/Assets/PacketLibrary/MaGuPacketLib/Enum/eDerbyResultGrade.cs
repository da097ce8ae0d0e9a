using System;

namespace MaGuPacketLib.Enum
{
	public enum eDerbyResultGrade
	{
		DerbyResultGrade_ELITE = 1,
		DerbyResultGrade_LEGEND,
		/// <summary>
		/// Numbers rise as the suffix falls: S_3 is 3, S_0 is 6, A_3 is 7, and C_0 ends at 18.
		/// </summary>
		DerbyResultGrade_S_3,
		DerbyResultGrade_S_2,
		DerbyResultGrade_S_1,
		DerbyResultGrade_S_0,
		DerbyResultGrade_A_3,
		DerbyResultGrade_A_2,
		DerbyResultGrade_A_1,
		DerbyResultGrade_A_0,
		DerbyResultGrade_B_3,
		DerbyResultGrade_B_2,
		DerbyResultGrade_B_1,
		DerbyResultGrade_B_0,
		DerbyResultGrade_C_3,
		DerbyResultGrade_C_2,
		DerbyResultGrade_C_1,
		DerbyResultGrade_C_0
	}
}
