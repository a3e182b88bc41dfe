using System;
using System.IO;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Starts the game the way example/ does, in a data folder of its own, with the engine and every
/// static of the game and its stand-ins fresh, as a new process would have them.
/// </summary>
public abstract class GameTest : IDisposable
{
	protected readonly string dataDir = Path.Combine(Path.GetTempPath(), "gametest-" + Guid.NewGuid().ToString("N"));

	protected GameTest()
	{
		Start();
	}

	/// <summary>A new process on the same data folder: fresh statics and scene, saved state kept.</summary>
	protected void Start()
	{
		Engine.Reset();
		foreach (var assembly in new[] { typeof(GameScene).Assembly, typeof(Initializer).Assembly, typeof(Engine).Assembly })
			foreach (var type in assembly.GetTypes())
				if (!type.ContainsGenericParameters && type.Namespace != "UnityEngine" && type.Namespace != "UnityEngine.UI")
					resetStatics(type);
		Engine.DataPath = dataDir;
		GameScene.Load();
		Engine.Run(3);
	}

	static void resetStatics(Type type)
	{
		foreach (var field in type.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
			if (!field.IsInitOnly && !field.IsLiteral)
				field.SetValue(null, field.FieldType.IsValueType ? Activator.CreateInstance(field.FieldType) : null);
		type.TypeInitializer?.Invoke(null, null);
	}

	protected string Run(string command) => Host.Run(command);

	public void Dispose()
	{
		Engine.Reset();
		try { Directory.Delete(dataDir, true); } catch (IOException) { }
	}
}
