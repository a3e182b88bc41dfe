// Plain stand-in for Unity's Debug (UnityEngine): no renderer/physics; entries go to Debug.onLog (the log viewer) or the console.
using System;

namespace UnityEngine {
	public enum LogType { Error, Assert, Warning, Log, Exception }

	public static class Debug {
		// Host hook: (message, stack trace, type). When null, entries are written to the console.
		public static Action<string, string, LogType> onLog;

		public static void Log(object message) { Write(message, LogType.Log); }
		public static void LogWarning(object message) { Write(message, LogType.Warning); }
		public static void LogError(object message) { Write(message, LogType.Error); }
		public static void LogError(object message, Object context) { Write(message, LogType.Error); }

		public static void LogException(Exception exception) {
			Emit(exception.GetType().Name + ": " + exception.Message, exception.StackTrace ?? "", LogType.Exception);
		}

		static void Write(object message, LogType type) {
			Emit(message == null ? "Null" : message.ToString(), new System.Diagnostics.StackTrace(2, false).ToString(), type);
		}

		static void Emit(string message, string stackTrace, LogType type) {
			var hook = onLog;
			if (hook != null) hook(message, stackTrace, type);
			else Console.WriteLine(type == LogType.Log ? message : "[" + type + "] " + message);
		}
	}
}
