// Stand-in for the Unity engine (UnityEngine), not the engine itself: plain physics. A Rigidbody
// integrates its forces each step; there is no gravity and no collision detection (the host sends
// trigger and collision messages); a wheel is grounded on the plane y = 0.
namespace UnityEngine {

	public class Rigidbody : Component {
		public float mass = 1;
		public Vector3 velocity;
		public Vector3 angularVelocity;
		Vector3 force;

		public void AddForce(Vector3 f) { force += f; }
		public void AddRelativeForce(Vector3 f) { force += transform.TransformDirection(f); }

		internal void Step(float dt) {
			velocity += force / mass * dt;
			transform.position += velocity * dt;
			force = Vector3.zero;
		}
	}

	public class Collider : Component { }

	public struct WheelFrictionCurve {
		public float stiffness;
	}

	public class WheelCollider : Collider {
		public float brakeTorque;
		public WheelFrictionCurve forwardFriction;
		public WheelFrictionCurve sidewaysFriction;
		public bool isGrounded { get { return transform.position.y <= 0.01f; } }
	}

	public struct ContactPoint {
		public ContactPoint(Collider thisCollider, Collider otherCollider) {
			this.thisCollider = thisCollider;
			this.otherCollider = otherCollider;
		}
		public Collider thisCollider { get; private set; }
		public Collider otherCollider { get; private set; }
	}

	public class Collision {
		public Collision(Collider collider, Vector3 relativeVelocity, ContactPoint[] contacts) {
			this.collider = collider;
			this.relativeVelocity = relativeVelocity;
			this.contacts = contacts;
		}
		public Collider collider { get; private set; }
		public GameObject gameObject { get { return collider.gameObject; } }
		public Vector3 relativeVelocity { get; private set; }
		public ContactPoint[] contacts { get; private set; }
	}
}
