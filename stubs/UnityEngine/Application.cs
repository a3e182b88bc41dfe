// Plain stand-in for Unity's Application, Screen and Time (UnityEngine): no renderer/physics; only what the game's scripts use.
namespace UnityEngine {
	public enum NetworkReachability { NotReachable, ReachableViaLocalAreaNetwork }

	public static class Application {
		public static int targetFrameRate = -1;

		// Set by the host (net on/off).
		public static NetworkReachability internetReachability { get; set; } = NetworkReachability.ReachableViaLocalAreaNetwork;

		public static void OpenURL(string url) { Debug.Log("OpenURL: " + url); }

		public static void Quit() { Engine.QuitRequested = true; }

		internal static void Reset() {
			targetFrameRate = -1;
			internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
		}
	}

	public static class Screen {
		public static int width { get { return 1080; } }
		public static int height { get { return 1920; } }
	}

	public static class Time {
		public static float deltaTime { get { return Engine.FrameTime; } }
		public static float timeSinceLevelLoad { get { return (float)Engine.time; } }
	}
}
