/*
 * Numbers card kinds from NONE at zero through PROSPECT_PITCHER at nine, with END at ten.
 */
using System;
namespace MaGuPacketLib.Enum
{
	public enum eCardType
	{
		CardType_NONE,
		CardType_PITCHER,
		CardType_BATTER,
		CardType_SPELL,
		CardType_ITEM,
		CardType_CASH,
		CardType_COACH,
		CardType_CHEER,
		CardType_PROSPECT_BATTER,
		CardType_PROSPECT_PITCHER,
		CardType_END,
		/// <summary>
		/// Set to 255, well above END, so it lies outside the NONE to END range.
		/// </summary>
		CardType_PACK = 255
	}
}
