// Stand-in for the Unity engine's physics: rigidbodies that fly under their velocity and
// gravity, box and sphere colliders tested along the whole path swept in a step, trigger and
// collision messages when a touch begins, bounces off solids, and ray casts.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class PhysicMaterial : Object
	{
		public float bounciness;

		public PhysicMaterial(string name) { this.name = name; }
	}

	public class Rigidbody : Component
	{
		public Vector3 velocity;
		public bool useGravity = true;

		/// <summary>Unity's default force mode with mass 1, over one fixed step.</summary>
		public void AddForce(Vector3 force) => velocity += force * Engine.FixedStep;

		public void Sleep() => velocity = Vector3.zero;
	}

	public abstract class Collider : Component
	{
		public bool enabled = true;
		public bool isTrigger;
		public PhysicMaterial material;
		public Vector3 center;

		/// <summary>Where a point moving from a to b first touches this collider grown by radius:
		/// t in 0..1 of the way and the outward normal; null when it misses.</summary>
		internal abstract (float t, Vector3 normal)? Sweep(Vector3 a, Vector3 b, float radius);
	}

	public class BoxCollider : Collider
	{
		public Vector3 size = new Vector3(1, 1, 1);

		internal override (float t, Vector3 normal)? Sweep(Vector3 a, Vector3 b, float radius)
		{
			var rot = transform.rotation;
			var inv = Quaternion.Inverse(rot);
			var c = transform.TransformPoint(center);
			var s = transform.lossyScale;
			var half = new Vector3(Math.Abs(size.x * s.x) / 2 + radius, Math.Abs(size.y * s.y) / 2 + radius, Math.Abs(size.z * s.z) / 2 + radius);
			var p = inv * (a - c);
			var d = inv * (b - c) - p;
			float enter = 0, exit = 1;
			int axis = -1;
			float sign = 0;
			for (int i = 0; i < 3; i++)
			{
				float pi = i == 0 ? p.x : i == 1 ? p.y : p.z;
				float di = i == 0 ? d.x : i == 1 ? d.y : d.z;
				float hi = i == 0 ? half.x : i == 1 ? half.y : half.z;
				if (Math.Abs(di) < 1e-7f)
				{
					if (pi < -hi || pi > hi) return null;
					continue;
				}
				float t1 = (-hi - pi) / di, t2 = (hi - pi) / di;
				float near = Math.Min(t1, t2), far = Math.Max(t1, t2);
				if (near > enter) { enter = near; axis = i; sign = di > 0 ? -1 : 1; }
				exit = Math.Min(exit, far);
				if (enter > exit) return null;
			}
			if (axis < 0)
			{
				// Starts inside: the nearest face is the way out.
				var gaps = new[] { half.x - Math.Abs(p.x), half.y - Math.Abs(p.y), half.z - Math.Abs(p.z) };
				axis = Array.IndexOf(gaps, gaps.Min());
				sign = (axis == 0 ? p.x : axis == 1 ? p.y : p.z) < 0 ? -1 : 1;
			}
			var n = new Vector3(axis == 0 ? sign : 0, axis == 1 ? sign : 0, axis == 2 ? sign : 0);
			return (enter, rot * n);
		}
	}

	public class SphereCollider : Collider
	{
		public float radius = 0.5f;

		internal float WorldRadius
		{
			get { var s = transform.lossyScale; return radius * Math.Max(Math.Abs(s.x), Math.Max(Math.Abs(s.y), Math.Abs(s.z))); }
		}

		internal override (float t, Vector3 normal)? Sweep(Vector3 a, Vector3 b, float radius)
		{
			var c = transform.TransformPoint(center);
			float r = WorldRadius + radius;
			var d = b - a;
			var m = a - c;
			float cc = Vector3.Dot(m, m) - r * r;
			if (cc <= 0) return (0, m.normalized);
			float aa = Vector3.Dot(d, d), bb = Vector3.Dot(m, d);
			if (aa < 1e-12f) return null;
			float disc = bb * bb - aa * cc;
			if (disc < 0) return null;
			float t = (-bb - (float)Math.Sqrt(disc)) / aa;
			if (t < 0 || t > 1) return null;
			return (t, (a + d * t - c).normalized);
		}
	}

	public struct ContactPoint
	{
		public Vector3 point;
	}

	public class Collision
	{
		public Rigidbody rigidbody;
		public Transform transform;
		public Collider collider;
		public ContactPoint[] contacts;
	}

	public struct RaycastHit
	{
		public Vector3 point;
		public float distance;
		public Collider collider;
		public Transform transform => collider.transform;
	}

	public static class Physics
	{
		public const float Gravity = -9.81f;

		/// <summary>Pairs touching after the last step, so that a touch is reported once.</summary>
		static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();

		internal static void Clear() => touching.Clear();

		static IEnumerable<Collider> Colliders() =>
			Engine.Objects.Where(g => g.activeInHierarchy).SelectMany(g => g.components).OfType<Collider>().Where(c => c.enabled && !c.destroyed).ToArray();

		internal static void Step(float dt)
		{
			var colliders = Colliders();
			var now = new HashSet<(Collider, Collider)>();
			var events = new List<Action>();
			var bodies = Engine.Objects.Where(g => g.activeInHierarchy).SelectMany(g => g.components).OfType<Rigidbody>().ToArray();
			foreach (var body in bodies)
			{
				var own = colliders.OfType<SphereCollider>().FirstOrDefault(c => c.gameObject == body.gameObject);
				if (body.useGravity) body.velocity += new Vector3(0, Gravity * dt, 0);
				var a = own != null ? body.transform.TransformPoint(own.center) : body.transform.position;
				var b = a + body.velocity * dt;
				float r = own?.WorldRadius ?? 0;
				var hits = new List<(float t, Vector3 n, Collider c)>();
				foreach (var other in colliders)
				{
					// A body without an enabled sphere collider of its own sweeps against nothing,
					// so it never collides or triggers, whereas in Unity a body with a box
					// collider collides too.
					if (other.gameObject == body.gameObject || own == null) continue;
					var hit = other.Sweep(a, b, r);
					if (hit != null) hits.Add((hit.Value.t, hit.Value.normal, other));
				}
				hits.Sort((x, y) => x.t.CompareTo(y.t));
				float end = 1;
				foreach (var (t, n, other) in hits)
				{
					if (t > end) break;
					var pair = (own, other);
					now.Add(pair);
					bool began = !touching.Contains(pair);
					if (other.isTrigger || own.isTrigger)
					{
						// Only the start of a touch is reported; Unity's OnTriggerStay and
						// OnTriggerExit are never sent.
						if (began) events.Add(() => { Send(own, "OnTriggerEnter", other); Send(other, "OnTriggerEnter", own); });
						continue;
					}
					if (!began) continue;
					end = t;
					var at = a + (b - a) * t + n * 0.001f;
					float vn = Vector3.Dot(body.velocity, n);
					// Only the other collider's bounciness counts and the body's own material is
					// ignored, whereas Unity averages the two by default; with bounciness 0.5 and
					// vn = -4, the speed along n becomes +2.
					if (vn < 0) body.velocity -= n * ((1 + (other.material?.bounciness ?? 0)) * vn);
					b = at;
					var point = at - n * r;
					var otherBody = other.rigidbody;
					events.Add(() =>
					{
						Send(own, "OnCollisionEnter", new Collision { collider = other, rigidbody = otherBody, transform = other.transform, contacts = new[] { new ContactPoint { point = point } } });
						Send(other, "OnCollisionEnter", new Collision { collider = own, rigidbody = body, transform = body.transform, contacts = new[] { new ContactPoint { point = point } } });
					});
				}
				body.transform.position += b - a;
			}
			touching = now;
			foreach (var e in events) e();
		}

		static void Send(Collider to, string message, object value)
		{
			if (to.gameObject.activeInHierarchy) to.gameObject.SendMessage(message, value);
		}

		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float distance)
		{
			var all = RaycastAll(origin, direction, distance);
			hitInfo = all.FirstOrDefault();
			return all.Length > 0;
		}

		/// <summary>Nearest first; a collider the ray starts inside is not hit.</summary>
		public static RaycastHit[] RaycastAll(Vector3 origin, Vector3 direction, float distance)
		{
			direction.Normalize();
			var end = origin + direction * distance;
			var hits = new List<RaycastHit>();
			foreach (var c in Colliders())
			{
				var hit = c.Sweep(origin, end, 0);
				if (hit == null || hit.Value.t <= 0) continue;
				hits.Add(new RaycastHit { collider = c, distance = hit.Value.t * distance, point = origin + direction * (hit.Value.t * distance) });
			}
			return hits.OrderBy(h => h.distance).ToArray();
		}
	}
}
