/*
 * Keeps loaded asset bundles by name and resolves asset paths against them. Add registers a bundle
 * after unloading any bundle already under that name. Get uses the first path segment to pick the
 * bundle and the last segment as the asset name. Unload and UnloadAll release bundles together
 * with their loaded objects.
 */
using System.Collections.Generic;
using UnityEngine;
//using Debug = BBDebug.Debug;

public class AssetBundleManager : UnitySingleton<AssetBundleManager> {
	private Dictionary<string, AssetBundle> _bundleMap = new Dictionary<string, AssetBundle>();
	
	public bool IsLoaded {
		get; set;
	}

	public T Get<T> (string path) where T : Object {
		if (string.IsNullOrEmpty(path)) {
			return null;
		}
		
		string name = path.Substring(0, path.IndexOf('/'));
		AssetBundle assetBundle = null;
		
		// Paths under BaseResourcesForRelease skip the bundle map and load from Resources using
		// the full path.
		if (name == "BaseResourcesForRelease") {
			return UnityEngine.Resources.Load(path, typeof(T)) as T;
		}
 
		if (_bundleMap.TryGetValue(name, out assetBundle)) {
			if(assetBundle == null) {
				return null;
			}
			
			// Only the last segment is used, so "Cards/icons/a01" loads asset "a01" from bundle
			// "Cards".
			string assetName = path.Substring(path.LastIndexOf('/') + 1);
			return assetBundle.Load(assetName, typeof(T)) as T;
		}
		
		return null;
	}
	
	public void Unload (string name) {
		if (_bundleMap.ContainsKey(name)) {
			_bundleMap[name].Unload(true);
			_bundleMap[name] = null;
			_bundleMap.Remove(name);
		}
	}
	
	public void UnloadAll () {
		IsLoaded = false;
		foreach (KeyValuePair<string, AssetBundle> pair in _bundleMap) {
			AssetBundle assetBundle = pair.Value;
			assetBundle.Unload(true);
			assetBundle = null;
		}
		
		_bundleMap.Clear();
	}
	
	public void Add (string name, AssetBundle bundle) {
		Unload(name);
		_bundleMap.Add(name, bundle);
	}

	public class Bundle {
		public string name;
		public long size;
		public uint crc;
		public int	version;

		public Bundle() {
			this.name = string.Empty;
			this.size = 0L;
			this.crc = 0;
			this.version = 0;
		}
		
		public Bundle(string _name, long _size, uint _crc, int _version) {
			this.name = _name;
			this.size = _size;
			this.crc = _crc;
			this.version = _version;
		}
	}
}
