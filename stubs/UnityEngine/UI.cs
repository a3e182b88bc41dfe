// Plain stand-in for Unity's UI components (UnityEngine.UI): data holders only, nothing is drawn.
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine.Events;

namespace UnityEngine.UI {
	public class Graphic : MonoBehaviour {
		public Color color = Color.white;
		public Material material;
		/// <summary>
		/// Returns the plain Transform, whereas in Unity this is a RectTransform with anchors and
		/// size, none of which exist here.
		/// </summary>
		public Transform rectTransform { get { return transform; } }
	}

	public class MaskableGraphic : Graphic { }

	public class Text : MaskableGraphic {
		public string text = "";
		public Font font;
		public int fontSize = 14;
		public FontStyle fontStyle;
	}

	public class Image : MaskableGraphic {
		public Sprite sprite;
		public float fillAmount = 1;
	}

	public struct ColorBlock {
		public Color normalColor { get; set; }
	}

	public class Selectable : MonoBehaviour {
		public bool interactable = true;
		public ColorBlock colors = new ColorBlock { normalColor = Color.white };
	}

	public class Button : Selectable {
		public class ButtonClickedEvent : UnityEvent { }
		public ButtonClickedEvent onClick = new ButtonClickedEvent();
	}
}

namespace UnityEngine.Events {
	public delegate void UnityAction();

	public abstract class UnityEventBase {
		internal abstract UnityEventBase CloneRemapped(Dictionary<Object, Object> map);
	}

	// Listeners present on a prefab are copied to its instances, re-pointed to the copied components (like inspector wiring).
	public class UnityEvent : UnityEventBase {
		readonly List<UnityAction> listeners = new List<UnityAction>();

		public void AddListener(UnityAction call) { listeners.Add(call); }

		public void Invoke() {
			foreach (var l in listeners.ToArray()) l();
		}

		internal override UnityEventBase CloneRemapped(Dictionary<Object, Object> map) {
			var copy = (UnityEvent)Activator.CreateInstance(GetType(), true);
			// Listeners added at run time with AddListener are copied too, while Unity's
			// Instantiate copies only persistent listeners saved on the event, so in Unity the
			// copy starts without them.
			foreach (var l in listeners) copy.listeners.Add(Remap(l, map));
			return copy;
		}

		// Bound to a component of the tree, or a lambda capturing some: bound to the copies instead.
		static UnityAction Remap(UnityAction l, Dictionary<Object, Object> map) {
			object target = l.Target;
			if (target is Object o) return map.TryGetValue(o, out var m) ? (UnityAction)Delegate.CreateDelegate(typeof(UnityAction), m, l.Method) : l;
			if (target == null) return l;
			object closure = memberwiseClone.Invoke(target, null);
			bool changed = false;
			foreach (var f in target.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
				if (f.GetValue(target) is Object v && map.TryGetValue(v, out var mv)) { f.SetValue(closure, mv); changed = true; }
			return changed ? (UnityAction)Delegate.CreateDelegate(typeof(UnityAction), closure, l.Method) : l;
		}

		static readonly MethodInfo memberwiseClone = typeof(object).GetMethod("MemberwiseClone", BindingFlags.Instance | BindingFlags.NonPublic);
	}
}
