/*
 * Patches asset bundles in two coroutine steps. CheckPatch fetches the bundle list JSON, queues
 * each bundle whose stored PlayerPrefs version differs, and reports their total size. StartPatch
 * then downloads exactly those bundles into AssetBundleManager, so it runs after a successful
 * CheckPatch.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

// 에셋 번들 패치: 번들 목록(JSON)을 받아 버전이 바뀐 번들만 받는다
public class AssetBundlePatcher : UnityBehaviour
{
    public delegate void OnCheckedPatch(bool result, long patchSize);

    class BundleList : JsonObject
    {
        public AssetBundleManager.Bundle[] bundles;
    }

    string _baseUrl = string.Empty;
    List<AssetBundleManager.Bundle> _patches = new List<AssetBundleManager.Bundle>();

    public bool IsDone { get; private set; }

    public IEnumerator CheckPatch(string url, OnCheckedPatch callback)
    {
        IsDone = false;
        _patches.Clear();
        // Keeps the URL up to its last slash. For example, ".../b/list.json" gives ".../b/", which
        // StartPatch prefixes to each bundle name.
        _baseUrl = url.Substring(0, url.LastIndexOf('/') + 1);

        WWW www = new WWW(url);
        yield return www;

        BundleList list = www.error == null ? JsonObject.Parse<BundleList>(www.text) : null;
        if (list == null || list.bundles == null)
        {
            callback(false, 0);
            yield break;
        }

        long patchSize = 0;
        foreach (AssetBundleManager.Bundle bundle in list.bundles)
        {
            // A missing key reads as -1, so a bundle never patched is queued unless its own
            // version is -1.
            if (PlayerPrefs.GetInt("bundle_" + bundle.name, -1) == bundle.version)
                continue;
            _patches.Add(bundle);
            patchSize += bundle.size;
        }
        callback(true, patchSize);
    }

    public IEnumerator StartPatch()
    {
        foreach (AssetBundleManager.Bundle bundle in _patches)
        {
            WWW www = new WWW(_baseUrl + bundle.name);
            yield return www;
            if (www.error != null)
                yield break;

            UnitySingleton<AssetBundleManager>.Instance.Add(bundle.name, www.assetBundle);
            // The version is stored only after the bundle is added, so a bundle whose download
            // failed is queued again by the next CheckPatch.
            PlayerPrefs.SetInt("bundle_" + bundle.name, bundle.version);
        }
        PlayerPrefs.Save();
        UnitySingleton<AssetBundleManager>.Instance.IsLoaded = true;
        IsDone = true;
    }
}
