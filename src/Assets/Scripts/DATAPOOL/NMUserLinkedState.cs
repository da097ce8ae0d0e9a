/// <summary>
/// Holds a buddy count and three flags telling whether an email ID, a Facebook ID and a mobile
/// number are set for the user. Values come only from the four-argument constructor and are read
/// through getters afterwards; the parameterless constructor leaves the count at zero and every
/// flag false. ToString lists all four for logging.
/// </summary>
public class NMUserLinkedState {
	private int buddyCount;
	private bool isEmailIdSetting;
	private bool isFacebookIdSetting;
	private bool isMobileNumberSetting;
	
	
	public NMUserLinkedState() {}

	public NMUserLinkedState(int buddyCount, bool isEmailIdSetting, bool isFacebookIdSetting, bool isMobileNumberSetting) {
		this.buddyCount = buddyCount;
		this.isEmailIdSetting = isEmailIdSetting;
		this.isFacebookIdSetting = isFacebookIdSetting;
		this.isMobileNumberSetting = isMobileNumberSetting;
	}
	
	public override string ToString () {
		return "[NMUserLinkedState] buddyCount(" + buddyCount + "), " +
				"isEmailIdSetting(" + isEmailIdSetting + "), " +
				"isFacebookIdSetting(" + isFacebookIdSetting + "), " + 
				"isMobileNumberSetting(" + isMobileNumberSetting + ")";
	}
	
	public int BuddyCount {
		get {
			return buddyCount;
		}
	}	

	public bool IsEmailIdSetting {
		get {
			return isEmailIdSetting;
		}
	}	

	public bool IsFacebookIdSetting {
		get {
			return isFacebookIdSetting;
		}
	}	
	
	public bool IsMobileNumberSetting {
		get {
			return isMobileNumberSetting;
		}
	}
}
