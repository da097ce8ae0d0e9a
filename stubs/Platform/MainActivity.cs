// Stand-in for the game's Android activity (tw.com.belrolia.bbma9.MainActivity) that PluginManager calls through AndroidJavaClass:
// it answers as the Java side does, by a message to the PluginManager object on the next frame (UnitySendMessage).
using System.Collections;
using UnityEngine;

public class MainActivity {
	// The phone's ringer switch (NORMAL, VIBRATE, SILENT): the Player's --ringer.
	public static string RingerMode = "NORMAL";

	public static void GetRingerMode() {
		UnitySingleton<PluginManager>.Instance.StartCoroutine(Send("OnGetRingerMode", RingerMode));
	}

	static IEnumerator Send(string method, string value) {
		yield return null;
		GameObject target = GameObject.Find("PluginManager");
		if (target != null)
			target.SendMessage(method, value);
	}
}
