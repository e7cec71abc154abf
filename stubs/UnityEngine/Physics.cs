// Stands in for the Unity engine's physics: colliders, trigger enter/exit by overlapping boxes,
// and Raycast, which hits the collider of the object the host touched when the ray's camera shows it.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Collider : Behaviour
	{
		public bool isTrigger;
		internal virtual Vector3 Extents { get { return Vector3.zero; } }
		internal virtual Vector3 Center { get { return Vector3.zero; } }
	}

	public class BoxCollider : Collider
	{
		public Vector3 center = Vector3.zero;
		public Vector3 size = Vector3.one;
		internal override Vector3 Extents { get { return Vector3.Scale(size, transform.lossyScale) / 2f; } }
		internal override Vector3 Center { get { return center; } }
	}

	public class CapsuleCollider : Collider
	{
		public Vector3 center = Vector3.zero;
		public float radius = 0.5f;
		public float height = 2f;
		internal override Vector3 Extents
		{
			get
			{
				Vector3 s = transform.lossyScale;
				float r = radius * System.Math.Max(System.Math.Abs(s.x), System.Math.Abs(s.z));
				return new Vector3(r, System.Math.Max(height / 2f * System.Math.Abs(s.y), r), r);
			}
		}
		internal override Vector3 Center { get { return center; } }
	}

	public static class Physics
	{
		static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();

		public static bool Raycast(Ray ray, out RaycastHit hitInfo) { return Raycast(ray, out hitInfo, Mathf.Infinity); }
		/// <summary>
		/// The ray's origin, direction and the distance are ignored: only the touched object's
		/// collider can be hit, and only when the ray comes from the touch point. Unity casts
		/// against every collider in the scene.
		/// </summary>
		public static bool Raycast(Ray ray, out RaycastHit hitInfo, float distance)
		{
			hitInfo = default;
			GameObject target = Input.target;
			if (!Input.touching || target == null || !target.activeInHierarchy) return false;
			if ((ray.screenPoint - (Vector2)Input.mouse).magnitude > 1f || (ray.camera != null && !Camera.Shows(ray.camera, target))) return false;
			Collider col = target.GetComponent<Collider>();
			if (col == null || !col.enabled) return false;
			hitInfo.collider = col;
			return true;
		}

		// After each FixedUpdate: OnTriggerEnter/OnTriggerExit(Collider) for a trigger and a collider whose boxes begin or cease to overlap.
		internal static void Step()
		{
			var all = new List<(Collider c, Vector3 min, Vector3 max)>();
			foreach (var go in Engine.objects)
				if (go.activeInHierarchy)
					foreach (var comp in go.components)
						if (comp is Collider c && c.enabled)
						{
							Vector3 mid = c.transform.TransformPoint(c.Center), e = c.Extents;
							e = new Vector3(System.Math.Abs(e.x), System.Math.Abs(e.y), System.Math.Abs(e.z));
							all.Add((c, mid - e, mid + e));
						}
			var now = new HashSet<(Collider, Collider)>();
			// Trigger pairs come from overlapping axis-aligned boxes alone, with capsules boxed
			// too, and no Rigidbody is needed. Unity needs a Rigidbody on one of the two objects
			// and uses the colliders' true shapes.
			foreach (var a in all)
				if (a.c.isTrigger)
					foreach (var b in all)
						if (!ReferenceEquals(a.c.gameObject, b.c.gameObject) && (!b.c.isTrigger || a.c.GetHashCode() < b.c.GetHashCode())
							&& a.min.x <= b.max.x && b.min.x <= a.max.x && a.min.y <= b.max.y && b.min.y <= a.max.y && a.min.z <= b.max.z && b.min.z <= a.max.z)
							now.Add((a.c, b.c));
			var was = touching;
			touching = now;
			foreach (var p in now.Where(p => !was.Contains(p)).ToList()) Notify(p, "OnTriggerEnter");
			foreach (var p in was.Where(p => !now.Contains(p)).ToList()) Notify(p, "OnTriggerExit");
		}

		static void Notify((Collider a, Collider b) p, string message)
		{
			if (!p.a.destroyed && p.a.gameObject.activeInHierarchy) Engine.Send(p.a.gameObject, message, p.b);
			if (!p.b.destroyed && p.b.gameObject.activeInHierarchy) Engine.Send(p.b.gameObject, message, p.a);
		}

		internal static void Clear() { touching.Clear(); }
	}
}
