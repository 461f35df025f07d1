// Stand-in for the game engine's physics (UnityEngine): axis-aligned boxes, raycasts, trigger and
// collision messages, rigidbodies that move by their velocity, wheeled cars and character controllers.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine {

	public class Collider : Component {
		public bool enabled = true;
		public bool isTrigger;
		internal virtual Vector3 middle { get { return transform.position; } }
		internal virtual Vector3 half { get { return Vector3.zero; } }
	}

	public class BoxCollider : Collider {
		public Vector3 center;
		public Vector3 size = new Vector3(1, 1, 1);
		internal override Vector3 middle { get { return transform.position + transform.rotation * center; } }
		internal override Vector3 half { get { return size * 0.5f; } }
	}

	public class CharacterController : Collider {
		internal override Vector3 middle { get { return transform.position + new Vector3(0, 1, 0); } }
		internal override Vector3 half { get { return new Vector3(0.5f, 1, 0.5f); } }

		/// <summary>
		/// Passes through every collider and only stops a downward move at the plane y = 0, unlike
		/// Unity, which slides along colliders.
		/// </summary>
		public void Move (Vector3 motion) {
			Vector3 p = transform.position;
			Vector3 to = p + motion;
			if (p.y >= 0 && to.y < 0) to.y = 0;
			transform.position = to;
		}

		public void SimpleMove (Vector3 speed) {
			// The vertical part of speed is dropped and no gravity is added, unlike Unity's
			// SimpleMove, which applies gravity.
			Move(new Vector3(speed.x, 0, speed.z) * Time.deltaTime);
		}
	}

	public class Rigidbody : Component {
		public float mass = 1;
		public bool isKinematic;
		public Vector3 velocity;
		public Vector3 centerOfMass;
	}

	public class WheelCollider : Component {
		public float motorTorque, brakeTorque, steerAngle, rpm;
	}

	public struct Ray {
		internal Vector3 origin, direction;

		public Ray (Vector3 origin, Vector3 direction) { this.origin = origin; this.direction = direction; }
	}

	public struct RaycastHit {
		public Collider collider;

		public Transform transform { get { return collider != null ? collider.transform : null; } }
	}

	public struct ContactPoint {
		public Collider thisCollider, otherCollider;
	}

	public class Collision {
		public ContactPoint[] contacts;
	}

	public static class Physics {
		internal static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();

		static List<Collider> Boxes () {
			return Engine.objects.Where(g => g.live).SelectMany(g => g.components.OfType<Collider>()).Where(c => c.enabled).ToList();
		}

		public static bool Raycast (Ray ray, out RaycastHit hit) { return Raycast(ray, out hit, float.MaxValue); }

		// maxDistance is along the ray's direction made unit length.
		public static bool Raycast (Ray ray, out RaycastHit hit, float maxDistance) {
			hit = new RaycastHit();
			float nearest = maxDistance / Vector3.Distance(ray.direction, Vector3.zero);
			foreach (var box in Boxes()) {
				float enter = float.MinValue, leave = float.MaxValue;
				for (int i = 0; i < 3; i++) {
					float o = ray.origin[i], d = ray.direction[i], lo = box.middle[i] - box.half[i], hi = box.middle[i] + box.half[i];
					if (d == 0) {
						if (o <= lo || o >= hi) leave = float.MinValue;
						continue;
					}
					float a = (lo - o) / d, b = (hi - o) / d;
					enter = Math.Max(enter, Math.Min(a, b));
					leave = Math.Min(leave, Math.Max(a, b));
				}
				if (enter > 0 && enter <= leave && enter < nearest) {
					nearest = enter;
					hit.collider = box;
				}
			}
			return hit.collider != null;
		}

		static bool Overlap (Collider a, Collider b) {
			for (int i = 0; i < 3; i++) if (Math.Abs(a.middle[i] - b.middle[i]) >= a.half[i] + b.half[i]) return false;
			return true;
		}

		internal static void Step (float dt) {
			foreach (var body in Engine.objects.Where(g => g.live).Select(g => g.rigidbody).Where(r => r != null && !r.isKinematic).ToList()) {
				Drive(body, dt);
				// Bodies move by velocity alone, with no gravity or drag, unlike Unity's
				// Rigidbody.
				body.transform.position = body.transform.position + body.velocity * dt;
			}
			var boxes = Boxes();
			var now = new HashSet<(Collider, Collider)>();
			foreach (var a in boxes.Where(Moves)) {
				foreach (var b in boxes.Where(b => b.gameObject != a.gameObject && Overlap(a, b))) {
					if (a.isTrigger || b.isTrigger) {
						var pair = a.GetHashCode() < b.GetHashCode() ? (a, b) : (b, a);
						if (!now.Add(pair) || touching.Contains(pair)) continue;
						// Only OnTriggerEnter is sent for triggers, and OnTriggerExit and
						// OnCollisionExit never are, unlike Unity.
						a.gameObject.Receive("OnTriggerEnter", b);
						b.gameObject.Receive("OnTriggerEnter", a);
					} else {
						now.Add((a, b));
						var contact = new ContactPoint { thisCollider = a, otherCollider = b };
						// Collision messages go only to a's object for this pair, while Unity
						// tells both sides of a contact.
						a.gameObject.Receive(touching.Contains((a, b)) ? "OnCollisionStay" : "OnCollisionEnter", new Collision { contacts = new[] { contact } });
					}
				}
			}
			touching = now;
		}

		static bool Moves (Collider c) {
			var body = c.rigidbody;
			return body != null && !body.isKinematic || c is CharacterController;
		}

		static void Wheels (Transform t, List<WheelCollider> found) {
			foreach (var child in t.children) {
				var w = child.gameObject.GetComponent<WheelCollider>();
				if (w != null) found.Add(w);
				Wheels(child, found);
			}
		}

		static void Drive (Rigidbody body, float dt) {
			var wheels = new List<WheelCollider>();
			Wheels(body.transform, wheels);
			if (wheels.Count == 0) return;
			Transform t = body.transform;
			float speed = Vector3.Dot(body.velocity, t.forward);
			speed += wheels.Sum(w => w.motorTorque) / (0.5f * body.mass) * dt;
			float brake = wheels.Sum(w => w.brakeTorque) / (0.5f * body.mass) * dt;
			speed = speed > 0 ? Math.Max(0, speed - brake) : Math.Min(0, speed + brake);
			float wheelbase = Vector3.Distance(wheels[0].transform.position, wheels[wheels.Count - 1].transform.position);
			t.Rotate(0, (float) (speed * Math.Tan(wheels[0].steerAngle * Math.PI / 180) / wheelbase * 180 / Math.PI) * dt, 0);
			body.velocity = t.forward * speed;
			foreach (var w in wheels) w.rpm = (float) (speed / (2 * Math.PI * 0.5) * 60);
		}
	}
}
