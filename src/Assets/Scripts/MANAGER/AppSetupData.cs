/// <summary>
/// Setup data: a min/max version range, versioned config URLs, and a market URL.
/// </summary>
public class AppSetup : JsonObject {

	public class Version {

		public int		min;
		public int		max;
	}

	public class Config {

		public int		version;
		public string	url;
	}
	
	public Version		version;
	public Config[]		configs;
	public string		marketUrl;
}
