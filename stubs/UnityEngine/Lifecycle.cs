// Plain stand-in for Unity's script lifecycle (UnityEngine): no renderer/physics; only what the game's scripts use.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine {
	// Calls the message methods (Awake, OnEnable, Start, Update, ...) of MonoBehaviours, private ones too.
	static class Lifecycle {
		static readonly Dictionary<(Type, string, int), MethodInfo> methods = new Dictionary<(Type, string, int), MethodInfo>();

		static MethodInfo Find(Type type, string name, int arity) {
			lock (methods) {
				if (methods.TryGetValue((type, name, arity), out var m)) return m;
				for (Type t = type; m == null && t != typeof(MonoBehaviour) && t != null; t = t.BaseType)
					foreach (var c in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
						if (c.Name == name && !c.IsGenericMethod && c.GetParameters().Length == arity) { m = c; break; }
				return methods[(type, name, arity)] = m;
			}
		}

		internal static bool Has(MonoBehaviour b, string name) { return Find(b.GetType(), name, 0) != null; }

		internal static void Call(MonoBehaviour b, string name, object arg = null) {
			var m = Find(b.GetType(), name, arg == null ? 0 : 1);
			if (m == null) return;
			object result;
			try {
				result = m.Invoke(b, arg == null ? null : new[] { arg });
			} catch (TargetInvocationException e) {
				Debug.LogException(e.InnerException ?? e);
				return;
			}
			// Any message that returns an IEnumerator, Awake and Update included, runs as a
			// coroutine here, while Unity does this only for Start and a few other messages.
			if (result is IEnumerator routine) Coroutines.Start(b, routine, null);
		}

		internal static bool Eligible(MonoBehaviour b) { return !b.destroyed && b.enabledFlag && b.awoken && b.gameObject.live; }

		// A GameObject's activeSelf, parent or prefab state changed: fire activation or deactivation for its subtree.
		internal static void Changed(GameObject go, bool was) {
			bool now = go.live;
			if (!was && now) Activate(go);
			else if (was && !now) Deactivate(go);
		}

		internal static void Activate(GameObject go) {
			if (!go.live) return;
			var list = new List<MonoBehaviour>();
			Collect(go, list);
			Wake(list);
		}

		static void Collect(GameObject go, List<MonoBehaviour> list) {
			foreach (var c in go.components) if (c is MonoBehaviour mb) list.Add(mb);
			foreach (var child in go.transform.children) if (child.gameObject.activeSelf) Collect(child.gameObject, list);
		}

		// Awake and OnEnable, one behaviour after the other, in script execution order (then hierarchy order).
		internal static void Wake(List<MonoBehaviour> list) {
			foreach (var b in Engine.Ordered(list)) {
				if (b.destroyed || !b.gameObject.live) continue;
				if (!b.awoken) {
					b.awoken = true;
					Call(b, "Awake");
				}
				if (b.enabledFlag && !b.onEnabled && !b.destroyed && b.gameObject.live) {
					b.onEnabled = true;
					Call(b, "OnEnable");
				}
			}
		}

		// The subtree stopped being active: its coroutines end and enabled behaviours get OnDisable.
		internal static void Deactivate(GameObject go) {
			var list = new List<MonoBehaviour>();
			Collect(go, list);
			foreach (var b in list) {
				Coroutines.Stop(b, c => true);
				if (b.onEnabled) {
					b.onEnabled = false;
					Call(b, "OnDisable");
				}
			}
		}

		internal static void EnabledChanged(MonoBehaviour b) {
			if (b.destroyed || !b.gameObject.live) return;
			if (b.enabledFlag && b.awoken && !b.onEnabled) {
				b.onEnabled = true;
				Call(b, "OnEnable");
			} else if (!b.enabledFlag && b.onEnabled) {
				b.onEnabled = false;
				Call(b, "OnDisable");
			}
		}

		internal static void DestroyNow(Object o) {
			if (!o) return;
			if (o is GameObject go) {
				if (go.live) Deactivate(go);
				var all = new List<GameObject>();
				Subtree(go, all);
				foreach (var g in all)
					foreach (var c in g.components)
						if (c is MonoBehaviour mb && mb.awoken && !mb.destroyed) Call(mb, "OnDestroy");
				foreach (var g in all) {
					g.destroyed = true;
					foreach (var c in g.components) c.destroyed = true;
				}
				var t = go.transform;
				if (t.parentRef == null) Engine.RemoveRoot(go); else t.parentRef.children.Remove(t);
			} else if (o is Transform tr) {
				// Destroying a Transform destroys its whole GameObject in this stub, while Unity
				// refuses it and logs an error.
				DestroyNow(tr.gameObject);
			} else if (o is Component c) {
				if (c is MonoBehaviour mb) {
					Coroutines.Stop(mb, x => true);
					if (mb.onEnabled) { mb.onEnabled = false; Call(mb, "OnDisable"); }
					if (mb.awoken) Call(mb, "OnDestroy");
				}
				c.gameObject.components.Remove(c);
				c.destroyed = true;
			} else {
				o.destroyed = true;
			}
		}

		static void Subtree(GameObject go, List<GameObject> list) {
			list.Add(go);
			foreach (var child in go.transform.children) Subtree(child.gameObject, list);
		}

		// Every behaviour of the scene, depth first from each root object.
		internal static List<MonoBehaviour> SceneBehaviours() {
			var list = new List<MonoBehaviour>();
			foreach (var root in Engine.roots.ToArray()) if (root.activeSelf) Collect(root, list);
			return list;
		}
	}
}
