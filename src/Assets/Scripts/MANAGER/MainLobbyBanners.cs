using UnityEngine;

// 메인 로비 배너: 컨텐츠(ContentsSetup.banners)가 바뀌면 다시 만든다
public class MainLobbyBanners : UnityBehaviour
{
	private static bool _isDirty = true;

	public static void ResetBanners()
	{
		_isDirty = true;
	}
}
