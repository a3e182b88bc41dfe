// Stands in for Reporter, the on-screen log viewer (Unity Logs Viewer asset).
// A plain stand-in: while enabled it takes every Debug entry and keeps it; OnGUIDraw, which
// ReporterGUI calls each frame, writes the entries not yet shown to the console as Debug would
// without it: a plain log as its message, others as "[Type] message" (an exception with its stack
// trace).
using System;
using System.Collections.Generic;
using UnityEngine;

public class Reporter : MonoBehaviour
{
	private struct Entry
	{
		public string message;
		public string stackTrace;
		public LogType type;
	}

	private readonly List<Entry> entries = new List<Entry>();
	private int shown;

	void OnEnable()
	{
		Debug.onLog = handleLog;
	}

	void OnDisable()
	{
		if (Debug.onLog == (Action<string, string, LogType>)handleLog)
		{
			Debug.onLog = null;
		}
	}

	private void handleLog(string message, string stackTrace, LogType type)
	{
		lock (entries)
		{
			entries.Add(new Entry { message = message, stackTrace = stackTrace, type = type });
		}
	}

	public void OnGUIDraw()
	{
		lock (entries)
		{
			for (; shown < entries.Count; shown++)
			{
				Entry entry = entries[shown];
				Console.Out.WriteLine(entry.type == LogType.Log ? entry.message : "[" + entry.type + "] " + entry.message);
				if (entry.type == LogType.Exception && !string.IsNullOrEmpty(entry.stackTrace))
				{
					Console.Out.WriteLine(entry.stackTrace);
				}
			}
		}
	}
}
