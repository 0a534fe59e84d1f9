// Stand-in for the game engine's cameras, renderers, materials, textures and legacy GUI elements
// (GUITexture, GUIText). Nothing is drawn: cameras map between screen, viewport and world, renderers
// have bounds and materials, and GUI elements have the screen rectangles the engine would draw them in.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Camera : Behaviour
	{
		public bool orthographic;
		public float orthographicSize = 5f;
		public float fieldOfView = 60f;
		public float nearClipPlane = 0.3f;
		public float farClipPlane = 1000f;
		public float depth;
		public int cullingMask = -1;
		public Rect rect = new Rect(0, 0, 1, 1);
		Matrix4x4? customProjection;

		public static Camera[] allCameras
		{
			get { return PlayerLoop.Objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components.OfType<Camera>()).Where(c => c.enabled && !c.destroyed).ToArray(); }
		}

		public Rect pixelRect { get { return new Rect(rect.x * Screen.width, rect.y * Screen.height, rect.width * Screen.width, rect.height * Screen.height); } }
		public float aspect { get { Rect p = pixelRect; return p.height > 0 ? p.width / p.height : 1f; } }

		public Matrix4x4 projectionMatrix
		{
			get
			{
				if (customProjection.HasValue) return customProjection.Value;
				if (!orthographic) return Matrix4x4.Perspective(fieldOfView, aspect, nearClipPlane, farClipPlane);
				float h = orthographicSize, w = h * aspect;
				return Matrix4x4.Ortho(-w, w, -h, h, nearClipPlane, farClipPlane);
			}
			set { customProjection = value; }
		}

		// The camera looks along its +z; view space looks along -z, as in OpenGL.
		public Matrix4x4 worldToCameraMatrix { get { return Matrix4x4.Scale(new Vector3(1, 1, -1)) * Matrix4x4.TRS(transform.position, transform.rotation, Vector3.one).inverse; } }

		public Vector3 WorldToViewportPoint(Vector3 p)
		{
			Vector3 view = worldToCameraMatrix.MultiplyPoint(p);
			Vector3 ndc = projectionMatrix.MultiplyPoint(view);
			return new Vector3(ndc.x * 0.5f + 0.5f, ndc.y * 0.5f + 0.5f, -view.z);
		}
		public Vector3 WorldToScreenPoint(Vector3 p) { return ViewportToScreenPoint(WorldToViewportPoint(p)); }

		public Vector3 ViewportToWorldPoint(Vector3 v)
		{
			Ray r = ViewportPointToRay(v);
			// the point at view depth v.z along the ray
			float along = Vector3.Dot(r.direction, transform.forward);
			return r.origin + r.direction * ((v.z - Vector3.Dot(r.origin - transform.position, transform.forward)) / (along == 0 ? 1 : along));
		}
		public Vector3 ScreenToWorldPoint(Vector3 s) { return ViewportToWorldPoint(ScreenToViewportPoint(s)); }
		public Vector3 ScreenToViewportPoint(Vector3 s)
		{
			Rect p = pixelRect;
			return new Vector3((s.x - p.x) / p.width, (s.y - p.y) / p.height, s.z);
		}
		public Vector3 ViewportToScreenPoint(Vector3 v)
		{
			Rect p = pixelRect;
			return new Vector3(p.x + v.x * p.width, p.y + v.y * p.height, v.z);
		}

		public Ray ScreenPointToRay(Vector3 s) { return ViewportPointToRay(ScreenToViewportPoint(s)); }
		public Ray ViewportPointToRay(Vector3 v)
		{
			Matrix4x4 inv = (projectionMatrix * worldToCameraMatrix).inverse;
			Vector3 near = inv.MultiplyPoint(new Vector3(v.x * 2 - 1, v.y * 2 - 1, -1));
			Vector3 far = inv.MultiplyPoint(new Vector3(v.x * 2 - 1, v.y * 2 - 1, 1));
			return new Ray(near, far - near);
		}
	}

	public class Shader : Object
	{
		public static Shader Find(string name) { return new Shader { name = name }; }
	}

	public class Material : Object
	{
		readonly Dictionary<string, Vector2> offsets = new Dictionary<string, Vector2>();
		public Texture mainTexture;
		public Color color = Color.white;
		public Shader shader;
		public Material() { }
		public Material(Material source) { mainTexture = source.mainTexture; color = source.color; shader = source.shader; }
		public void SetTextureOffset(string propertyName, Vector2 offset) { offsets[propertyName] = offset; }
		public Vector2 GetTextureOffset(string propertyName) { return offsets.TryGetValue(propertyName, out Vector2 v) ? v : new Vector2(0, 0); }
	}

	public class Renderer : Component
	{
		Material m_material;
		public bool enabled = true;
		public Material material { get { return m_material ?? (m_material = new Material()); } set { m_material = value; } }
		/// <summary>A unit quad (or cube) under the object's transform.</summary>
		public Bounds bounds { get { return new Bounds(transform.position, transform.lossyScale); } }
		internal override Component CloneComponent()
		{
			var r = (Renderer)base.CloneComponent();
			if (m_material != null) r.m_material = new Material(m_material);
			return r;
		}
	}
	public class MeshRenderer : Renderer { }

	public class Texture : Object
	{
		public virtual int width { get; set; }
		public virtual int height { get; set; }
	}

	/// <summary>A texture without image data: every pixel reads as blank opaque white.</summary>
	public class Texture2D : Texture
	{
		public Texture2D(int width, int height) { this.width = width; this.height = height; }
		public Color GetPixel(int x, int y) { return Color.white; }
	}

	public class GUIElement : Behaviour
	{
		public virtual Rect GetScreenRect() { return new Rect(); }
		public bool HitTest(Vector3 screenPosition) { return GetScreenRect().Contains(screenPosition); }
	}

	public class GUILayer : Behaviour { }

	/// <summary>A picture on the screen: centred at the transform's viewport position, its size the
	/// transform's scale (a fraction of the screen) plus the pixel inset.</summary>
	public class GUITexture : GUIElement
	{
		public Texture texture;
		public Rect pixelInset;
		public Color color = new Color(0.5f, 0.5f, 0.5f, 0.5f);
		public override Rect GetScreenRect()
		{
			Vector3 p = transform.position, s = transform.lossyScale;
			float w = Screen.width, h = Screen.height;
			return new Rect(p.x * w - s.x * w * 0.5f + pixelInset.x, p.y * h - s.y * h * 0.5f + pixelInset.y,
				s.x * w + pixelInset.width, s.y * h + pixelInset.height);
		}
	}

	public enum TextAnchor { UpperLeft, UpperCenter, UpperRight, MiddleLeft, MiddleCenter, MiddleRight, LowerLeft, LowerCenter, LowerRight }

	/// <summary>A text on the screen; its rectangle assumes glyphs half as wide as the font size.</summary>
	public class GUIText : GUIElement
	{
		public string text = string.Empty;
		public int fontSize;
		public float lineSpacing = 1f;
		public Vector2 pixelOffset;
		public TextAnchor anchor = TextAnchor.UpperLeft;
		public Color color = Color.white;
		public override Rect GetScreenRect()
		{
			string[] lines = (text ?? "").Split('\n');
			float size = fontSize > 0 ? fontSize : 16;
			float width = lines.Max(l => l.Length) * size * 0.5f, height = lines.Length * size * lineSpacing;
			Vector3 p = transform.position;
			float x = p.x * Screen.width + pixelOffset.x, y = p.y * Screen.height + pixelOffset.y;
			int a = (int)anchor;
			x -= (a % 3) * width / 2;
			y -= (2 - a / 3) * height / 2;
			return new Rect(x, y, width, height);
		}
	}
}
