// Stand-in for the game's Android activity (tw.com.belrolia.bbma9.MainActivity) that PluginManager calls through AndroidJavaClass:
// it answers as the Java side does, by a message to the PluginManager object on the next frame (UnitySendMessage),
// or, for the phone's vibrator, by a line on standard output.
using System.Collections;
using UnityEngine;

public class MainActivity {
	// The phone's ringer switch (NORMAL, VIBRATE, SILENT): the Player's --ringer.
	public static string RingerMode = "NORMAL";

	public static void GetRingerMode() {
		UnitySingleton<PluginManager>.Instance.StartCoroutine(Send("OnGetRingerMode", RingerMode));
	}

	// The phone buzzes: one line out on the Player's standard output, as the device's answer.
	public static void Vibrate(long milliSeconds) {
		System.Console.WriteLine("vibrate " + milliSeconds);
	}

	static IEnumerator Send(string method, string value) {
		yield return null;
		GameObject target = GameObject.Find("PluginManager");
		if (target != null)
			target.SendMessage(method, value);
	}
}
