// Stand-in for the phone platform SDK's data classes (NMProfile, NMChannelUser, NMEventViewData) that NMUnityController builds from native answers.

public class NMProfile {
	private string nickName;

	public NMProfile(string nickName, string profileImageUrl, string profileThumbnailImageUrl, string aboutMe, string phoneNumber,
		string pinId, string hashedUserKey, string messageBlocked, string supportedDevice, string messageUserKey) {
		this.nickName = nickName;
	}

	public override string ToString() {
		return "[NMProfile] nickName(" + nickName + ")";
	}
}

public class NMChannelUser {
	public NMChannelUser(string userKey, string channelUserKey, NMProfile profile) {
	}
}

public class NMEventViewData {
	public NMEventViewData(int priority, CONTENT_TYPE contentType, string title, string content, string listImageURL,
		bool useLinkButton, string linkButtonTitle, LINK_TYPE linkType, string link, bool useHotIcon,
		long startDate, long endDate, string endDateText, bool useEndDate) {
	}
}
