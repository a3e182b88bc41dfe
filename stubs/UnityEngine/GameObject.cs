// Plain stand-in for Unity's GameObject (UnityEngine): no renderer/physics; only what the game's scripts use.
using System;
using System.Collections.Generic;

namespace UnityEngine {
	public sealed class GameObject : Object {
		internal readonly List<Component> components = new List<Component>();
		internal bool prefab;
		bool active;

		public readonly Transform transform;
		public GameObject gameObject { get { return this; } }
		/// <summary>
		/// Any string can be assigned here, unlike Unity, whose tag setter throws for a tag the
		/// project does not define.
		/// </summary>
		public string tag = "Untagged";

		public GameObject() : this("New Game Object") { }

		public GameObject(string name) : this(name, null, true) { Engine.AddRoot(this); }

		internal GameObject(string name, Transform parent, bool active) {
			this.name = name;
			this.active = active;
			transform = new Transform();
			Attach(transform);
			if (parent != null) { transform.parentRef = parent; parent.children.Add(transform); prefab = parent.gameObject.prefab; }
		}

		internal void Attach(Component c) {
			c.gameObject = this;
			components.Add(c);
		}

		public bool activeSelf { get { return active; } }

		public bool activeInHierarchy {
			get { return active && (transform.parentRef == null || transform.parentRef.gameObject.activeInHierarchy); }
		}

		internal bool live { get { return !prefab && !destroyed && activeInHierarchy; } }

		public void SetActive(bool value) {
			if (active == value || destroyed) return;
			bool was = live;
			active = value;
			Lifecycle.Changed(this, was);
		}

		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

		public Component AddComponent(Type type) {
			var c = (Component)Activator.CreateInstance(type, true);
			Attach(c);
			if (live && c is MonoBehaviour mb) Lifecycle.Wake(new List<MonoBehaviour> { mb });
			return c;
		}

		public T GetComponent<T>() { return (T)(object)GetComponent(typeof(T)); }

		public Component GetComponent(Type type) {
			foreach (var c in components) if (type.IsInstanceOfType(c)) return c;
			return null;
		}

		public T[] GetComponents<T>() {
			var list = new List<T>();
			foreach (var c in components) if (c is T t) list.Add(t);
			return list.ToArray();
		}

		public Component GetComponentInChildren(Type type) {
			if (!activeInHierarchy) return null;
			var c = GetComponent(type);
			if (c != null) return c;
			foreach (var child in transform.children) {
				c = child.gameObject.GetComponentInChildren(type);
				if (c != null) return c;
			}
			return null;
		}

		public T[] GetComponentsInChildren<T>(bool includeInactive) {
			var list = new List<T>();
			Collect(list, includeInactive);
			return list.ToArray();
		}

		void Collect<T>(List<T> list, bool includeInactive) {
			if (!includeInactive && !activeInHierarchy) return;
			foreach (var c in components) if (c is T t) list.Add(t);
			foreach (var child in transform.children) child.gameObject.Collect(list, includeInactive);
		}
	}
}
