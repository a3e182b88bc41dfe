using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;

public static class Helpers {

	private static readonly DateTime epoch = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);

	#region operations
	public static long add(long number, long operand) {
		return number + operand;
	}

	public static long subtract(long number, long operand) {
		return number - operand;
	}

	public static long multiply(long number, long operand) {
		return number * operand;
	}

	/// <summary>
	/// Only exact divisions are moves: a remainder or a zero divisor throws UnityException.
	/// </summary>
	public static long divide(long number, long operand) {
		if (operand == 0 || number % operand != 0) {
			throw new UnityException(number + " is not divisible by " + operand);
		}
		return number / operand;
	}

	public static bool checkDivisibilityCondition(int number, ConditionCheckType checkType, int divisor) {
		bool divisible = number % divisor == 0;
		return checkType == ConditionCheckType.EQUALS ? divisible : !divisible;
	}
	#endregion

	#region touch
	/// <summary>
	/// The dominant axis of the drag; screen y grows upwards. No movement is None.
	/// </summary>
	public static TouchDirection getDirection(Vector2 from, Vector2 to) {
		float dx = to.x - from.x;
		float dy = to.y - from.y;
		if (dx == 0 && dy == 0) {
			return TouchDirection.None;
		}
		if (Mathf.Abs(dx) > Mathf.Abs(dy)) {
			return dx > 0 ? TouchDirection.Right : TouchDirection.Left;
		}
		return dy > 0 ? TouchDirection.Up : TouchDirection.Down;
	}

	public static Vector2 getVelocity(Vector2 from, Vector2 to, double seconds) {
		return (to - from) / (float)seconds;
	}

	public static float getDistanceMagnitude(Vector2 a, Vector2 b) {
		return (a - b).magnitude;
	}

	public static double getCurrentEpochTime() {
		return (DateTime.UtcNow - epoch).TotalSeconds;
	}
	#endregion

	#region geometry
	/// <summary>
	/// Degrees of the line from one point to the other, counter-clockwise from the x axis.
	/// </summary>
	public static float getAngle(Vector3 from, Vector3 to) {
		return Mathf.Atan2(to.y - from.y, to.x - from.x) * Mathf.Rad2Deg;
	}

	public static Vector3 addVectors(Vector3 a, Vector3 b) {
		return a + b;
	}

	public static bool areApproximatelyEqual(Vector3 a, Vector3 b, float tolerance) {
		return areApproximatelyEqual(a.x, b.x, tolerance)
			&& areApproximatelyEqual(a.y, b.y, tolerance)
			&& areApproximatelyEqual(a.z, b.z, tolerance);
	}

	public static bool areApproximatelyEqual(Color a, Color b, float tolerance) {
		return areApproximatelyEqual(a.r, b.r, tolerance)
			&& areApproximatelyEqual(a.g, b.g, tolerance)
			&& areApproximatelyEqual(a.b, b.b, tolerance)
			&& areApproximatelyEqual(a.a, b.a, tolerance);
	}

	public static bool areApproximatelyEqual(long a, long b, float tolerance) {
		return Math.Abs(a - b) <= tolerance;
	}

	public static bool areApproximatelyEqual(float a, float b, float tolerance) {
		return Mathf.Abs(a - b) <= tolerance;
	}
	#endregion

	#region scene
	/// <summary>
	/// The root and its children with the tag, depth first.
	/// </summary>
	public static List<GameObject> getGameObjectsWithTag(GameObject root, string tag, bool includeInactive = true) {
		List<GameObject> tagged = new List<GameObject>();
		foreach (Transform child in root.GetComponentsInChildren<Transform>(includeInactive)) {
			if (child.gameObject.tag == tag) {
				tagged.Add(child.gameObject);
			}
		}
		return tagged;
	}
	#endregion

	#region texts
	/// <summary>
	/// A display text to its language-file key: "Number Newbie" gives "number_newbie". Letters, digits,
	/// '-' and '_' stay, spaces become '_', other characters go. A key passes unchanged.
	/// </summary>
	public static string formatKey(string text) {
		StringBuilder key = new StringBuilder(text.Length);
		foreach (char c in text.ToLowerInvariant()) {
			if (c == ' ') {
				key.Append('_');
			} else if (char.IsLetterOrDigit(c) || c == '-' || c == '_') {
				key.Append(c);
			}
		}
		return key.ToString();
	}

	public static string GetStringValue(this Enum value) {
		StringValueAttribute[] attributes = (StringValueAttribute[])value.GetType().GetField(value.ToString())
			.GetCustomAttributes(typeof(StringValueAttribute), false);
		return attributes.Length > 0 ? attributes[0].StringValue : null;
	}
	#endregion

	#region cloud save
	/// <summary>
	/// The data map as JSON, UTF-8, compressed.
	/// </summary>
	public static byte[] convertMapToByteArray(IDictionary map) {
		return Compressor.Compressor.Compress(Encoding.UTF8.GetBytes(GAMiniJSON.Json.Serialize(map)));
	}

	/// <summary>
	/// The reverse of convertMapToByteArray; no bytes (an empty slot) give null.
	/// </summary>
	public static IDictionary convertByteArrayToMap(byte[] data) {
		if (data == null || data.Length == 0) {
			return null;
		}
		return GAMiniJSON.Json.Deserialize(Encoding.UTF8.GetString(Compressor.Compressor.Decompress(data))) as IDictionary;
	}
	#endregion
}
