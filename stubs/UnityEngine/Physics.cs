// Stand-in for the Unity engine's physics: box colliders aligned with the world axes, triggers,
// rays and rigidbodies that only move by their velocity. No collision response.
using System.Collections.Generic;

namespace UnityEngine
{
	/// <summary>A box around its object, of size times the object's scale.</summary>
	public class Collider : Component
	{
		public Vector3 size = Vector3.one;
		public bool isTrigger;

		Vector3 Half {
			get {
				Vector3 s = Vector3.Scale(size, transform.lossyScale) / 2;
				return new Vector3(Mathf.Abs(s.x), Mathf.Abs(s.y), Mathf.Abs(s.z));
			}
		}
		internal Vector3 min { get { return transform.position - Half; } }
		internal Vector3 max { get { return transform.position + Half; } }
	}

	public class Rigidbody : Component
	{
		public Vector3 velocity;
		public float mass = 1;

		public void AddForce(Vector3 force, ForceMode mode) { velocity += force / mass * Time.fixedDeltaTime; }
	}

	public enum ForceMode { Force }

	public struct Ray
	{
		public Vector3 origin, direction;
		public Ray(Vector3 origin, Vector3 direction) { this.origin = origin; this.direction = direction; }
	}

	public struct RaycastHit
	{
		public Transform transform;
		public float distance;
	}

	public static class Physics
	{
		static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();

		/// <summary>The nearest active collider on the ray that the ray does not start inside.</summary>
		public static bool Raycast(Ray ray, out RaycastHit hit)
		{
			hit = new RaycastHit { distance = float.MaxValue };
			foreach (Collider c in Engine.Live<Collider>()) {
				Vector3 min = c.min, max = c.max;
				float near = float.MinValue, far = float.MaxValue;
				for (int i = 0; i < 3; i++) {
					float o = ray.origin[i], d = ray.direction[i];
					if (d == 0) {
						if (o < min[i] || o > max[i]) far = -1;
						continue;
					}
					float t1 = (min[i] - o) / d, t2 = (max[i] - o) / d;
					near = System.Math.Max(near, System.Math.Min(t1, t2));
					far = System.Math.Min(far, System.Math.Max(t1, t2));
				}
				if (near >= 0 && near <= far && near < hit.distance)
					hit = new RaycastHit { transform = c.transform, distance = near };
			}
			return hit.transform != null;
		}

		static bool Overlap(Collider a, Collider b)
		{
			Vector3 amin = a.min, amax = a.max, bmin = b.min, bmax = b.max;
			for (int i = 0; i < 3; i++)
				if (amax[i] < bmin[i] || bmax[i] < amin[i]) return false;
			return true;
		}

		/// <summary>Moves the rigidbodies, then sends OnTriggerEnter and OnTriggerExit for each pair
		/// of colliders, one of them a trigger, that began or ended to overlap. A collider that was
		/// deactivated or destroyed leaves its pairs without a message.</summary>
		internal static void Step()
		{
			foreach (Rigidbody body in Engine.Live<Rigidbody>())
				body.transform.position += body.velocity * Time.fixedDeltaTime;
			List<Collider> all = Engine.Live<Collider>();
			var now = new HashSet<(Collider, Collider)>();
			for (int i = 0; i < all.Count; i++)
				for (int j = i + 1; j < all.Count; j++)
					if ((all[i].isTrigger || all[j].isTrigger) && Overlap(all[i], all[j]))
						now.Add((all[i], all[j]));
			foreach ((Collider a, Collider b) in now)
				if (!touching.Contains((a, b)) && !touching.Contains((b, a))) Pair(a, b, "OnTriggerEnter");
			foreach ((Collider a, Collider b) in touching)
				if (!now.Contains((a, b)) && !now.Contains((b, a)) && all.Contains(a) && all.Contains(b)) Pair(a, b, "OnTriggerExit");
			touching = now;
		}

		static void Pair(Collider a, Collider b, string message)
		{
			Engine.Send(a.gameObject, message, b);
			Engine.Send(b.gameObject, message, a);
		}

		internal static void Clear() { touching.Clear(); }
	}
}
