// Stand-in for the engine (Unity): colliders, rays and ray casts against the box colliders in the scene.
namespace UnityEngine
{
	public class Collider : Component
	{
		public bool enabled { get; set; } = true;

		/// <summary>
		/// A collider type that does not override bounds and raycast, as BoxCollider does, has
		/// zero-size bounds here and is never hit, unlike Unity's colliders, which have shapes.
		/// </summary>
		public virtual Bounds bounds { get { return new Bounds(transform.position, Vector3.zero); } }

		internal virtual bool raycast(Ray ray, float maxDistance, out RaycastHit hit)
		{
			hit = new RaycastHit();
			return false;
		}
	}

	public class BoxCollider : Collider
	{
		public Vector3 center { get; set; } = Vector3.zero;

		public Vector3 size { get; set; } = Vector3.one;

		public override Bounds bounds
		{
			get
			{
				Matrix4x4 m = transform.localToWorldMatrix;
				Vector3 half = size * 0.5f;
				Bounds b = new Bounds(m.MultiplyPoint3x4(center - half), Vector3.zero);
				for (int i = 1; i < 8; i++)
				{
					Vector3 corner = center + new Vector3((i & 1) == 0 ? -half.x : half.x, (i & 2) == 0 ? -half.y : half.y, (i & 4) == 0 ? -half.z : half.z);
					b.Encapsulate(m.MultiplyPoint3x4(corner));
				}
				return b;
			}
		}

		// Slab test in the box's own space, so rotated and scaled boxes are hit where they are.
		internal override bool raycast(Ray ray, float maxDistance, out RaycastHit hit)
		{
			hit = new RaycastHit();
			Matrix4x4 toLocal = transform.worldToLocalMatrix;
			Vector3 o = toLocal.MultiplyPoint3x4(ray.origin) - center;
			Vector3 d = toLocal.MultiplyVector(ray.direction);
			Vector3 half = size * 0.5f;
			float tMin = float.NegativeInfinity;
			float tMax = float.PositiveInfinity;
			for (int axis = 0; axis < 3; axis++)
			{
				if (Mathf.Abs(d[axis]) < 1E-9f)
				{
					if (o[axis] < -Mathf.Abs(half[axis]) || o[axis] > Mathf.Abs(half[axis])) return false;
					continue;
				}
				float t1 = (-half[axis] - o[axis]) / d[axis];
				float t2 = (half[axis] - o[axis]) / d[axis];
				if (t1 > t2) { float t = t1; t1 = t2; t2 = t; }
				tMin = Mathf.Max(tMin, t1);
				tMax = Mathf.Min(tMax, t2);
				if (tMin > tMax) return false;
			}
			if (tMax < 0f) return false;
			// A ray that starts inside the box hits it here at distance 0, unlike Unity, where a
			// ray cast does not detect a collider its origin is inside.
			float tLocal = tMin >= 0f ? tMin : 0f;
			Vector3 point = transform.localToWorldMatrix.MultiplyPoint3x4(o + d * tLocal + center);
			float distance = (point - ray.origin).magnitude;
			if (distance > maxDistance) return false;
			hit.distance = distance;
			hit.collider = this;
			return true;
		}
	}

	public struct Ray
	{
		private Vector3 mOrigin;
		private Vector3 mDirection;

		public Ray(Vector3 origin, Vector3 direction)
		{
			mOrigin = origin;
			mDirection = direction.normalized;
		}

		public Vector3 origin { get { return mOrigin; } }

		public Vector3 direction { get { return mDirection; } }
	}

	public struct RaycastHit
	{
		public float distance { get; set; }

		public Collider collider { get; set; }
	}

	public struct LayerMask
	{
		private int mMask;

		public int value { get { return mMask; } set { mMask = value; } }

		public static implicit operator int(LayerMask mask) { return mask.mMask; }

		public static implicit operator LayerMask(int intVal) { return new LayerMask { mMask = intVal }; }
	}

	public class Physics
	{
		public const int DefaultRaycastLayers = -5;

		public static bool Raycast(Ray ray, out RaycastHit hitInfo) { return Raycast(ray, out hitInfo, float.PositiveInfinity, DefaultRaycastLayers); }

		// The nearest enabled collider on an active object whose layer is in the mask.
		public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance, int layerMask)
		{
			hitInfo = new RaycastHit();
			bool found = false;
			foreach (Object o in Engine.findObjects(typeof(Collider)))
			{
				Collider c = (Collider)o;
				if (!c.enabled || (layerMask & (1 << c.gameObject.layer)) == 0) continue;
				RaycastHit hit;
				if (c.raycast(ray, maxDistance, out hit) && (!found || hit.distance < hitInfo.distance))
				{
					hitInfo = hit;
					found = true;
				}
			}
			return found;
		}
	}
}
