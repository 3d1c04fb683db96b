// Stand-in of Unity's engine: bodies, colliders and the line cast, without a physics engine (see shared/standin.md).
using System;

namespace UnityEngine {
	public enum RigidbodySleepMode2D { NeverSleep, StartAwake, StartAsleep }

	/// <summary>
	/// Moves by velocity in the physics step, slowed by drag; no gravity and no contacts.
	/// </summary>
	public class Rigidbody2D : Component {
		public Vector2 velocity;
		public float mass = 1;
		public float drag;
		public float angularDrag = 0.05f;
		public Vector2 centerOfMass;
		public bool isKinematic;
		public bool fixedAngle;
		public RigidbodySleepMode2D sleepMode = RigidbodySleepMode2D.StartAwake;

		public void AddForce(Vector2 force) {
			velocity += force / mass * Time.deltaTime;
		}
		public void AddRelativeForce(Vector2 force) {
			AddForce(transform.rotation * (Vector3)force);
		}
		internal void Step(float seconds) {
			if(isKinematic) return;
			transform.position += (Vector3)(velocity * seconds);
			velocity *= 1f / (1f + drag * seconds);
		}
	}

	public class Collider2D : Behaviour {
		public bool isTrigger;
		/// <summary>
		/// Where the segment from start to end first meets this shape, as a fraction of it; -1 if never.
		/// </summary>
		internal virtual float Cross(Vector2 start, Vector2 end) { return -1; }
		internal Vector2 Scale { get { Vector3 s = transform.lossyScale; return new Vector2(Math.Abs(s.x),Math.Abs(s.y)); } }
	}

	public class BoxCollider2D : Collider2D {
		public Vector2 size = new Vector2(1,1);
		internal override float Cross(Vector2 start, Vector2 end) {
			Vector2 c = transform.position;
			Vector2 half = new Vector2(size.x * Scale.x / 2,size.y * Scale.y / 2);
			float enter = 0, leave = 1;
			float[] s = { start.x - c.x,start.y - c.y }, d = { end.x - start.x,end.y - start.y }, h = { half.x,half.y };
			for(int i = 0; i < 2; i++) {
				if(d[i] == 0) {
					if(Math.Abs(s[i]) > h[i]) return -1;
					continue;
				}
				float t1 = (-h[i] - s[i]) / d[i], t2 = (h[i] - s[i]) / d[i];
				enter = Math.Max(enter,Math.Min(t1,t2));
				leave = Math.Min(leave,Math.Max(t1,t2));
			}
			return enter <= leave ? enter : -1;
		}
	}

	public class CircleCollider2D : Collider2D {
		public float radius = 0.5f;
		internal override float Cross(Vector2 start, Vector2 end) {
			float r = radius * Math.Max(Scale.x,Scale.y);
			Vector2 f = start - (Vector2)transform.position, d = end - start;
			float a = d.x * d.x + d.y * d.y, b = 2 * (f.x * d.x + f.y * d.y), c = f.x * f.x + f.y * f.y - r * r;
			if(c <= 0) return 0;
			float disc = b * b - 4 * a * c;
			if(a == 0 || disc < 0) return -1;
			float t = (-b - Mathf.Sqrt(disc)) / (2 * a);
			return t >= 0 && t <= 1 ? t : -1;
		}
	}

	public class Collision2D {
		public Collision2D(GameObject other) { gameObject = other; }
		/// <summary>
		/// The other object of the contact.
		/// </summary>
		public GameObject gameObject { get; private set; }
	}

	public struct RaycastHit2D {
		public Collider2D collider;
		public Vector2 point;
	}

	public static class Physics2D {
		/// <summary>
		/// The nearest enabled collider on an active object of a layer in the mask that the segment crosses.
		/// </summary>
		public static RaycastHit2D Linecast(Vector2 start, Vector2 end, int layerMask) {
			RaycastHit2D hit = new RaycastHit2D();
			float best = 2;
			foreach(GameObject go in Host.objects) {
				if(!go.activeInHierarchy || (layerMask & (1 << go.layer)) == 0) continue;
				foreach(Collider2D c in go.GetComponents<Collider2D>()) {
					float t = c.enabled ? c.Cross(start,end) : -1;
					if(t >= 0 && t < best) {
						best = t;
						hit.collider = c;
						hit.point = start + (end - start) * t;
					}
				}
			}
			return hit;
		}
	}

	public class HingeJoint2D : Behaviour {
	}

	public class Collider : Component {
		public bool enabled = true;
	}

	public class Rigidbody : Component {
		public Quaternion rotation { get { return transform.rotation; } }
		public void MoveRotation(Quaternion rot) { transform.rotation = rot; }
	}
}
