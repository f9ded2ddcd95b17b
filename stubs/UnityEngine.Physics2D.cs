// Stand-in for Unity's 2D physics, not a physics engine: gravity, forces and drag on bodies that are not
// kinematic, overlaps of world bounds (of the circle itself for circles), trigger messages, contact messages
// once as a contact begins, and rest. A body that falls onto a solid collider is lifted out onto it, stopped,
// and then keeps its place and angle relative to it (as friction would) until that collider is gone; one that
// hits a side, or whose centre is not over it, is pushed out sideways. Left out: bounce, friction, torque from
// contacts, joints, layers, continuous collision, exact shapes.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public sealed class Rigidbody2D : Component
	{
		public Vector2 velocity;
		public float angularVelocity;
		public bool isKinematic;
		public float gravityScale = 1f;
		public float mass = 1f;
		public float drag;
		public float angularDrag = 0.05f;
		[NonSerialized] internal Vector2 force;
		[NonSerialized] internal float torque;
		[NonSerialized] internal Collider2D restOn;
		[NonSerialized] internal Vector3 restPlace;
		[NonSerialized] internal float restAngle;
		[NonSerialized] internal int restStep;
		[NonSerialized] internal Vector3 restAt;
		[NonSerialized] internal float restAngleAt;

		public void AddForce(Vector2 f) { force = force + f; }
		public void AddTorque(float t) { torque += t; }
		/// <summary>
		/// Both move the transform at once here, whereas in Unity MovePosition and MoveRotation
		/// take effect in the next physics step.
		/// </summary>
		public void MovePosition(Vector2 p) { transform.position = new Vector3(p.x, p.y, transform.position.z); }
		public void MoveRotation(float angle) { transform.eulerAngles = new Vector3(0f, 0f, angle); }
	}

	public class Collider2D : Behaviour
	{
		public bool isTrigger;
		public Vector2 offset;
		public Rigidbody2D attachedRigidbody
		{
			get
			{
				for (var t = transform; t is not null; t = t.parent)
					if (t.GetComponent<Rigidbody2D>() is Rigidbody2D rb) return rb;
				return null;
			}
		}
		internal virtual (Vector2 min, Vector2 max) Bounds() { var c = transform.TransformPoint(offset); return (c, c); }
		internal virtual bool Reaches(Vector2 min, Vector2 max, float near) { return true; }
	}

	public sealed class BoxCollider2D : Collider2D
	{
		public Vector2 size = new Vector2(1f, 1f);
		internal override (Vector2 min, Vector2 max) Bounds()
		{
			var corners = new[] { -1f, 1f }.SelectMany(sx => new[] { -1f, 1f }.Select(sy =>
				(Vector2)transform.TransformPoint(new Vector3(offset.x + sx * size.x / 2f, offset.y + sy * size.y / 2f)))).ToList();
			return (new Vector2(corners.Min(c => c.x), corners.Min(c => c.y)), new Vector2(corners.Max(c => c.x), corners.Max(c => c.y)));
		}
	}

	public sealed class CircleCollider2D : Collider2D
	{
		public float radius = 0.5f;
		internal override (Vector2 min, Vector2 max) Bounds()
		{
			Vector2 c = transform.TransformPoint(offset);
			var s = transform.lossyScale;
			float r = radius * Math.Max(Math.Abs(s.x), Math.Abs(s.y));
			return (new Vector2(c.x - r, c.y - r), new Vector2(c.x + r, c.y + r));
		}
		// a box's corner reaches the circle only within its radius
		internal override bool Reaches(Vector2 min, Vector2 max, float near)
		{
			var (bmin, bmax) = Bounds();
			var c = (bmin + bmax) * 0.5f;
			float dx = Math.Max(min.x - c.x, Math.Max(0f, c.x - max.x)), dy = Math.Max(min.y - c.y, Math.Max(0f, c.y - max.y));
			return dx * dx + dy * dy < (bmax.x - c.x + near) * (bmax.x - c.x + near);
		}
	}

	public struct ContactPoint2D
	{
		public Vector2 point;
	}

	public sealed class Collision2D
	{
		public GameObject gameObject;
		public Transform transform;
		public Collider2D collider;
		public Vector2 relativeVelocity;
		public ContactPoint2D[] contacts;
	}

	internal static class Physics2D
	{
		static readonly Vector2 gravity = new Vector2(0f, -9.81f);
		static HashSet<(Collider2D, Collider2D)> touching = new HashSet<(Collider2D, Collider2D)>();
		static int step;

		static bool Usable(Component c) { return !c.destroyed && c.gameObject.inScene && c.gameObject.activeInHierarchy; }
		static bool Moving(Rigidbody2D rb) { return rb is not null && !rb.isKinematic; }

		internal static void Step()
		{
			step++;
			float dt = Time.deltaTime;
			var bodies = Engine.components.OfType<Rigidbody2D>().Where(Usable).ToList();
			foreach (var rb in bodies)
			{
				if (rb.restOn is not null && (!Usable(rb.restOn) || !rb.restOn.enabled)) rb.restOn = null;
				if (Moving(rb) && rb.restOn is null)
				{
					rb.velocity = (rb.velocity + (gravity * rb.gravityScale + rb.force / rb.mass) * dt) * (1f / (1f + rb.drag * dt));
					// Torque is divided by mass here, whereas Unity divides it by the body's
					// rotational inertia.
					rb.angularVelocity = (rb.angularVelocity + rb.torque / rb.mass * dt * Mathf.Rad2Deg) * (1f / (1f + rb.angularDrag * dt));
					rb.transform.position = rb.transform.position + (Vector3)(rb.velocity * dt);
					rb.transform.localAngle += rb.angularVelocity * dt;
				}
				rb.force = Vector2.zero;
				rb.torque = 0f;
			}
			foreach (var rb in bodies) Rest(rb);

			var colliders = Engine.components.OfType<Collider2D>().Where(c => Usable(c) && c.enabled).ToList();
			var now = new HashSet<(Collider2D, Collider2D)>();
			for (int i = 0; i < colliders.Count; i++)
				for (int j = i + 1; j < colliders.Count; j++)
				{
					Collider2D a = colliders[i], b = colliders[j];
					if (!Usable(a) || !Usable(b) || !a.enabled || !b.enabled) continue;
					Transform ta = a.transform, tb = b.transform;
					if (ta == tb || ta.parent == tb || tb.parent == ta) continue;
					Rigidbody2D ra = a.attachedRigidbody, rbB = b.attachedRigidbody;
					if (ra is null && rbB is null) continue;
					var (minA, maxA) = a.Bounds();
					var (minB, maxB) = b.Bounds();
					var pair = (a, b);
					bool before = touching.Contains(pair), trigger = a.isTrigger || b.isTrigger;
					bool overlap = Overlap(a, b, minA, maxA, minB, maxB, 0f);
					// solids a hair's breadth apart, as pushing them out leaves them, are still in contact
					if (!overlap && (trigger || !before || !Overlap(a, b, minA, maxA, minB, maxB, 0.01f))) continue;
					if (trigger)
					{
						now.Add(pair);
						string message = before ? "OnTriggerStay2D" : "OnTriggerEnter2D";
						a.gameObject.SendMessage(message, b);
						b.gameObject.SendMessage(message, a);
						continue;
					}
					// the body that moves onto the other: the one not kinematic, the higher one when both move
					bool aMoves = Moving(ra) && (!Moving(rbB) || minA.y + maxA.y >= minB.y + maxB.y);
					if (!aMoves && !Moving(rbB)) continue;
					now.Add(pair);
					if (!overlap || ra?.restOn == b || rbB?.restOn == a) continue;
					if (aMoves) Collide(ra, a, b, minA, maxA, minB, maxB, !before);
					else Collide(rbB, b, a, minB, maxB, minA, maxA, !before);
				}
			// No exit messages are sent when a pair stops touching, and no OnCollisionStay2D while
			// a contact lasts, unlike Unity.
			touching = now;
		}

		static bool Overlap(Collider2D a, Collider2D b, Vector2 minA, Vector2 maxA, Vector2 minB, Vector2 maxB, float near)
		{
			return minA.x < maxB.x + near && minB.x < maxA.x + near && minA.y < maxB.y + near && minB.y < maxA.y + near && a.Reaches(minB, maxB, near) && b.Reaches(minA, maxA, near);
		}

		// Pushes the body out of the other; the messages go only when the contact begins.
		static void Collide(Rigidbody2D body, Collider2D mine, Collider2D other, Vector2 min, Vector2 max, Vector2 otherMin, Vector2 otherMax, bool begins)
		{
			float lift = otherMax.y - min.y;
			float left = max.x - otherMin.x, right = otherMax.x - min.x;
			var otherBody = other.attachedRigidbody;
			var relative = body.velocity - (otherBody is null ? Vector2.zero : otherBody.velocity);
			var point = new Vector2((Math.Max(min.x, otherMin.x) + Math.Min(max.x, otherMax.x)) / 2f, otherMax.y);
			// it stays on only with its centre over what it falls on; else it tips off sideways
			float centre = (min.x + max.x) / 2f;
			bool onto = min.y + max.y > otherMin.y + otherMax.y && lift <= Math.Min(left, right) && centre >= otherMin.x && centre <= otherMax.x;
			if (onto)
			{
				body.transform.position = body.transform.position + new Vector3(0f, lift + 1e-4f, 0f);
				body.velocity = Vector2.zero;
				body.angularVelocity = 0f;
			}
			else
			{
				float push = left < right ? -left - 1e-4f : right + 1e-4f;
				body.transform.position = body.transform.position + new Vector3(push, 0f, 0f);
				body.velocity = new Vector2(0f, body.velocity.y);
				point = new Vector2(push < 0 ? otherMin.x : otherMax.x, (Math.Max(min.y, otherMin.y) + Math.Min(max.y, otherMax.y)) / 2f);
			}
			var contacts = new[] { new ContactPoint2D { point = point } };
			if (begins)
			{
				mine.gameObject.SendMessage("OnCollisionEnter2D", new Collision2D { gameObject = other.gameObject, transform = other.transform, collider = other, relativeVelocity = relative, contacts = contacts });
				other.gameObject.SendMessage("OnCollisionEnter2D", new Collision2D { gameObject = mine.gameObject, transform = mine.transform, collider = mine, relativeVelocity = relative, contacts = contacts });
			}
			if (!onto || body.destroyed || other.destroyed) return;
			// the resting place is taken after the messages
			body.restOn = other;
			body.restPlace = other.transform.InverseTransformPoint(body.transform.position);
			body.restAngle = body.transform.worldAngle - other.transform.worldAngle;
			body.restStep = step;
			body.restAt = body.transform.position;
			body.restAngleAt = body.transform.worldAngle;
		}

		// Keeps a resting body where it lies on what holds it, that one first; a script that moved it set a new place.
		static void Rest(Rigidbody2D rb)
		{
			if (rb.restOn is null || rb.restStep == step || !Moving(rb)) return;
			rb.restStep = step;
			var holder = rb.restOn.attachedRigidbody;
			var support = rb.restOn.transform;
			if ((rb.transform.position - rb.restAt).magnitude > 1e-5f) rb.restPlace = support.InverseTransformPoint(rb.transform.position);
			if (Math.Abs(rb.transform.worldAngle - rb.restAngleAt) > 1e-3f) rb.restAngle = rb.transform.worldAngle - support.worldAngle;
			if (holder is not null) Rest(holder);
			rb.transform.position = rb.restAt = support.TransformPoint(rb.restPlace);
			rb.transform.eulerAngles = new Vector3(0f, 0f, support.worldAngle + rb.restAngle);
			rb.restAngleAt = rb.transform.worldAngle;
		}
	}
}
