using System.Collections.Generic;
using UnityEngine;
using Xunit;

/// <summary>The rules that the jobs rest on, through the game's own classes.</summary>
public class RulesTests
{
	[Fact]
	public void levelTasksApplyTheirOperationAndLabelItWithANegativeOperand()
	{
		Assert.Equal(10, new LevelTaskData(OperationType.SUBTRACT, -3).getTask()(7));
		Assert.Equal(-21, new LevelTaskData(OperationType.MULTIPLY, -3).getTask()(7));
		Assert.Equal(-4, new LevelTaskData(OperationType.DIVIDE, -3).getTask()(12));
		Assert.Equal("- ( - 3 )", new LevelTaskData(OperationType.SUBTRACT, -3).getLabel());
	}

	[Fact]
	public void touchesBecomeTapsSwipesAndCancelledSwipes()
	{
		Engine.Reset();
		new GameObject("Touch").AddComponent<TouchDataInterpreter>();
		var seen = new List<string>();
		TouchDataInterpreter.TouchEvent complete = t => seen.Add(t.getTouchType() + " " + t.getTouchDirection());
		TouchDataInterpreter.TouchEvent cancelled = t => seen.Add("cancelled");
		TouchDataInterpreter.OnTouchComplete += complete;
		TouchDataInterpreter.OnTouchCancelled += cancelled;
		try
		{
			touch(new Vector2(500, 900));
			touch(new Vector2(500, 900), new Vector2(500, 1300));
			touch(new Vector2(500, 900), new Vector2(500, 500));
			touch(new Vector2(500, 900), new Vector2(100, 900));
			touch(new Vector2(500, 900), new Vector2(900, 900));
			touch(new Vector2(500, 900), new Vector2(900, 900), new Vector2(900, 1600));
			Assert.Equal(new[] { "Tap None", "Swipe Up", "Swipe Down", "Swipe Left", "Swipe Right" }, seen.GetRange(0, 5));
			Assert.True(seen.Count > 5);
			Assert.All(seen.GetRange(5, seen.Count - 5), s => Assert.Equal("cancelled", s));
		}
		finally
		{
			TouchDataInterpreter.OnTouchComplete -= complete;
			TouchDataInterpreter.OnTouchCancelled -= cancelled;
			Engine.Reset();
		}
	}

	static void touch(Vector2 start, params Vector2[] moves)
	{
		Input.SetTouches(new Touch { position = start, phase = TouchPhase.Began });
		Engine.Step();
		foreach (var at in moves)
		{
			Input.SetTouches(new Touch { position = at, phase = TouchPhase.Moved });
			Engine.Step();
		}
		Input.SetTouches(new Touch { position = moves.Length > 0 ? moves[moves.Length - 1] : start, phase = TouchPhase.Ended });
		Engine.Step();
	}
}
