using System;

namespace MaGuPacketLib.Enum
{
	/// <summary>
	/// DIR_NONE is 0; the eight directions run clockwise from DIR_TOP at 1 to DIR_TOP_LEFT at 8.
	/// </summary>
	public enum eDirection
	{
		DIR_NONE,
		DIR_TOP,
		DIR_TOP_RIGHT,
		DIR_RIGHT,
		DIR_BOTTOM_RIGHT,
		DIR_BOTTOM,
		DIR_BOTTOM_LEFT,
		DIR_LEFT,
		DIR_TOP_LEFT
	}
}
