// Plain stand-in for Unity's script attributes (UnityEngine): no renderer/physics; only what the game's scripts use.
using System;

namespace UnityEngine {
	public class UnityException : Exception {
		public UnityException(string message) : base(message) { }
	}

	[AttributeUsage(AttributeTargets.Class)]
	public sealed class SelectionBaseAttribute : Attribute { }
}
