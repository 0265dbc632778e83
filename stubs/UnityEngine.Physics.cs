// Stand-in for the part of the Unity engine's physics that these scripts call: boxes, bodies, contacts and rays, plainly; not the engine.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public enum ForceMode { Force, Impulse }

	public class Rigidbody : Component
	{
		public Vector3 velocity;
		public float mass = 1f;
		public bool isKinematic;
		public bool useGravity = true;

		public Vector3 position
		{
			get => transform.position;
			set => transform.position = value;
		}

		public void AddForce(Vector3 force, ForceMode mode) => velocity += force / mass * (mode == ForceMode.Impulse ? 1f : Time.deltaTime);
	}

	public class Collider : Component
	{
		public bool isTrigger;
		internal Vector3 min, max, lastMin, lastMax;
		internal bool placed;
		internal Rigidbody body;
	}

	/// <summary>An axis-aligned box: center and size scaled by the object's scale; rotation is not applied.</summary>
	public class BoxCollider : Collider
	{
		public Vector3 center;
		public Vector3 size = Vector3.one;

		internal override Component CopyTo(GameObject target)
		{
			var copy = (BoxCollider)base.CopyTo(target);
			copy.placed = false;
			return copy;
		}

		internal void Measure()
		{
			Vector3 scale = transform.lossyScale;
			Vector3 c = transform.position + Vector3.Scale(scale, center);
			Vector3 half = Vector3.Scale(scale, size) / 2f;
			half = new Vector3(Math.Abs(half.x), Math.Abs(half.y), Math.Abs(half.z));
			min = c - half;
			max = c + half;
		}
	}

	public class Collision
	{
		public GameObject gameObject { get; }
		internal Collision(GameObject other) { gameObject = other; }
	}

	public struct Ray
	{
		public Vector3 origin, direction;
		public Ray(Vector3 origin, Vector3 direction) { this.origin = origin; this.direction = direction.normalized; }
	}

	public struct RaycastHit
	{
		public Vector3 point;
		public Collider collider;
	}

	public static class Physics
	{
		const float Gravity = -9.81f;
		// Boxes this close count as touching, so a body resting on a box stays in contact with it.
		const float Touch = 0.01f;
		static HashSet<(BoxCollider, BoxCollider)> contacts = new HashSet<(BoxCollider, BoxCollider)>();

		internal static void Reset() => contacts = new HashSet<(BoxCollider, BoxCollider)>();

		/// <summary>Finds the nearest box on a layer in the mask.</summary>
		public static bool Raycast(Ray ray, out RaycastHit hit, float distance, int layerMask)
		{
			hit = default;
			float best = distance;
			foreach (BoxCollider box in Boxes())
			{
				if ((layerMask & (1 << box.gameObject.layer)) == 0)
				{
					continue;
				}
				box.Measure();
				float near = 0f, far = best;
				bool missed = false;
				for (int axis = 0; axis < 3 && !missed; axis++)
				{
					float o = Get(ray.origin, axis), d = Get(ray.direction, axis), lo = Get(box.min, axis), hi = Get(box.max, axis);
					if (Math.Abs(d) < 1e-8f)
					{
						missed = o < lo || o > hi;
						continue;
					}
					float t1 = (lo - o) / d, t2 = (hi - o) / d;
					near = Math.Max(near, Math.Min(t1, t2));
					far = Math.Min(far, Math.Max(t1, t2));
					missed = near > far;
				}
				if (!missed)
				{
					best = near;
					hit = new RaycastHit { point = ray.origin + ray.direction * near, collider = box };
				}
			}
			return hit.collider != null;
		}

		static float Get(Vector3 v, int axis) => axis == 0 ? v.x : axis == 1 ? v.y : v.z;

		static IEnumerable<BoxCollider> Boxes() => Host.objects.SelectMany(o => o.components.OfType<BoxCollider>());

		static bool Overlap(BoxCollider a, BoxCollider b) =>
			a.min.x <= b.max.x + Touch && b.min.x <= a.max.x + Touch &&
			a.min.y <= b.max.y + Touch && b.min.y <= a.max.y + Touch &&
			a.min.z <= b.max.z + Touch && b.min.z <= a.max.z + Touch;

		/// <summary>
		/// Moves the bodies, stops a falling body on the top face of a solid box, and sends
		/// OnTriggerEnter or OnCollisionEnter to both sides of each contact that starts.
		/// </summary>
		internal static void Step()
		{
			foreach (Rigidbody rb in Host.objects.SelectMany(o => o.components.OfType<Rigidbody>()).ToList())
			{
				if (!rb.isKinematic)
				{
					if (rb.useGravity)
					{
						rb.velocity.y += Gravity * Time.deltaTime;
					}
					rb.position += rb.velocity * Time.deltaTime;
				}
			}
			List<BoxCollider> boxes = Boxes().ToList();
			var moving = new HashSet<BoxCollider>();
			foreach (BoxCollider box in boxes)
			{
				box.body = null;
				for (Transform t = box.transform; t != null && box.body == null; t = t.parent)
				{
					box.body = t.gameObject.rigidbody;
				}
				box.lastMin = box.min;
				box.lastMax = box.max;
				box.Measure();
				Rigidbody rb = box.body;
				if (rb != null && (!box.placed || !box.min.Equals(box.lastMin) || !box.max.Equals(box.lastMax) || (!rb.isKinematic && (rb.useGravity || !rb.velocity.Equals(Vector3.zero)))))
				{
					moving.Add(box);
				}
				if (!box.placed)
				{
					box.lastMin = box.min;
					box.placed = true;
				}
			}
			var present = new HashSet<BoxCollider>(boxes);
			var now = new HashSet<(BoxCollider, BoxCollider)>(contacts.Where(p => !moving.Contains(p.Item1) && !moving.Contains(p.Item2) && present.Contains(p.Item1) && present.Contains(p.Item2)));
			foreach (BoxCollider a in moving)
			{
				foreach (BoxCollider b in boxes)
				{
					if (a == b || (b.body == a.body) || !Overlap(a, b))
					{
						continue;
					}
					Rigidbody rb = a.body;
					if (!a.isTrigger && !b.isTrigger && !rb.isKinematic && rb.velocity.y <= 0f && a.lastMin.y >= b.max.y - Touch && a.min.y < b.max.y)
					{
						rb.position += new Vector3(0f, b.max.y - a.min.y, 0f);
						rb.velocity.y = 0f;
						a.Measure();
					}
					now.Add(a.GetHashCode() < b.GetHashCode() ? (a, b) : (b, a));
				}
			}
			List<(BoxCollider, BoxCollider)> started = now.Where(p => !contacts.Contains(p)).ToList();
			contacts = now;
			// Only Enter messages are sent. Unity also sends Stay and Exit messages, which nothing
			// here produces.
			foreach ((BoxCollider a, BoxCollider b) in started)
			{
				if (a.isTrigger || b.isTrigger)
				{
					Host.Send(a.gameObject, "OnTriggerEnter", b, true);
					Host.Send(b.gameObject, "OnTriggerEnter", a, true);
				}
				else
				{
					Host.Send(a.gameObject, "OnCollisionEnter", new Collision(b.gameObject), true);
					Host.Send(b.gameObject, "OnCollisionEnter", new Collision(a.gameObject), true);
				}
			}
		}
	}
}
