// Stand-in for the platform SDK's crash reporter (NMCrash): with no crash reports to send, it keeps nothing.

public static class NMCrash {
	public static void SetUserKey(string userKey) {
	}

	public static void LeaveBreadcrumb(string breadcrumb) {
	}
}
