// The host's part of the device: runs one command of DESIGN.md's list on the loaded scene (input,
// frames, network, notifications, focus) and returns what it prints, the game's log included.
// No game logic lives here.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

public static class Host
{
	/// <summary>Runs one command line and returns its output: what it prints and the log written meanwhile.</summary>
	public static string Run(string command)
	{
		var output = new StringWriter();
		TextWriter console = Console.Out;
		Console.SetOut(output);
		try
		{
			Execute(command.Split(new[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries));
		}
		finally
		{
			Console.SetOut(console);
		}
		return output.ToString();
	}

	// Each command but show and quit is followed by one second of frames (wait: by its seconds).
	static void Execute(string[] words)
	{
		if (words.Length == 0)
			return;
		float seconds = 1;
		switch (words[0] + " " + words.Length)
		{
			case "show 1":
				Show();
				return;
			case "quit 1":
				return;
			case "tap 2":
				Tap(words[1]);
				break;
			case "swipe 2":
				if (!directions.ContainsKey(words[1]))
					goto default;
				Swipe(directions[words[1]]);
				break;
			case "drag 3":
				if (!directions.ContainsKey(words[2]))
					goto default;
				Drag(words[1], directions[words[2]]);
				break;
			case "back 1":
				Input.PressKey(KeyCode.Escape);
				break;
			case "wait 2":
				if (!float.TryParse(words[1], NumberStyles.Float, CultureInfo.InvariantCulture, out seconds))
					goto default;
				break;
			case "net 2":
				Application.internetReachability = words[1] == "off" ? NetworkReachability.NotReachable : NetworkReachability.ReachableViaLocalAreaNetwork;
				break;
			case "notify 1":
				Safely(() => OneSignal.OpenNotification("Today's puzzle is waiting"));
				break;
			case "pause 1":
				Engine.SendApplicationFocus(false);
				Engine.SendApplicationPause(true);
				break;
			case "resume 1":
				Engine.SendApplicationPause(false);
				Engine.SendApplicationFocus(true);
				break;
			default:
				Console.WriteLine("commands: show, tap NAME, swipe up|down|left|right, drag NAME left|right, back, wait S, net on|off, notify, pause, resume, quit");
				return;
		}
		Engine.Run(seconds);
	}

	// --- what is visible ---
	//
	// Visible: a GameObject active in the hierarchy and not scaled to nothing that lies under an open
	// popup (top first), under the root object of the current screen (for a level pack, the root of its
	// current page), or elsewhere on the UI canvas (the HUD: the player's rank, the toast). A Text counts
	// when enabled and not empty. A popup shown over its dimming background takes the taps: the popups
	// below it and the screen get none.

	struct Layer
	{
		public GameObject root;
		public string path;
		public bool blocks;
	}

	static IEnumerable<Layer> Layers()
	{
		var canvas = Root(GameScene.UICanvas);
		if (PopUpRenderer.instance != null)
			foreach (var popUp in PopUpRenderer.instance.popUps)
			{
				var backgrounds = popUp.transform.parent.parent.GetComponentsInChildren<Image>(true);
				yield return new Layer { root = popUp, path = popUp.name, blocks = backgrounds.Length > 0 && backgrounds[0].enabled };
			}
		if (canvas != null)
			foreach (var hud in Children(canvas))
				if (hud.GetComponent<PopUpHolder>() == null)
					yield return new Layer { root = hud, path = canvas.name + "/" + hud.name };
		var screen = Root(GameScene.RootName(MainCamera.getScreen()));
		if (screen != null)
			yield return new Layer { root = screen, path = screen.name };
	}

	static GameObject Root(string name)
	{
		return Engine.RootObjects.FirstOrDefault(root => root.name == name);
	}

	static IEnumerable<GameObject> Children(GameObject go)
	{
		for (int i = 0; i < go.transform.childCount; i++)
			yield return go.transform.GetChild(i).gameObject;
	}

	// The visible objects of a layer with their paths, depth first.
	static IEnumerable<KeyValuePair<string, GameObject>> Visible(GameObject go, string path)
	{
		if (!go.activeInHierarchy || go.transform.localScale.x == 0 || go.transform.localScale.y == 0)
			yield break;
		yield return new KeyValuePair<string, GameObject>(path, go);
		foreach (var child in Children(go))
			foreach (var found in Visible(child, path + "/" + child.name))
				yield return found;
	}

	static void Show()
	{
		Console.WriteLine("screen: " + MainCamera.getScreen());
		Console.WriteLine("popups: " + string.Join(", ", PopUpRenderer.instance.popUps.Select(popUp => popUp.name)));
		foreach (var layer in Layers())
			foreach (var item in Visible(layer.root, layer.path))
			{
				var text = item.Value.GetComponent<Text>();
				if (text != null && text.enabled && !string.IsNullOrEmpty(text.text))
					Console.WriteLine(item.Key + " = " + text.text);
				var button = item.Value.GetComponent<Button>();
				if (button != null)
					Console.WriteLine("[" + item.Key + "]" + (button.interactable ? "" : " (off)"));
				// A picture (an Image on an object with no Text, Button or children) by its colour, one that a script
				// of its own moves (a hand) also by the way it points; particles by their count under their emitter.
				var image = item.Value.GetComponent<Image>();
				if (image != null && text == null && button == null && item.Value.transform.childCount == 0 && item.Value.GetComponent<Particle>() == null)
					Console.WriteLine(item.Key + " = " + (!image.enabled ? "hidden" : Colour(image.color)
						+ (item.Value.GetComponents<MonoBehaviour>().Length > 1 ? " " + Pointing(item.Value.transform) : "")));
				int particles = Children(item.Value).Count(child => child.activeSelf && child.GetComponent<Particle>() != null);
				if (particles > 0)
					Console.WriteLine(item.Key + " = " + particles + " particles");
			}
	}

	// The nearest of the named colours.
	static string Colour(Color c)
	{
		return typeof(Color).GetProperties(BindingFlags.Public | BindingFlags.Static).OrderBy(p =>
		{
			var named = (Color)p.GetValue(null);
			return Mathf.Abs(named.r - c.r) + Mathf.Abs(named.g - c.g) + Mathf.Abs(named.b - c.b) + Mathf.Abs(named.a - c.a);
		}).First().Name;
	}

	// The swipe direction nearest to where the object's x axis points.
	static string Pointing(Transform t)
	{
		Vector3 x = t.rotation * new Vector3(1, 0, 0);
		return directions.OrderByDescending(d => d.Value.x * x.x + d.Value.y * x.y).First().Key;
	}

	// The first visible object named so (or whose path ends so) that takes taps and carries a T.
	static T Find<T>(string name) where T : Component
	{
		foreach (var layer in Layers())
		{
			foreach (var item in Visible(layer.root, layer.path))
				if ((item.Value.name == name || item.Key.EndsWith("/" + name)) && item.Value.GetComponent<T>() != null)
					return item.Value.GetComponent<T>();
			if (layer.blocks)
				break;
		}
		return null;
	}

	static void Tap(string name)
	{
		var button = Find<Button>(name);
		if (button == null)
			Console.WriteLine("tap: no visible button " + name);
		else if (!button.interactable)
			Console.WriteLine("tap: " + name + " is off");
		else
			Safely(button.onClick.Invoke);
	}

	// As Unity's event system does, an exception in a handler is logged and the game goes on.
	static void Safely(Action handler)
	{
		try
		{
			handler();
		}
		catch (Exception e)
		{
			Debug.LogException(e is TargetInvocationException && e.InnerException != null ? e.InnerException : e);
		}
	}

	// --- touches ---

	static readonly Dictionary<string, Vector2> directions = new Dictionary<string, Vector2>
	{
		{ "up", new Vector2(0, 1) }, { "down", new Vector2(0, -1) }, { "left", new Vector2(-1, 0) }, { "right", new Vector2(1, 0) },
	};

	// One finger across the middle of the screen, 300 pixels over five frames: Began, Moved three times, Ended.
	static void Swipe(Vector2 direction)
	{
		var start = new Vector2(UnityEngine.Screen.width / 2f, UnityEngine.Screen.height / 2f);
		Touch(TouchPhase.Began, start);
		for (int step = 1; step <= 3; step++)
			Touch(TouchPhase.Moved, start + direction * (100f * step));
		Touch(TouchPhase.Ended, start + direction * 300f);
	}

	static void Touch(TouchPhase phase, Vector2 position)
	{
		Input.SetTouches(new Touch { fingerId = 0, phase = phase, position = position });
		Engine.Step();
	}

	// The pointer's begin-drag event on the object (NumberButton.handleBeginDrag), then the swipe.
	static void Drag(string name, Vector2 direction)
	{
		var target = Find<MonoBehaviour>(name);
		MethodInfo handler = null;
		if (target != null)
			foreach (var script in target.GetComponents<MonoBehaviour>())
				if ((handler = script.GetType().GetMethod("handleBeginDrag", Type.EmptyTypes)) != null)
				{
					Safely(() => handler.Invoke(script, null));
					break;
				}
		if (handler == null)
			Console.WriteLine("drag: no visible object " + name + " to drag");
		Swipe(direction);
	}
}
