// Plain stand-in for Unity's Camera and physics types (UnityEngine): no renderer/physics; values only.
namespace UnityEngine {
	public enum ForceMode2D { Impulse }

	public class Camera : Behaviour {
		public bool orthographic;
		public float nearClipPlane = 0.3f;

		// The first active camera on an object tagged "MainCamera".
		public static Camera main {
			get {
				foreach (var b in Engine.SceneComponents<Camera>()) if (b.enabled && b.gameObject.tag == "MainCamera" && b.gameObject.live) return b;
				return null;
			}
		}

		// No projection: screen points are taken as world points.
		public Vector3 ScreenToWorldPoint(Vector3 position) { return position; }
	}

	public class Collider2D : Behaviour { }

	public struct RaycastHit2D {
		public Collider2D collider { get; internal set; }
		public Transform transform { get { return collider == null ? null : collider.transform; } }
	}

	public static class Physics2D {
		// No physics world: nothing is ever hit.
		public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction, float distance, int layerMask) { return new RaycastHit2D(); }
	}

	public class Rigidbody : Component {
		public bool isKinematic;
		public Vector3 velocity;
	}

	public class Rigidbody2D : Component {
		public float gravityScale = 1;
		public float rotation;
		public float angularVelocity;
		public Vector2 velocity;

		// A mass of 1: an impulse adds to the velocity.
		public void AddForce(Vector2 force, ForceMode2D mode) {
			velocity = velocity + force;
		}
	}
}
