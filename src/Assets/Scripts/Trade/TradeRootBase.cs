/*
 * Abstract base for trade roots: subclasses supply Init, and Start does nothing.
 */
using UnityEngine;
//using MaGuPacketLib.Response;
using MaGuPacketLib;
using MaGuPacketLib.Enum;

namespace Trade
{
	public abstract class TradeRootBase : UnityBehaviour
	{
		public abstract void Init();

		public void Start() { }
	}
} // Trade
