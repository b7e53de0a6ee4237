// Stand-in for the engine (Unity): rendering types as plain holders of the values set on them; nothing is drawn.
using System.Collections.Generic;

namespace UnityEngine
{
	public class Material : Object
	{
		public Texture mainTexture { get; set; }

		public Color color { get; set; } = Color.white;

		private readonly Dictionary<string, Texture> mTextures = new Dictionary<string, Texture>();

		/// <summary>
		/// The texture is only stored under its name and never read back, so setting "_MainTex"
		/// leaves mainTexture unchanged, unlike Unity, where mainTexture is that property.
		/// </summary>
		public void SetTexture(string propertyName, Texture texture) { mTextures[propertyName] = texture; }
	}

	public class Renderer : Component
	{
		private Material[] mMaterials = new Material[0];

		public bool enabled { get; set; } = true;

		public Material material
		{
			// Returns the shared first material itself, unlike Unity, where reading material gives
			// this renderer its own copy the first time.
			get { return mMaterials.Length > 0 ? mMaterials[0] : null; }
			set { mMaterials = new[] { value }; }
		}

		public Material[] materials { get { return mMaterials; } set { mMaterials = value; } }
	}

	public class MeshRenderer : Renderer
	{
	}

	public class Camera : Behaviour
	{
		public static Camera main
		{
			get
			{
				foreach (Object o in FindObjectsOfType(typeof(Camera)))
				{
					Camera c = (Camera)o;
					if (c.enabled && c.tag == "MainCamera") return c;
				}
				return null;
			}
		}

		public static Camera current { get; internal set; }

		public bool orthographic { get; set; }

		public float orthographicSize { get; set; } = 5f;

		public float fieldOfView { get; set; } = 60f;

		public float nearClipPlane { get; set; } = 0.3f;

		public int cullingMask { get; set; } = -1;

		public Rect rect { get; set; } = new Rect(0f, 0f, 1f, 1f);

		public Rect pixelRect
		{
			get { Rect r = rect; return new Rect(r.x * Screen.width, r.y * Screen.height, r.width * Screen.width, r.height * Screen.height); }
		}

		public float aspect { get { Rect p = pixelRect; return p.height == 0f ? 1f : p.width / p.height; } }

		public int pixelWidth { get { return (int)pixelRect.width; } }

		public int pixelHeight { get { return (int)pixelRect.height; } }

		// Camera space looks down its negative z axis (as the engine's), so the transform's frame with z flipped, unscaled.
		public Matrix4x4 cameraToWorldMatrix
		{
			get { return Matrix4x4.TRS(transform.position, transform.rotation, new Vector3(1f, 1f, -1f)); }
		}

		// Half the view's width and height at distance 1 (perspective) or at any distance (orthographic).
		private Vector2 halfExtent
		{
			get
			{
				float h = orthographic ? orthographicSize : (float)System.Math.Tan(fieldOfView * 0.5f * Mathf.Deg2Rad);
				return new Vector2(h * aspect, h);
			}
		}

		public Vector3 WorldToViewportPoint(Vector3 position)
		{
			Vector3 q = Quaternion.Inverse(transform.rotation) * (position - transform.position);
			Vector2 half = halfExtent;
			float scale = orthographic || q.z == 0f ? 1f : q.z;
			return new Vector3((q.x / (half.x * scale) + 1f) * 0.5f, (q.y / (half.y * scale) + 1f) * 0.5f, q.z);
		}

		public Vector3 WorldToScreenPoint(Vector3 position) { return ViewportToScreenPoint(WorldToViewportPoint(position)); }

		private Vector3 ViewportToScreenPoint(Vector3 position)
		{
			Rect p = pixelRect;
			return new Vector3(p.x + position.x * p.width, p.y + position.y * p.height, position.z);
		}

		private Vector3 ScreenToViewportPoint(Vector3 position)
		{
			Rect p = pixelRect;
			return new Vector3((position.x - p.x) / p.width, (position.y - p.y) / p.height, position.z);
		}

		public Vector3 ViewportToWorldPoint(Vector3 position)
		{
			Vector2 half = halfExtent;
			float scale = orthographic ? 1f : position.z;
			Vector3 local = new Vector3((position.x * 2f - 1f) * half.x * scale, (position.y * 2f - 1f) * half.y * scale, position.z);
			return transform.position + transform.rotation * local;
		}

		public Ray ScreenPointToRay(Vector3 position)
		{
			Vector3 v = ScreenToViewportPoint(position);
			Vector2 half = halfExtent;
			if (orthographic)
			{
				Vector3 origin = ViewportToWorldPoint(new Vector3(v.x, v.y, nearClipPlane));
				return new Ray(origin, transform.forward);
			}
			Vector3 direction = transform.rotation * new Vector3((v.x * 2f - 1f) * half.x, (v.y * 2f - 1f) * half.y, 1f);
			return new Ray(transform.position + direction * nearClipPlane, direction);
		}
	}

	public class GL
	{
		private static readonly Stack<Matrix4x4> sStack = new Stack<Matrix4x4>();
		private static Matrix4x4 sModelView = Matrix4x4.identity;

		public static void PushMatrix() { sStack.Push(sModelView); }

		public static void PopMatrix() { sModelView = sStack.Count > 0 ? sStack.Pop() : Matrix4x4.identity; }

		public static void LoadIdentity() { sModelView = Matrix4x4.identity; }

		public static void MultMatrix(Matrix4x4 m) { sModelView = sModelView * m; }
	}
}
