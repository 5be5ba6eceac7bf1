// Stand-in for the Unity engine: colliders are boxes aligned with the axes (rotation is ignored),
// with rays, triggers and gravity.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public struct Ray
	{
		public Vector3 origin, direction;

		public Ray(Vector3 origin, Vector3 direction) { this.origin = origin; this.direction = direction.normalized; }
	}

	/// <summary>
	/// Carries only point, distance and transform, unlike Unity's RaycastHit, which also gives the
	/// collider, the surface normal and more.
	/// </summary>
	public struct RaycastHit
	{
		public Vector3 point;
		public float distance;
		public Transform transform;
	}

	public abstract class Collider : Component
	{
		public bool isTrigger;

		internal abstract Vector3 Size { get; }
		internal abstract Vector3 Center { get; }
		internal Vector3 Min { get { return transform.position + Center - Size / 2; } }
		internal Vector3 Max { get { return transform.position + Center + Size / 2; } }
	}

	public class BoxCollider : Collider
	{
		public Vector3 size = new Vector3(1, 1, 1);
		public Vector3 center;

		internal override Vector3 Size { get { return size; } }
		internal override Vector3 Center { get { return center; } }
	}

	/// <summary>The box radius x height x radius.</summary>
	public class CapsuleCollider : Collider
	{
		public float radius = 0.5f;
		public float height = 2;
		public Vector3 center;

		/// <summary>
		/// A Unity capsule is twice the radius wide, so this box is half as wide and deep as the
		/// capsule it stands for.
		/// </summary>
		internal override Vector3 Size { get { return new Vector3(radius, height, radius); } }
		internal override Vector3 Center { get { return center; } }
	}

	public class Rigidbody : Component
	{
		public bool useGravity = true;
		public bool isKinematic;
		internal float fallSpeed;
	}

	public class Terrain : Component
	{
		public static Terrain activeTerrain
		{
			get
			{
				foreach (Component c in Engine.components)
					if (c is Terrain t && t.gameObject.m_Active)
						return t;
				return null;
			}
		}

		/// <summary>The terrain is flat, at its object's height.</summary>
		public float SampleHeight(Vector3 worldPosition) { return transform.position.y; }
	}

	public static class Physics
	{
		const float gravity = 9.81f;
		internal static readonly HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();

		static List<Collider> live = new List<Collider>();
		static int liveVersion = -1;

		/// <summary>The colliders of active objects, made again only when objects or components change.</summary>
		static List<Collider> Colliders()
		{
			if (liveVersion == Engine.version)
				return live;
			live = new List<Collider>();
			foreach (Component c in Engine.components)
				if (c is Collider collider && c.gameObject.m_Active)
					live.Add(collider);
			liveVersion = Engine.version;
			return live;
		}

		static float Axis(Vector3 v, int i) { return i == 0 ? v.x : i == 1 ? v.y : v.z; }

		public static bool Raycast(Ray ray, out RaycastHit hitInfo) { return Raycast(ray.origin, ray.direction, out hitInfo, Mathf.Infinity); }

		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo) { return Raycast(origin, direction, out hitInfo, Mathf.Infinity); }

		/// <summary>The nearest collider that the ray enters within the distance; one that holds the origin is skipped, triggers count.</summary>
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float distance)
		{
			hitInfo = new RaycastHit();
			Vector3 d = direction.normalized;
			bool found = false;
			foreach (Collider c in Colliders())
			{
				Vector3 min = c.Min, max = c.Max;
				float enter = float.NegativeInfinity, exit = float.PositiveInfinity;
				bool inside = true;
				for (int i = 0; i < 3; i++)
				{
					float o = Axis(origin, i), lo = Axis(min, i), hi = Axis(max, i), step = Axis(d, i);
					inside &= o > lo && o < hi;
					if (Math.Abs(step) < 1e-9f)
					{
						if (o < lo || o > hi)
							exit = float.NegativeInfinity;
						continue;
					}
					float t1 = (lo - o) / step, t2 = (hi - o) / step;
					enter = Math.Max(enter, Math.Min(t1, t2));
					exit = Math.Min(exit, Math.Max(t1, t2));
				}
				if (inside || enter > exit || enter < 0 || enter > distance)
					continue;
				distance = enter;
				found = true;
				hitInfo = new RaycastHit { point = origin + d * enter, distance = enter, transform = c.transform };
			}
			return found;
		}

		/// <summary>True when a collider lies between the two points.</summary>
		public static bool Linecast(Vector3 start, Vector3 end)
		{
			RaycastHit hit;
			return Raycast(start, end - start, out hit, (end - start).magnitude);
		}

		static bool Overlap(Collider a, Collider b)
		{
			Vector3 amin = a.Min, amax = a.Max, bmin = b.Min, bmax = b.Max;
			for (int i = 0; i < 3; i++)
				if (Axis(amin, i) >= Axis(bmax, i) || Axis(bmin, i) >= Axis(amax, i))
					return false;
			return true;
		}

		/// <summary>Whether the collider's object, or one it is a child of, has a Rigidbody.</summary>
		static bool HasBody(Collider c)
		{
			for (Transform t = c.transform; t != null; t = t.parent)
				if (t.GetComponent<Rigidbody>() != null)
					return true;
			return false;
		}

		/// <summary>Gravity, then the trigger messages.</summary>
		internal static void Step()
		{
			List<Collider> live = Colliders();
			foreach (Component c in Engine.components.ToArray())
				if (c is Rigidbody body && !body.m_Gone && body.gameObject.m_Active && body.useGravity && !body.isKinematic)
					Fall(body, live);
			HashSet<(Collider, Collider)> now = new HashSet<(Collider, Collider)>();
			bool[] bodied = live.ConvertAll(HasBody).ToArray();
			for (int i = 0; i < live.Count; i++)
				for (int j = i + 1; j < live.Count; j++)
				{
					Collider a = live[i], b = live[j];
					if (a.gameObject != b.gameObject && (a.isTrigger || b.isTrigger) && (bodied[i] || bodied[j]) && Overlap(a, b))
						now.Add((a, b));
				}
			foreach ((Collider a, Collider b) in now)
			{
				if (!touching.Contains((a, b)))
					Tell(a, b, "OnTriggerEnter");
				Tell(a, b, "OnTriggerStay");
			}
			foreach ((Collider a, Collider b) in touching)
				if (!now.Contains((a, b)) && a && b && a.gameObject.m_Active && b.gameObject.m_Active)
					Tell(a, b, "OnTriggerExit");
			touching.Clear();
			touching.UnionWith(now);
		}

		static void Tell(Collider a, Collider b, string message)
		{
			if (!a || !b)
				return;
			Engine.Deliver(a.gameObject, message, b);
			Engine.Deliver(b.gameObject, message, a);
		}

		/// <summary>Falls at 9.81 m/s^2 until its box rests on top of a collider that is not a trigger and that its middle is above.</summary>
		static void Fall(Rigidbody body, List<Collider> live)
		{
			Transform t = body.transform;
			Collider own = body.GetComponent<Collider>();
			Vector3 min = own != null ? own.Min : t.position, max = own != null ? own.Max : t.position;
			body.fallSpeed += gravity * Time.deltaTime;
			float drop = body.fallSpeed * Time.deltaTime, rest = float.NegativeInfinity;
			foreach (Collider c in live)
			{
				Vector3 cmin = c.Min, cmax = c.Max;
				if (!c.isTrigger && c.gameObject != body.gameObject && min.x < cmax.x && max.x > cmin.x && min.z < cmax.z && max.z > cmin.z
					&& (min.y + max.y) / 2 >= cmax.y && min.y - drop <= cmax.y)
					rest = Math.Max(rest, cmax.y);
			}
			if (rest > float.NegativeInfinity)
			{
				t.position += Vector3.up * (rest - min.y);
				body.fallSpeed = 0;
			}
			else
				t.position += Vector3.down * drop;
		}
	}
}
