using System;

namespace MaGuPacketLib.Enum
{
	/// <summary>
	/// CONN_STATE_NONE is 0, the default; P2P is 1 and RELAY is 2.
	/// </summary>
	public enum eConnState
	{
		CONN_STATE_NONE,
		CONN_STATE_P2P,
		CONN_STATE_RELAY
	}
}
