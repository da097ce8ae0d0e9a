/*
 * Numbers card weather values from NONE at zero to END at six.
 */
using System;
namespace MaGuPacketLib.Enum
{
	public enum eCardWeather
	{
		CardWeather_NONE,
		CardWeather_SUNNY,
		CardWeather_CLOUDY,
		CardWeather_SNOW,
		CardWeather_RAIN,
		CardWeather_DONTCARE,
		CardWeather_END
	}
}
