// The host's part of Unity's editor: compact helpers that declare GameObjects, components and
// inspector wiring in code. No game logic lives here.
using System;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

public static class Kit
{
	const BindingFlags Fields = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;

	/// <summary>A GameObject under parent (null for a root) carrying the given components.</summary>
	public static GameObject Go(string name, GameObject parent, params Type[] components)
	{
		var go = new GameObject(name);
		if (parent != null)
			go.transform.SetParent(parent.transform, false);
		foreach (var type in components)
			go.AddComponent(type);
		return go;
	}

	/// <summary>The component of type T on go, added when missing.</summary>
	public static T C<T>(this GameObject go) where T : Component
	{
		return go.GetComponent<T>() ?? go.AddComponent<T>();
	}

	/// <summary>Finds a descendant by a '/'-separated path of names.</summary>
	public static GameObject At(this GameObject go, string path)
	{
		Transform t = go.transform;
		foreach (var part in path.Split('/'))
			t = t.FindChild(part);
		return t.gameObject;
	}

	/// <summary>Wires the Button on go to call the named method of the script on go (or on the given one).</summary>
	public static Button Click(this GameObject go, string method, Component script = null)
	{
		var button = go.C<Button>();
		script = script ?? FindWithMethod(go, method);
		var m = script.GetType().GetMethod(method, Fields, null, Type.EmptyTypes, null);
		// Bound to the script itself, not a closure, so that Instantiate re-points a prefab's listener to the copy.
		button.onClick.AddListener((UnityEngine.Events.UnityAction)Delegate.CreateDelegate(typeof(UnityEngine.Events.UnityAction), script, m));
		return button;
	}

	static Component FindWithMethod(GameObject go, string method)
	{
		foreach (var c in go.GetComponents<MonoBehaviour>())
			if (c.GetType().GetMethod(method, Fields, null, Type.EmptyTypes, null) != null)
				return c;
		throw new MissingMethodException(go.name, method);
	}

	// A Button on a GameObject named as its script (unless named), its onClick calling the script's method.
	public static T Button<T>(GameObject parent, string name = null, string method = "onClick") where T : MonoBehaviour
	{
		var go = Kit.Go(name ?? typeof(T).Name, parent, typeof(T));
		go.Click(method);
		return go.GetComponent<T>();
	}

	public static Text Label(GameObject parent, string name, string text = "")
	{
		var label = Kit.Go(name, parent).C<Text>();
		label.text = text;
		return label;
	}

	public static Image Pic(GameObject parent, string name)
	{
		return Kit.Go(name, parent).C<Image>();
	}
}
