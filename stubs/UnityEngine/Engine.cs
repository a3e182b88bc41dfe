// Plain stand-in for Unity's player loop (UnityEngine): no renderer/physics; the host drives the frames through this class.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine {
	public static class Engine {
		internal const float FrameTime = 1f / 60f;
		internal static readonly List<GameObject> roots = new List<GameObject>();
		internal static int frame;
		internal static double time;
		static readonly Dictionary<Type, int> order = new Dictionary<Type, int>();
		static readonly List<Object> toDestroy = new List<Object>();
		static bool inFrame;
		static string dataPath;

		// Folder for saved state: GAME_DATA_DIR, else ~/.puzzlegame-data; created on demand.
		public static string DataPath {
			get {
				if (dataPath == null) {
					string env = Environment.GetEnvironmentVariable("GAME_DATA_DIR");
					dataPath = string.IsNullOrEmpty(env) ? Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), ".puzzlegame-data") : env;
				}
				Directory.CreateDirectory(dataPath);
				return dataPath;
			}
			set { dataPath = value; PlayerPrefs.Drop(); }
		}

		public static bool QuitRequested { get; set; }

		public static IEnumerable<GameObject> RootObjects { get { return roots.ToArray(); } }

		// Unity's Script Execution Order: listed types first, in this order; the rest after them in hierarchy order.
		public static void SetExecutionOrder(params Type[] types) {
			order.Clear();
			for (int i = 0; i < types.Length; i++) order[types[i]] = i;
		}

		internal static List<MonoBehaviour> Ordered(List<MonoBehaviour> list) {
			return list.OrderBy(b => order.TryGetValue(b.GetType(), out int i) ? i : int.MaxValue).ToList();
		}

		// One frame of 1/60 s: Start, FixedUpdate, Update, coroutines, OnGUI, end-of-frame coroutines.
		public static void Step() {
			inFrame = true;
			frame++;
			time += FrameTime;
			var all = Ordered(Lifecycle.SceneBehaviours());
			foreach (var b in all)
				if (!b.started && Lifecycle.Eligible(b)) { b.started = true; Lifecycle.Call(b, "Start"); }
			Pass(all, "FixedUpdate");
			Pass(all, "Update");
			Coroutines.ResumeFrame();
			Pass(all, "OnGUI");
			Coroutines.ResumeEndOfFrame();
			Input.EndFrame();
			inFrame = false;
			foreach (var o in toDestroy.ToArray()) Lifecycle.DestroyNow(o);
			toDestroy.Clear();
		}

		static void Pass(List<MonoBehaviour> all, string message) {
			foreach (var b in all)
				if (b.started && Lifecycle.Eligible(b) && Lifecycle.Has(b, message)) Lifecycle.Call(b, message);
		}

		public static void Run(float seconds) {
			for (int n = (int)Math.Ceiling(seconds / FrameTime - 1e-3); n > 0; n--) Step();
		}

		public static void SendApplicationFocus(bool focus) { Send("OnApplicationFocus", focus); }

		public static void SendApplicationPause(bool pause) { Send("OnApplicationPause", pause); }

		static void Send(string message, bool value) {
			foreach (var b in Ordered(Lifecycle.SceneBehaviours()))
				if (b.awoken && !b.destroyed && b.gameObject.live) Lifecycle.Call(b, message, value);
		}

		// Destroys every object (OnDisable/OnDestroy run) and clears time, input, coroutines, Resources,
		// the PlayerPrefs cache, the execution order, Debug.onLog and the application state.
		public static void Reset() {
			Debug.onLog = null;
			foreach (var go in roots.ToArray()) Lifecycle.DestroyNow(go);
			roots.Clear();
			toDestroy.Clear();
			Coroutines.Clear();
			Input.EndFrame();
			Resources.Clear();
			PlayerPrefs.Drop();
			order.Clear();
			frame = 0;
			time = 0;
			QuitRequested = false;
			Application.Reset();
		}

		internal static void QueueDestroy(Object o) {
			if (inFrame) toDestroy.Add(o); else Lifecycle.DestroyNow(o);
		}

		internal static void AddRoot(GameObject go) {
			if (!go.prefab && !roots.Contains(go)) roots.Add(go);
		}

		internal static List<T> SceneComponents<T>() {
			var list = new List<T>();
			foreach (var root in roots.ToArray()) list.AddRange(root.GetComponentsInChildren<T>(true));
			return list;
		}

		internal static void RemoveRoot(GameObject go) { roots.Remove(go); }
	}
}
