/// <summary>
/// Preferences kept on the device; Deploy writes the whole object to file prefs-tw with B64
/// encoding, and LastLogin.Clear restores platform -1 and an empty user ID.
/// </summary>
public class AppPrefs : JsonObject {

	public class LastLogin {
		public int		platform = -1;
		public string	userId = string.Empty;
		
		public void Clear() {
			platform = -1;
			userId = string.Empty;
		}
	}
	
	public int			appVersion;
	public bool			agreedTerms;
	public string		language = SupportedLanguages.Korean;
	public LastLogin	lastLogin = new LastLogin();

	public void Deploy() {
		JsonFile.Write(this, "prefs-tw", null, JsonFile.EncodeType.B64);
	}
}
