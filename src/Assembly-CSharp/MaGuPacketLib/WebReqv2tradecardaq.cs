/*
 * Sets up a POST request to the /v2tradecardaq.aspx path under UrlData.BaseURL, carrying a
 * Reqv2tradecardaq content object.
 */
namespace MaGuPacketLib
{
	using PacketLib;
	using System;
	using UnityEngine;
	
	public class WebReqv2tradecardaq : WebRequestBase
	{
		public  MaGuPacketLib.Content.Reqv2tradecardaq m_Content;
	
		public WebReqv2tradecardaq() : base ( UrlData.BaseURL , "/v2tradecardaq.aspx" , false , "POST" , 1 , 20f )
		{
			m_Content = new MaGuPacketLib.Content.Reqv2tradecardaq();
		}
	
		/// <summary>
		/// Returns the instance made in the constructor, but m_Content is public, so callers may
		/// replace it before this runs.
		/// </summary>
		public override System.Object GetContentObject ()
		{
			return m_Content;
		}
	}
}
