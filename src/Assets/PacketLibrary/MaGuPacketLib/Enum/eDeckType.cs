using System;

namespace MaGuPacketLib.Enum
{
	/// <summary>
	/// DeckType_END is 2, the number of deck types declared before it.
	/// </summary>
	public enum eDeckType
	{
		DeckType_ACTION,
		DeckType_MANAGER,
		DeckType_END
	}
}
