/*
 * Forwards push registration and option saving to the Android activity exposed by PluginManager.
 * It passes the user ID and, for options, the flag as the text "True" or "False". Awake keeps the
 * object across scene loads.
 */
using UnityEngine;

public class PushServiceTW : UnitySingleton<PushServiceTW> {
	private static PushServiceTW _instance;
	private bool registrationFinished;
	private string deviceToken = string.Empty;
	private static string logmsg = string.Empty;
	
	private void OnGUI() {
	}
	
	private void Awake() {
		Object.DontDestroyOnLoad(this);
	}
	
	public void RegisterPushService(string userID) {
		UnitySingleton<PluginManager>.Instance.activity.Call("OnCayenneLogin", new object[] { userID });
	}
	
	public void SaveSetting(string userID, bool value) {
		UnitySingleton<PluginManager>.Instance.activity.Call("SavePushOption", new object[] { userID, value.ToString() });
	}
}
