/*
 * Checks single game rules by building the game's own classes directly, without the command-driven
 * session the other test classes use. It covers level task arithmetic and labels, how touch phases
 * become tap and swipe events, a stat reaching its terminal value, and when a batch of transitions
 * counts as finished. The touch and transition tests share the static Engine and Input state. Each
 * of them resets the engine before and after, and the touch test unsubscribes its static event
 * handlers in finally so that later tests meet no leftover listeners.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

/// <summary>The rules that the jobs rest on, through the game's own classes.</summary>
public class RulesTests
{
	[Fact]
	public void levelTasksApplyTheirOperationAndLabelItWithANegativeOperand()
	{
		// Worked values: 7 - (-3) = 10, 7 × (-3) = -21 and 12 ÷ (-3) = -4, so the operation keeps
		// the operand's sign.
		Assert.Equal(10, new LevelTaskData(OperationType.SUBTRACT, -3).getTask()(7));
		Assert.Equal(-21, new LevelTaskData(OperationType.MULTIPLY, -3).getTask()(7));
		Assert.Equal(-4, new LevelTaskData(OperationType.DIVIDE, -3).getTask()(12));
		// The label wraps a negative operand in parentheses, with a space between every token.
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
			// With no moves this is Began and then Ended at the start point, which must report a
			// tap with no direction.
			touch(new Vector2(500, 900));
			// Screen y grows upward, so a 400-pixel rise in y is a swipe up and the same fall is a
			// swipe down.
			touch(new Vector2(500, 900), new Vector2(500, 1300));
			touch(new Vector2(500, 900), new Vector2(500, 500));
			touch(new Vector2(500, 900), new Vector2(100, 900));
			touch(new Vector2(500, 900), new Vector2(900, 900));
			// Going right and then up in one gesture changes direction mid-swipe; after the first
			// five events the test expects at least one cancel and nothing else.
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

	[Fact]
	public void aStatClampedOntoItsTerminalValueReportsIt()
	{
		// One decrement must land the value on 0 and report TerminalValue on that same step.
		var time = new PlayerStat(PlayerStatKey.PLAYER_TIME, 2, 1, 0);
		Assert.Equal(PlayerStat.PlayerStatState.TerminalValue, time.decrementValueStep(false));
		Assert.Equal(0, time.getValue());
	}

	[Fact]
	public void aTransitionBatchEndsWhenAnotherTakesItsObjectAndWithTargetsItCannotReadOrReach()
	{
		Engine.Reset();
		var helper = new GameObject("Helper").AddComponent<TransitionHelper>();
		var shown = new GameObject("Shown").AddComponent<UnityEngine.UI.Text>();
		var batches = new List<string>();
		try
		{
			// This batch starts first, and one engine step later the next SCALE batch takes the
			// same transform; the expected order shows that the first batch ends once its object
			// is taken.
			run(helper, batches, "stopped", new TransitionData(Vector3.zero, shown.transform, 1, TransitionTurnBackType.NONE, "a", TransitionType.SCALE, 1));
			Engine.Step();
			run(helper, batches, "scale", new TransitionData(Vector3.one * 2, shown.transform, 1, TransitionTurnBackType.NONE, "b", TransitionType.SCALE));
			run(helper, batches, "rotation", new TransitionData(new Vector3(0, 0, -90), shown.transform, 2, TransitionTurnBackType.NONE, "c", TransitionType.ROTATION));
			Engine.Run(3);
			Assert.Equal(new[] { "stopped", "scale", "rotation" }, batches.ToArray());

			// For text targets, a number counts the text up to 5. Strings that cannot be read as
			// numbers ("level", "at") still end their batch and leave the text equal to the
			// target.
			shown.text = "none";
			run(helper, batches, "count 5", new TransitionData(5, shown, 3, TransitionTurnBackType.NONE, "d"));
			Engine.Run(3);
			Assert.Equal("5", shown.text);
			foreach (string target in new[] { "level", "at" })
			{
				shown.text = "tiny";
				run(helper, batches, "read " + target, new TransitionData(target, shown, 4, TransitionTurnBackType.NONE, "e"));
				Engine.Run(3);
				Assert.Equal(target, shown.text);
			}
			Assert.Equal(new[] { "stopped", "scale", "rotation", "count 5", "read level", "read at" }, batches.ToArray());
		}
		finally
		{
			Engine.Reset();
		}
	}

	static void run(TransitionHelper helper, List<string> batches, string name, TransitionData datum)
	{
		// Names reach batches in the order the batches finish, not the order they started.
		helper.StartCoroutine(batch(helper, batches, name, datum));
	}

	static System.Collections.IEnumerator batch(TransitionHelper helper, List<string> batches, string name, TransitionData datum)
	{
		// Yielding on the nested coroutine waits for doAnimations to end, so the name is added
		// only after its whole batch.
		yield return helper.StartCoroutine(helper.doAnimations(new List<TransitionData> { datum }));
		batches.Add(name);
	}

	static void touch(Vector2 start, params Vector2[] moves)
	{
		// Each phase is set and then stepped on its own, so the interpreter sees Began, each Moved
		// and Ended in separate frames.
		Input.SetTouches(new Touch { position = start, phase = TouchPhase.Began });
		Engine.Step();
		foreach (var at in moves)
		{
			Input.SetTouches(new Touch { position = at, phase = TouchPhase.Moved });
			Engine.Step();
		}
		// The touch ends where the last move left off, or at the start when there are no moves,
		// which makes a tap.
		Input.SetTouches(new Touch { position = moves.Length > 0 ? moves[moves.Length - 1] : start, phase = TouchPhase.Ended });
		Engine.Step();
	}
}
