// Stand-in for Unity's physics: colliders as axis-aligned boxes (rotation ignored), rigidbodies moved by
// their velocity (no gravity, no solving), collisions with contacts, raycasts with layer masks.
using System.Collections.Generic;

namespace UnityEngine
{
	public partial class Collider
	{
		public bool isTrigger;
		public Bounds bounds { get { Vector3 min, max; Box(out min, out max); return new Bounds((min + max) * 0.5f, max - min); } }

		// World box corners; a collider that is not a box is a point.
		internal virtual void Box(out Vector3 min, out Vector3 max) { min = max = transform.position; }

		// The rigidbody this collider belongs to: its own or the nearest parent's (compound colliders).
		internal Rigidbody Body()
		{
			for (Transform t = transform; t != null; t = t.parent) { var r = t.GetComponent<Rigidbody>(); if (r) return r; }
			return null;
		}

		internal bool Live { get { return this && enabled && gameObject.activeInHierarchy; } }

		public bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance)
		{
			hitInfo = new RaycastHit();
			Vector3 bmin, bmax; Box(out bmin, out bmax);
			float[] o = { ray.origin.x, ray.origin.y, ray.origin.z }, d = { ray.direction.x, ray.direction.y, ray.direction.z };
			float[] lo = { bmin.x, bmin.y, bmin.z }, hi = { bmax.x, bmax.y, bmax.z };
			float tin = float.NegativeInfinity, tout = float.PositiveInfinity;
			for (int i = 0; i < 3; i++)
			{
				if (d[i] == 0) { if (o[i] < lo[i] || o[i] > hi[i]) return false; continue; }
				float t1 = (lo[i] - o[i]) / d[i], t2 = (hi[i] - o[i]) / d[i];
				tin = Mathf.Max(tin, Mathf.Min(t1, t2));
				tout = Mathf.Min(tout, Mathf.Max(t1, t2));
			}
			// A ray that starts inside the box does not hit it, as in Unity.
			if (tin > tout || tin < 0 || tin > maxDistance) return false;
			hitInfo = new RaycastHit { point = ray.origin + ray.direction * tin, distance = tin, collider = this };
			return true;
		}
	}

	public partial class BoxCollider
	{
		public Vector3 center = Vector3.zero;
		public Vector3 size = Vector3.one;

		internal override void Box(out Vector3 min, out Vector3 max)
		{
			Vector3 s = transform.lossyScale, c = transform.TransformPoint(center);
			Vector3 h = new Vector3(Mathf.Abs(size.x * s.x), Mathf.Abs(size.y * s.y), Mathf.Abs(size.z * s.z)) * 0.5f;
			min = c - h; max = c + h;
		}
	}

	public class CharacterController : Collider
	{
		// Unity's default controller size: height 2, radius 0.5, centred on the object.
		internal override void Box(out Vector3 min, out Vector3 max)
		{
			Vector3 h = new Vector3(0.5f, 1f, 0.5f);
			min = transform.position - h; max = transform.position + h;
		}

		// Axis by axis, the motion stops at the face of an enabled, non-trigger box it would enter.
		public void Move(Vector3 motion)
		{
			for (int i = 0; i < 3; i++)
			{
				Vector3 min, max, bmin, bmax, step = Vector3.zero;
				Box(out min, out max);
				float m = motion[i];
				foreach (Collider c in Physics.Colliders())
				{
					if (c.isTrigger || c.gameObject == gameObject) continue;
					c.Box(out bmin, out bmax);
					int j = (i + 1) % 3, k = (i + 2) % 3;
					if (min[j] >= bmax[j] || bmin[j] >= max[j] || min[k] >= bmax[k] || bmin[k] >= max[k]) continue;
					if (m > 0 && max[i] <= bmin[i]) m = Mathf.Min(m, bmin[i] - max[i]);
					if (m < 0 && min[i] >= bmax[i]) m = Mathf.Max(m, bmax[i] - min[i]);
				}
				step[i] = m;
				transform.position += step;
			}
		}
	}

	public partial class Rigidbody
	{
		public Vector3 velocity;
		public bool freezeRotation;
	}

	public struct ContactPoint
	{
		public Vector3 point;
		public Vector3 normal;
	}

	public class Collision
	{
		public ContactPoint[] contacts;
		public Transform transform;
		public GameObject gameObject { get { return transform.gameObject; } }
	}

	public struct RaycastHit
	{
		public Vector3 point;
		public float distance;
		internal Collider collider;
	}

	public static class Physics
	{
		const int DefaultLayers = ~4;   // all but Ignore Raycast

		public static bool Raycast(Ray ray, out RaycastHit hitInfo) { return Raycast(ray, out hitInfo, float.PositiveInfinity, DefaultLayers); }

		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float distance, int layerMask)
		{
			return Raycast(new Ray(origin, direction), out hitInfo, distance, layerMask);
		}

		// The nearest hit among the enabled colliders whose layer is in the mask.
		public static bool Raycast(Ray ray, out RaycastHit hitInfo, float distance, int layerMask)
		{
			hitInfo = new RaycastHit();
			bool found = false;
			foreach (Collider c in Colliders())
			{
				RaycastHit h;
				if ((layerMask & (1 << c.gameObject.layer)) != 0 && c.Raycast(ray, out h, distance) && (!found || h.distance < hitInfo.distance))
				{ hitInfo = h; found = true; }
			}
			return found;
		}

		internal static List<Collider> Colliders()
		{
			var list = new List<Collider>();
			foreach (Collider c in Object.FindObjectsOfType(typeof(BoxCollider))) if (c.Live) list.Add(c);
			return list;
		}
	}
}
