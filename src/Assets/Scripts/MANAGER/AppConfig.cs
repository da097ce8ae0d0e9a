/// <summary>
/// Public fields describing the app configuration: page URLs, a server list with address, port,
/// encryption and ssl settings, bundle and contents locations, year limits, captcha size, card IDs
/// locked from trade, popup toggles, a maintenance notice and scenes locked with a message.
/// AppManager reads the URLs and marblePop flags to decide which pages and popup views to open.
/// </summary>
public class AppConfig : JsonObject {

	public class Server {
		public string name;
		public string url;
		public int    port;
		public bool   encrypt;
		public byte	  ssl;
	}
	
	public class MarblePop {
		public bool notice;
		public bool main;
	}
	
	public class Maintenance {
		public bool		doing;
		public string	summary;
		public string	description;
	}
	
	public class LockedScene {
		public string	name;
		public string	message;
	}
	
	public string			accessTermsUrl;
	public string			personalDataUrl;
	public string			homepageUrl;
	public string			supportUrl;
	public string			noticeUrl;
	
	public Server[]			servers;
	public string			bundles;
	public string			contents;
	public bool 			guest;
	public bool				tester;
	public int				currentYear;
	public int				changeableYear;
	public int				prospectMaxYear;
	public int				captchaSize;
	public int[]			lockedTradeCard;
	public MarblePop		marblePop;
	public Maintenance		maintenance;
	public LockedScene[]	lockedScenes;
}
