// Stand-in for Unity's 2D physics: box colliders, rigidbodies with gravity that stop on solid colliders,
// trigger enter/exit messages, and line casts sorted by distance.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Collider2D : Behaviour
	{
		public bool isTrigger;
		public Vector2 size = new Vector2(1, 1);
		public Vector2 offset;

		internal (Vector2 min, Vector2 max) Bounds
		{
			get
			{
				// The box ignores rotation and only follows position and lossy scale, unlike
				// Unity, where a BoxCollider2D turns with its transform.
				Vector3 s = transform.lossyScale, c = transform.position + Vector3.Scale(offset, s);
				var half = new Vector2(MathF.Abs(size.x * s.x) / 2, MathF.Abs(size.y * s.y) / 2);
				return ((Vector2)c - half, (Vector2)c + half);
			}
		}

		internal bool Live => this && enabled && gameObject.activeInHierarchy;

		internal bool Overlaps(Collider2D o)
		{
			var (a, b) = (Bounds, o.Bounds);
			return a.min.x < b.max.x && b.min.x < a.max.x && a.min.y < b.max.y && b.min.y < a.max.y;
		}
	}

	public class BoxCollider2D : Collider2D { }

	public class Rigidbody2D : Component
	{
		public Vector2 velocity;
		public float gravityScale = 1f;
	}

	/// <summary>
	/// This struct holds only the collider and the distance, unlike Unity's RaycastHit2D, which
	/// also reports the point, normal and fraction.
	/// </summary>
	public struct RaycastHit2D
	{
		public Collider2D collider;
		public float distance;
	}

	public static class Physics2D
	{
		internal static HashSet<(Collider2D, Collider2D)> contacts = new HashSet<(Collider2D, Collider2D)>();

		/// <summary>
		/// Only the enabled flag is checked here, so colliders on inactive objects stay in
		/// LinecastNonAlloc, unlike Unity, whose queries skip them.
		/// </summary>
		static List<Collider2D> Colliders() =>
			Engine.Objects.SelectMany(o => o.components.OfType<Collider2D>()).Where(c => c.enabled).ToList();

		internal static void Step(float dt)
		{
			var colliders = Colliders();
			foreach (var body in Engine.Objects.SelectMany(o => o.components.OfType<Rigidbody2D>()).ToList())
			{
				body.velocity.y -= 9.81f * body.gravityScale * dt;
				var col = body.GetComponent<Collider2D>();
				bool Blocked() => col != null && col.Live && !col.isTrigger &&
					colliders.Any(o => o.gameObject != body.gameObject && o.Live && !o.isTrigger && col.Overlaps(o));
				body.transform.position += new Vector3(body.velocity.x * dt, 0);
				if (Blocked()) { body.transform.position -= new Vector3(body.velocity.x * dt, 0); body.velocity.x = 0; }
				body.transform.position += new Vector3(0, body.velocity.y * dt);
				if (Blocked()) { body.transform.position -= new Vector3(0, body.velocity.y * dt); body.velocity.y = 0; }
			}
			var now = new HashSet<(Collider2D, Collider2D)>();
			for (int i = 0; i < colliders.Count; i++)
				for (int j = i + 1; j < colliders.Count; j++)
				{
					Collider2D a = colliders[i], b = colliders[j];
					if (a.gameObject != b.gameObject && (a.isTrigger || b.isTrigger) &&
						(a.GetComponent<Rigidbody2D>() != null || b.GetComponent<Rigidbody2D>() != null) && a.Overlaps(b))
						now.Add((a, b));
				}
			foreach (var (a, b) in now.Where(p => !contacts.Contains(p)).ToList())
				if (a.Live && b.Live) { Engine.SendMessage(a.gameObject, "OnTriggerEnter2D", b); Engine.SendMessage(b.gameObject, "OnTriggerEnter2D", a); }
			foreach (var (a, b) in contacts.Where(p => !now.Contains(p)).ToList())
				if (a.Live && b.Live) { Engine.SendMessage(a.gameObject, "OnTriggerExit2D", b); Engine.SendMessage(b.gameObject, "OnTriggerExit2D", a); }
			contacts = now;
		}

		// Every collider the segment crosses, nearest first, as many as fit in results.
		public static int LinecastNonAlloc(Vector2 start, Vector2 end, RaycastHit2D[] results)
		{
			var hits = new List<RaycastHit2D>();
			Vector2 d = end - start;
			foreach (var c in Colliders())
			{
				var (min, max) = c.Bounds;
				float t0 = 0, t1 = 1;
				bool Slab(float s, float dd, float lo, float hi)
				{
					if (MathF.Abs(dd) < 1e-9f) return s >= lo && s <= hi;
					float a = (lo - s) / dd, b = (hi - s) / dd;
					t0 = MathF.Max(t0, MathF.Min(a, b));
					t1 = MathF.Min(t1, MathF.Max(a, b));
					return t0 <= t1;
				}
				if (Slab(start.x, d.x, min.x, max.x) && Slab(start.y, d.y, min.y, max.y))
					hits.Add(new RaycastHit2D { collider = c, distance = t0 * MathF.Sqrt(d.x * d.x + d.y * d.y) });
			}
			int n = 0;
			foreach (var h in hits.OrderBy(h => h.distance).Take(results.Length)) results[n++] = h;
			return n;
		}
	}
}
