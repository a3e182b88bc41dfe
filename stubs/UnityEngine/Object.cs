// Plain stand-in for Unity's Object (UnityEngine): no renderer/physics; only what the game's scripts use.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Threading;

namespace UnityEngine {
	public class Object {
		static int lastId;
		readonly int id = Interlocked.Increment(ref lastId);
		internal bool destroyed;
		string ownName = "";

		public virtual string name { get { return ownName; } set { ownName = value; } }

		public int GetInstanceID() { return id; }

		public override string ToString() { return name + " (" + GetType().FullName + ")"; }
		public override bool Equals(object other) { return other is Object o ? ReferenceEquals(this, o) : other == null && destroyed; }
		public override int GetHashCode() { return id; }

		public static implicit operator bool(Object o) { return !ReferenceEquals(o, null) && !o.destroyed; }
		public static bool operator ==(Object a, Object b) {
			bool aNull = !a, bNull = !b;
			if (aNull || bNull) return aNull && bNull;
			return ReferenceEquals(a, b);
		}
		public static bool operator !=(Object a, Object b) { return !(a == b); }

		public static Object Instantiate(Object original) { return Cloner.Clone(original); }
		public static T Instantiate<T>(T original) where T : Object { return (T)Cloner.Clone(original); }

		// Destruction happens at the end of the frame, as in Unity (at once outside a frame).
		public static void Destroy(Object obj) {
			if (obj) Engine.QueueDestroy(obj);
		}

		/// <summary>
		/// Empty body: Unity keeps the target alive across scene loads, but this stub does nothing
		/// with it.
		/// </summary>
		public static void DontDestroyOnLoad(Object target) { }
	}

	// Instantiate: copies a GameObject tree with its components; references into the tree are re-pointed to the copies.
	static class Cloner {
		static readonly Dictionary<Type, FieldInfo[]> fieldCache = new Dictionary<Type, FieldInfo[]>();

		internal static Object Clone(Object original) {
			if (!original) throw new ArgumentException("The Object you want to instantiate is null.");
			GameObject root = original as GameObject ?? (original as Component)?.gameObject;
			// Only GameObjects and components can be copied here; Unity's Instantiate also copies
			// other objects, such as materials, which this stub rejects with an exception.
			if (root == null) throw new ArgumentException("Cannot instantiate " + original.GetType().Name);
			var map = new Dictionary<Object, Object>();
			GameObject copy = CopyTree(root, null, map);
			copy.name = root.name + "(Clone)";
			foreach (var pair in map)
				if (pair.Key is Component c && !(c is Transform)) CopyFields(c, (Component)pair.Value, map);
			Engine.AddRoot(copy);
			copy.transform.localPosition = root.transform.position;
			copy.transform.localRotation = root.transform.rotation;
			if (copy.activeSelf) Lifecycle.Activate(copy);
			return map[original];
		}

		static GameObject CopyTree(GameObject source, Transform parent, Dictionary<Object, Object> map) {
			var go = new GameObject(source.name, parent, source.activeSelf);
			go.tag = source.tag;
			map[source] = go;
			Transform st = source.transform, t = go.transform;
			map[st] = t;
			t.localPosition = st.localPosition; t.localRotation = st.localRotation; t.localScale = st.localScale;
			foreach (var c in source.components) {
				if (c is Transform) continue;
				var cc = (Component)Activator.CreateInstance(c.GetType(), true);
				go.Attach(cc);
				map[c] = cc;
			}
			foreach (var child in st.children) CopyTree(child.gameObject, t, map);
			return go;
		}

		static void CopyFields(Component from, Component to, Dictionary<Object, Object> map) {
			if (from is Behaviour b) ((Behaviour)to).enabledFlag = b.enabledFlag;
			foreach (var f in Fields(from.GetType())) {
				object v = f.GetValue(from);
				if (v == null || f.FieldType.IsValueType || v is string) { f.SetValue(to, v); continue; }
				if (v is Object o) { f.SetValue(to, map.TryGetValue(o, out var m) ? m : o); continue; }
				if (v is Array a) {
					var na = Array.CreateInstance(a.GetType().GetElementType(), a.Length);
					for (int i = 0; i < a.Length; i++) na.SetValue(Remap(a.GetValue(i), map), i);
					f.SetValue(to, na);
					continue;
				}
				Type vt = v.GetType();
				if (vt.IsGenericType && vt.GetGenericTypeDefinition() == typeof(List<>)) {
					var nl = (IList)Activator.CreateInstance(vt);
					foreach (object e in (IList)v) nl.Add(Remap(e, map));
					f.SetValue(to, nl);
					continue;
				}
				if (v is UnityEngine.Events.UnityEventBase ev) { f.SetValue(to, ev.CloneRemapped(map)); continue; }
				// Other references (dictionaries, delegates, plain objects) are not serialized by Unity:
				// the copy keeps what its own constructor gave it.
			}
		}

		internal static object Remap(object v, Dictionary<Object, Object> map) {
			return v is Object o && map.TryGetValue(o, out var m) ? m : v;
		}

		static FieldInfo[] Fields(Type type) {
			lock (fieldCache) {
				if (fieldCache.TryGetValue(type, out var fs)) return fs;
				var list = new List<FieldInfo>();
				// Every instance field that is not readonly is copied, private ones included,
				// while Unity's Instantiate copies only serialized fields (public or marked
				// SerializeField), so in Unity a plain private field keeps its initial value in
				// the copy.
				for (Type t = type; t != typeof(Component) && t != typeof(Behaviour) && t != typeof(MonoBehaviour); t = t.BaseType)
					foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
						if (!f.IsInitOnly) list.Add(f);
				return fieldCache[type] = list.ToArray();
			}
		}
	}
}
