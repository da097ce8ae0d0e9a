/*
 * Holds a lazily created singleton with a scene controller reference, plus static readers that
 * pull one value off the front of a '$'-delimited string passed by ref. Each reader consumes its
 * value and the separator after it, so callers must read fields in a fixed order, as
 * GetResultValue does for domain, code and message.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class NMUnity {
	public static NMUnity		_instance;
	public NMUnityController		_controller;

	static public string version	{
		get {  return "2.2.8_r1"; }
	}
	static public void Log(object message) {
		UnityEngine.Debug.Log(message);
	}
	static public NMUnity instance
    {
        get
        {
			if (_instance == null) {
				_instance = new NMUnity();
			}

            return _instance;
        }
    }

	public NMUnityController controller {
		get {
			// When unset, finds a controller in the scene and calls its Awake, then returns
			// whatever _controller holds afterwards; with no controller in the scene, the Awake
			// call is made on null.
			if (_controller == null) {
				((NMUnityController)GameObject.FindObjectOfType(typeof (NMUnityController))).Awake();
			}
			return _controller;
		}
		set {
			if (_controller == value)
				return;

			// A second non-null controller has its GameObject destroyed and the first is kept;
			// assigning null clears the reference.
			if (_controller != null && value != null) {
				GameObject.Destroy(value.gameObject);
				return;
			}

			_controller = value;
		}
	}

	static public bool GetIntValue(ref string source, ref int resInt)
	{
		int		at	= source.IndexOf("$");
		// With no separator, the method returns false and leaves both source and the output
		// untouched; a non-numeric token makes Parse throw instead.
		if ( at == -1 )
			return false;

		resInt = Int32.Parse(source.Substring(0, at));
		source = source.Remove(0, at + 1);
		return true;
	}

	static public bool GetLongValue(ref string source, ref long resLong)
	{
		int		at	= source.IndexOf("$");
		if ( at == -1 )
			return false;

		resLong = Int64.Parse(source.Substring(0, at));
		source = source.Remove(0, at + 1);
		return true;
	}

	static public bool GetDoubleValue(ref string source, ref double resDouble)
	{
		int		at	= source.IndexOf("$");
		if ( at == -1 )
			return false;

		resDouble = Double.Parse(source.Substring(0, at));
		source = source.Remove(0, at + 1);
		return true;
	}

	static public bool GetBoolValue(ref string source, ref bool resBool)
	{
		int		at	= source.IndexOf("$");
		if ( at == -1 )
			return false;
		
		// Only the exact token "true" gives true; any other text gives false.
		resBool = source.Substring(0, at) == "true" ? true : false;
		source = source.Remove(0, at + 1);
		return true;
	}

	static public bool GetStringValue(ref string source, ref string resString)
	{
		int at	= source.IndexOf("$");
		if ( at == -1 )
			return false;

		// Values are length-prefixed, so the text may itself contain '$': "5$he$lo$3$" gives
		// "he$lo" and leaves "3$".
		int length	= Int32.Parse(source.Substring(0, at));
		source = source.Remove(0, at + 1);
		
		resString = source.Substring(0, length);
		source = source.Remove(0, length + 1);
		
		// Empty strings come back as null.
		if ( resString.Length == 0 )
			resString = null;
		
		return true;
	}
	
	static public NMResult GetResultValue(ref string source)
	{
		string		domain	= string.Empty;
		int			response= 0;
		string		message	= string.Empty;

		// Return values are ignored here; if the code is missing, response stays 0, which
		// IsSuccess reads as OK.
		GetStringValue(ref source, ref domain);
		GetIntValue(ref source, ref response);
		GetStringValue(ref source, ref message);

		return new NMResult(domain, response, message);
	}
}
