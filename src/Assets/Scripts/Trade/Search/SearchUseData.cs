/*
 * Fixed lists of the card grades and weathers used by trade search; STradeSearchSimple walks them
 * in this order to reset, read and log its on/off maps.
 */
using UnityEngine;
using MaGuPacketLib.Enum;

namespace Trade.Search
{
	public class SearchUseData
	{
		public static readonly eCardGrade[] UseCardGrade = { eCardGrade.CardGrade_BLACK, eCardGrade.CardGrade_ELITE, eCardGrade.CardGrade_LEGEND, eCardGrade.CardGrade_RARE, eCardGrade.CardGrade_SPECIAL, eCardGrade.CardGrade_NORMAL };
		public static readonly eCardWeather[] UseCardWeather = { eCardWeather.CardWeather_SUNNY, eCardWeather.CardWeather_SNOW, eCardWeather.CardWeather_RAIN, eCardWeather.CardWeather_CLOUDY, eCardWeather.CardWeather_DONTCARE };
	} // SearchUseData
} // Trade.Search
