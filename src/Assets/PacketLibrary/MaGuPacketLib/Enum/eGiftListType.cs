using System;

namespace MaGuPacketLib.Enum
{
	/// <summary>
	/// TopList is 0, so an unset value means TopList rather than All.
	/// </summary>
	public enum eGiftListType
	{
		TopList,
		All
	}
}
