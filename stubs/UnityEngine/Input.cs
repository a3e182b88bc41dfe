// Plain stand-in for Unity's Input (UnityEngine): no renderer/physics; the host injects touches and keys for a frame.
using System.Collections.Generic;

namespace UnityEngine {
	public enum TouchPhase { Began, Moved, Stationary, Ended }

	public enum KeyCode { Escape = 27 }

	public struct Touch {
		public int fingerId { get; set; }
		public Vector2 position { get; set; }
		public TouchPhase phase { get; set; }
	}

	public static class Input {
		static Touch[] touches = new Touch[0];
		static readonly HashSet<KeyCode> keysDown = new HashSet<KeyCode>();

		// Host: the touches of the next frame (the current one when called inside a frame).
		public static void SetTouches(params Touch[] current) { touches = current ?? new Touch[0]; }

		// Host: GetKeyDown(key) is true during the next frame only.
		public static void PressKey(KeyCode key) { keysDown.Add(key); }

		public static int touchCount { get { return touches.Length; } }
		public static Touch GetTouch(int index) { return touches[index]; }
		public static bool GetKeyDown(KeyCode key) { return keysDown.Contains(key); }

		internal static void EndFrame() {
			touches = new Touch[0];
			keysDown.Clear();
		}
	}
}
