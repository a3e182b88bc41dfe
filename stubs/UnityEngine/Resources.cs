// Plain stand-in for Unity's Resources (UnityEngine): no renderer/physics; Load answers what the host registered.
using System.Collections.Generic;

namespace UnityEngine {
	public static class Resources {
		static readonly Dictionary<string, Object> assets = new Dictionary<string, Object>();

		// Host: makes obj what Load(path) returns. A GameObject becomes a prefab asset: its tree leaves the scene
		// and never runs Awake/Start/Update (nor do children or components added to it later); Instantiate wakes the copies.
		public static void Register(string path, Object obj) {
			assets[path] = obj;
			if (obj is GameObject go && !go.prefab) {
				if (go.transform.parentRef != null) go.transform.SetParent(null);
				bool was = go.live;
				Engine.RemoveRoot(go);
				Transform.MarkPrefab(go.transform);
				Lifecycle.Changed(go, was);
			}
		}

		public static Object Load(string path) { return assets.TryGetValue(path, out var o) && o ? o : null; }

		internal static void Clear() { assets.Clear(); }
	}
}
