// Plain stand-in for Unity's coroutines (UnityEngine): no renderer/physics; only what the game's scripts use.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine {
	public class YieldInstruction { }

	public sealed class WaitForSeconds : YieldInstruction {
		internal readonly float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public sealed class WaitForEndOfFrame : YieldInstruction { }

	public sealed class Coroutine : YieldInstruction {
		internal MonoBehaviour owner;
		internal IEnumerator routine;
		internal string methodName;
		internal bool done, endOfFrame;
		internal int afterFrame;
		internal double resumeAt;
		internal Coroutine waitFor;
	}

	static class Coroutines {
		static readonly List<Coroutine> running = new List<Coroutine>();

		internal static Coroutine Start(MonoBehaviour owner, IEnumerator routine, string methodName) {
			if (routine == null) return null;
			if (!owner || !owner.gameObject.live) {
				Debug.LogError("Coroutine couldn't be started because the game object is inactive!");
				return null;
			}
			var c = new Coroutine { owner = owner, routine = routine, methodName = methodName };
			owner.coroutines.Add(c);
			running.Add(c);
			Advance(c);
			return c;
		}

		static void Advance(Coroutine c) {
			bool more;
			try {
				more = c.routine.MoveNext();
			} catch (Exception e) {
				Debug.LogException(e);
				more = false;
			}
			if (c.done) return;
			if (!more) {
				End(c);
				foreach (var o in running.ToArray()) if (o.waitFor == c && !o.done) Advance(o);
				return;
			}
			object y = c.routine.Current;
			c.afterFrame = Engine.frame;
			c.endOfFrame = y is WaitForEndOfFrame;
			c.waitFor = y as Coroutine;
			c.resumeAt = y is WaitForSeconds w ? Engine.time + w.seconds : 0;
		}

		static void End(Coroutine c) {
			c.done = true;
			c.owner.coroutines.Remove(c);
			running.Remove(c);
		}

		internal static void Stop(MonoBehaviour owner, Predicate<Coroutine> match) {
			foreach (var c in owner.coroutines.ToArray()) if (match(c)) End(c);
		}

		// After Update: coroutines waiting for a frame, for time or for another coroutine.
		internal static void ResumeFrame() { Resume(false); }

		internal static void ResumeEndOfFrame() { Resume(true); }

		static void Resume(bool endOfFrame) {
			foreach (var c in running.ToArray()) {
				if (c.done || c.endOfFrame != endOfFrame) continue;
				if (!endOfFrame) {
					if (c.waitFor != null ? !c.waitFor.done : c.afterFrame >= Engine.frame) continue;
					// Waits are measured on Engine.time, which advances a fixed 1/60 s per Step,
					// unlike Unity's scaled frame time. So WaitForSeconds(0.5f) yielded at frame f
					// resumes at exactly frame f + 30; the 1e-6 allowance absorbs rounding in the
					// summed frame times.
					if (Engine.time + 1e-6 < c.resumeAt) continue;
				}
				Advance(c);
			}
		}

		internal static void Clear() {
			foreach (var c in running) c.done = true;
			running.Clear();
		}
	}
}
