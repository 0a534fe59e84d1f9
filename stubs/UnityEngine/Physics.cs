// Stand-in for the game engine's colliders and ray casts (Collider, BoxCollider, Physics.Raycast,
// RaycastHit). A collider is a box in its object's local space; a ray is tested against every enabled
// collider on an active object whose layer is in the mask, and the nearest hit wins.
using System;
using System.Linq;

namespace UnityEngine
{
	public class Collider : Component
	{
		public bool enabled = true;
		internal virtual Bounds LocalBox { get { return new Bounds(Vector3.zero, Vector3.one); } }
		public Bounds bounds { get { Bounds b = LocalBox; return new Bounds(transform.TransformPoint(b.center), Vector3.Scale(b.size, transform.lossyScale)); } }
	}

	public class BoxCollider : Collider
	{
		public Vector3 center;
		public Vector3 size = Vector3.one;
		internal override Bounds LocalBox { get { return new Bounds(center, size); } }
	}

	public struct RaycastHit
	{
		public Vector3 point;
		public Vector3 normal;
		public float distance;
		/// <summary>Where the ray met the box, as (0..1, 0..1) across its x and y extent.</summary>
		public Vector2 textureCoord;
		public Collider collider { get; internal set; }
		public Transform transform { get { return collider != null ? collider.transform : null; } }
	}

	public static class Physics
	{
		public const int DefaultRaycastLayers = ~(1 << 2);

		public static bool Raycast(Ray ray, out RaycastHit hit) { return Raycast(ray, out hit, float.PositiveInfinity, DefaultRaycastLayers); }
		public static bool Raycast(Ray ray, out RaycastHit hit, float maxDistance) { return Raycast(ray, out hit, maxDistance, DefaultRaycastLayers); }
		public static bool Raycast(Ray ray, out RaycastHit hit, float maxDistance, int layerMask)
		{
			hit = new RaycastHit();
			bool found = false;
			foreach (var col in PlayerLoop.Objects.Where(o => o.activeInHierarchy && (layerMask & (1 << o.layer)) != 0)
				.SelectMany(o => o.components.OfType<Collider>()).Where(c => c.enabled && !c.destroyed).ToList())
			{
				if (Intersect(col, ray, out RaycastHit h) && h.distance <= maxDistance && (!found || h.distance < hit.distance))
				{
					hit = h;
					found = true;
				}
			}
			return found;
		}

		// The ray in the collider's local space against its box (slab test).
		static bool Intersect(Collider col, Ray ray, out RaycastHit hit)
		{
			hit = new RaycastHit();
			Matrix4x4 toLocal = col.transform.worldToLocalMatrix;
			Vector3 o = toLocal.MultiplyPoint(ray.origin), d = toLocal.MultiplyVector(ray.direction);
			Bounds box = col.LocalBox;
			Vector3 min = box.min, max = box.max;
			float tMin = float.NegativeInfinity, tMax = float.PositiveInfinity;
			int axis = 0;
			for (int i = 0; i < 3; i++)
			{
				if (Math.Abs(d[i]) < 1e-9f)
				{
					if (o[i] < min[i] - 1e-5f || o[i] > max[i] + 1e-5f) return false;
					continue;
				}
				float t1 = (min[i] - o[i]) / d[i], t2 = (max[i] - o[i]) / d[i];
				if (t1 > t2) { float t = t1; t1 = t2; t2 = t; }
				if (t1 > tMin) { tMin = t1; axis = i; }
				if (t2 < tMax) tMax = t2;
				if (tMin > tMax) return false;
			}
			if (tMax < 0) return false;
			float tHit = tMin >= 0 ? tMin : 0;
			Vector3 local = o + d * tHit;
			hit.point = col.transform.TransformPoint(local);
			hit.distance = Vector3.Distance(ray.origin, hit.point);
			Vector3 n = Vector3.zero; n[axis] = d[axis] > 0 ? -1 : 1;
			hit.normal = col.transform.TransformDirection(n);
			hit.textureCoord = new Vector2(
				box.size.x > 0 ? Mathf.Clamp01((local.x - min.x) / box.size.x) : 0,
				box.size.y > 0 ? Mathf.Clamp01((local.y - min.y) / box.size.y) : 0);
			hit.collider = col;
			return true;
		}
	}
}
