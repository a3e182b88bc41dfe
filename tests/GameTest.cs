using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Starts the game the way example/ does, in a data folder of its own, with the engine and every
/// static of the game, the host and the stand-ins as a new process would have them.
/// </summary>
public abstract class GameTest : IDisposable
{
	protected readonly string dataDir = Path.Combine(Path.GetTempPath(), "gametest-" + Guid.NewGuid().ToString("N"));

	/// <summary>Every static as its type first set it.</summary>
	static readonly Dictionary<FieldInfo, object> initialStatics = new Dictionary<FieldInfo, object>();

	static GameTest()
	{
		foreach (var assembly in new[] { typeof(GameScene).Assembly, typeof(Initializer).Assembly, typeof(Engine).Assembly })
			foreach (var type in assembly.GetTypes())
				if (!type.ContainsGenericParameters && type.Namespace != "UnityEngine" && type.Namespace != "UnityEngine.UI")
				{
					RuntimeHelpers.RunClassConstructor(type.TypeHandle);
					foreach (var field in type.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
						if (!field.IsInitOnly && !field.IsLiteral)
							initialStatics[field] = copy(field.GetValue(null));
				}
	}

	/// <summary>A collection is copied, so that what one scene adds to it the next does not see.</summary>
	static object copy(object value)
	{
		if (value is Array array)
			return array.Clone();
		if (value is ICollection)
			return Activator.CreateInstance(value.GetType(), value);
		return value;
	}

	protected GameTest()
	{
		Start();
	}

	/// <summary>A new process on the same data folder: fresh statics and scene, saved state kept.</summary>
	protected void Start()
	{
		Engine.Reset();
		foreach (var pair in initialStatics)
			pair.Key.SetValue(null, copy(pair.Value));
		Engine.DataPath = dataDir;
		GameScene.Load();
		Host.Run("wait 5");
	}

	protected string Run(string command) => Host.Run(command);

	/// <summary>The text that show printed for path.</summary>
	protected static string value(string shown, string path)
	{
		return Regex.Match(shown, "^" + Regex.Escape(path) + " = (.*)$", RegexOptions.Multiline).Groups[1].Value;
	}

	/// <summary>Swipes the current level's shortest path, found by the game's own path finder, and waits until the win shows; returns the log.</summary>
	protected string solve()
	{
		string log = Run("wait 5");
		GenericLevel level = GenericLevel.getCurrentLevel();
		for (int moves = 0; moves < 20 && CenterDisplay.getCurrentNumber() != level.getFinalNumber(); moves++)
		{
			TouchDirection next = TouchDirection.None;
			AStarPathFinder.calculateDirection(CenterDisplay.getCurrentNumber(), level, direction => next = direction, 0);
			Assert.NotEqual(TouchDirection.None, next);
			log += Run("swipe " + next.ToString().ToLower());
		}
		return log + Run("wait 3");
	}

	/// <summary>
	/// Runs frames until today's daily levels are made: ParseConfigManager takes the server's answer on a
	/// thread-pool thread and makes them in a frame after it. Yesterday's, or none, until then.
	/// </summary>
	protected void waitForDailyLevels()
	{
		for (int i = 0; i < 15 && !((GenericLevel.getLevel("DAILY_2")?.getAdditionalMap()["date"] as string) ?? "").StartsWith(DateTime.Now.ToString("dd-")); i++)
			Run("wait 1");
	}

	/// <summary>The first run's level 0 from the main menu: the tutorial's four guided swipes, then won by x 2 and - 1.</summary>
	protected void winTheTutorialLevel()
	{
		foreach (string command in new[] { "tap PlayButton", "tap StandardPackButton", "tap Level0", "wait 3", "tap ReturnButton", "wait 2",
			"swipe up", "wait 1", "swipe down", "wait 1", "swipe right", "wait 1", "swipe left", "wait 2", "swipe right", "swipe up", "wait 3" })
			Run(command);
	}

	/// <summary>A new launch of a player who has seen the first level's guide: levels then play as any level does.</summary>
	protected void startPastTheTutorial()
	{
		DataManager.instance.saveData(DataKey.TUTORIAL_NOT_FIRST_TIME, true, true);
		Start();
	}

	public void Dispose()
	{
		Engine.Reset();
		try { Directory.Delete(dataDir, true); } catch (IOException) { }
	}
}
