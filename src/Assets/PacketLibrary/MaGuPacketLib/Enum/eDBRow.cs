using System;

namespace MaGuPacketLib.Enum
{
	/// <summary>
	/// Numbering starts at 1, so zero matches no member; ROW_3 is 3.
	/// </summary>
	public enum eDBRow
	{
		CARDDB_ROW_1 = 1,
		CARDDB_ROW_2,
		CARDDB_ROW_3
	}
}
