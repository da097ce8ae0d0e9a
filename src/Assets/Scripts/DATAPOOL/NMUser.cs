/// <summary>
/// Holds a user key and its profile, set only by the two-argument constructor and read through
/// getters; ToString prints both for logging.
/// </summary>
public class NMUser {
	private string userKey;
	private NMProfile profile;
	
	public NMUser() {}
	
	public NMUser(string userKey, NMProfile profile) {
		this.userKey = userKey;
		this.profile = profile;
	}
	
	public override string ToString () {
		return "[NMUser] userKey(" + userKey + "), profile(" + profile + ")";
	}
	
	public string UserKey {
		get {
			return userKey;
		}
	}
	
	public NMProfile Profile {
		get {
			return profile;
		}
	}
}
