using UnityEngine;

// 리소스 읽기: 패치된 에셋 번들이 있으면 번들에서, 아니면 Resources 에서
public static class ResourceLoader
{
	public static bool useAssetBundle = false;

	public static T Load<T>(string path) where T : Object
	{
		if (useAssetBundle)
		{
			T asset = UnitySingleton<AssetBundleManager>.Instance.Get<T>(path);
			if (asset != null)
				return asset;
		}
		return Resources.Load<T>(path);
	}
}
