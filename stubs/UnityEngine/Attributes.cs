// Plain stand-in for Unity's SelectionBase attribute and UnityException (UnityEngine): no renderer/physics; only what the game's scripts use.
using System;

namespace UnityEngine {
	public class UnityException : Exception {
		public UnityException(string message) : base(message) { }
	}

	[AttributeUsage(AttributeTargets.Class)]
	public sealed class SelectionBaseAttribute : Attribute { }
}
