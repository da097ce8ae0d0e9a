/*
 * Extension methods that set a layer, given by name or number, on a GameObject and then, depth
 * first, on each of its descendants.
 */
using UnityEngine;

// GameObject 도우미
public static class GameObjectUtil
{
	public static void SetLayerRecursively(this GameObject go, string layerName)
	{
		SetLayerRecursively(go, LayerMask.NameToLayer(layerName));
	}

	public static void SetLayerRecursively(this GameObject go, int layer)
	{
		go.layer = layer;
		foreach (Transform child in go.transform)
			SetLayerRecursively(child.gameObject, layer);
	}
}
