/*
 * Carries the outcome of an SDK call as a domain string, an integer response code and a message,
 * with named constants for the codes and domains. Instances are built by NMUnity.GetResultValue
 * from a '$'-delimited string and cannot be changed afterwards.
 */
using UnityEngine;

public class NMResult {
	public const int	OK							= 0;

	public const int	UNKNOWN						= 65537;
	public const int	SERVICE						= 65538;
	public const int	NETWORK_UNAVAILABLE			= 65539;
	public const int	NOT_AUTHENTICATED			= 65540;
	public const int	INVALID_STATE				= 65541;

	public const int	TIMEOUT						= 69633;
	public const int	EXCEPTION_OCCURE				= 69634;
	public const int 	USER_CANCELED				= 69635;
	public const int	NO_RESPONSE					= 69636;

	public const int	MAINTENANCE					= 73729;

	public const int	INVALID_TOKEN				= 77825;
	public const int	PERMISSION					= 77826;

	public const int	NOT_SUPPORTED				= 81921;
	public const int	ALREADY_USED				= 81922;

	public const int	INVALID_PARAM				= 86017;
	public const int	NULL_PARAM					= 86018;

	public const int	HACK_TOOL_DETECTED			= 94209;

	public const int	ACCOUNT_SIGNIN				= 98305;
	public const int	NO_ACCOUNT					= 98306;
	public const int	DEVICE_SIGNIN				= 98307;

	public const string		DOMAIN_FENRETOS_SDK		= "FENRETOS_SDK";
	public const string		DOMAIN_KAKAO_SDK				= "KAKAO_SDK";
	public const string		DOMAIN_FACEBOOK_SDK			= "FACEBOOK_SDK";

	/// <summary>
	/// Set only by the three-argument constructor; the parameterless one leaves the strings null
	/// and response 0, so such a result counts as success.
	/// </summary>
	private string	domain;
	private int		response;
	private string	message;

	public NMResult () { }
	public NMResult (string domain, int response, string message) {
		this.domain = domain;
		this.response = response;
		this.message = message;
	}

	public override string ToString() {
		// The code is padded to eight hex digits, so 65537 prints as 0x00010001.
		return "[NMResult] domain(" + domain + "), response(0x" + response.ToString("X8") + "), message(" + message + ")";
	}

	public string Domain {
		get { return domain; }
	}
	public int Response {
		get { return response; }
	}
	public string Message {
		get { return message; }
	}
	/// <summary>
	/// Success means exactly OK (0); every other code, including ones not listed here, is failure.
	/// </summary>
	public bool IsSuccess() {
		if ( response == OK )
			return true;

		return false;
	}
}
