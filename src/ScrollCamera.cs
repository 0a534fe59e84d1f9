/*
 * Scrolls a perspective view sideways by shifting the camera's projection off-center instead of
 * moving the camera, and moves the cursor and background objects by the same pixel count. Scroll
 * accumulates the shift in x, and SetVanishingPoint rebuilds the projection matrix from it; Reset
 * recenters the projection.
 */
using System;
using Boo.Lang.Runtime;
using UnityScript.Lang;
using UnityEngine;

    [Serializable]
	public class ScrollCamera : MonoBehaviour
	{
		public UnityEngine.GameObject background;
		public UnityEngine.GameObject cursor;
		public UnityEngine.GameObject btn_interact;
		public UnityEngine.GameObject btn_look;
		public UnityEngine.GameObject scrollPanel;
		public float xOffset;
		public float x;

		//hier wird angefangen
		public virtual void Awake()
		{
			this.scrollPanel = UnityEngine.GameObject.Find("ScrollPanel");
			this.cursor = ((MainGameScript)UnityEngine.GameObject.Find("Main").GetComponent(typeof(MainGameScript))).GuiCursor;
		}
	
		public virtual void Start()
		{
		}
	
		public virtual void Scroll(int pixel)
		{
			// Example: a field of view of 60 gives xOffset ≈ 3.28, so Scroll(100) adds about
			// 0.00496 to x.
			this.xOffset = ((Camera)((UnityEngine.Component)this).GetComponent<Camera>()).fieldOfView/18.288f;
			this.x += this.xOffset * pixel * 0.0000151f;
			this.cursor.transform.Translate(pixel, 0, 0);
			this.SetVanishingPoint(((UnityEngine.Component)this).gameObject.GetComponent<Camera>(), new UnityEngine.Vector2(this.x, 0f));
			this.background.transform.Translate(pixel, 0, 0);
		}
	
		public virtual void Reset()
		{
			// Only the projection is recentered; x keeps its sum, so the next Scroll continues
			// from it.
			this.SetVanishingPoint(((UnityEngine.Component)this).gameObject.GetComponent<Camera>(), new UnityEngine.Vector2(0, 0));
		}
	
		public virtual void Update()
		{
		}
	
		public virtual void SetVanishingPoint(UnityEngine.Camera cam, UnityEngine.Vector2
		perspectiveOffset)
		{
			UnityEngine.Matrix4x4 projectionMatrix = cam.projectionMatrix;
			// m00 equals 2·near/width, so width and height are recovered from the current matrix;
			// PerspectiveOffCenter keeps them, so repeated calls set the offset absolutely instead
			// of adding up.
			float x = projectionMatrix.m00;
			float width = 2.0f * cam.nearClipPlane / x;
			float y = projectionMatrix.m11;
			float height = 2.0f * cam.nearClipPlane / y;
			float left = -width / 2.0f - perspectiveOffset.x;
			float num = left + width;
			float bottom = -height / 2.0f - perspectiveOffset.y;
			float num2 = bottom + height;
			cam.projectionMatrix = PerspectiveOffCenter(left, num, bottom, num2,
			cam.nearClipPlane, cam.farClipPlane);
		}
	
		/// <summary>
		/// Builds the standard OpenGL-style off-center perspective matrix, as glFrustum does, for
		/// the given near-plane rectangle.
		/// </summary>
		public static UnityEngine.Matrix4x4 PerspectiveOffCenter(float left, float right,
		float bottom, float top, float near, float far)
		{
			float x = 2.0f * near / (right - left);
			float y = 2.0f * near / (top - bottom);
			float z = (right + left) / (right - left);
			float num = (top + bottom) / (top - bottom);
			float num2 = -(far + near) / (far - near);
			float num3 = -(2.0f * far * near) / (far - near);
			float y2 = -1.0f;
			UnityEngine.Matrix4x4 result = new UnityEngine.Matrix4x4();
			result.m00 = x;
			result.m01 = 0f;
			result.m02 = z;
			result.m03 = 0f;
			result.m10 = 0f;
			result.m11 = y;
			result.m12 = num;
			result.m13 = 0f;
			result.m20 = 0f;
			result.m21 = 0f;
			result.m22 = num2;
			result.m23 = num3;
			result.m30 = 0f;
			result.m31 = 0f;
			result.m32 = y2;
			result.m33 = 0f;
			return result;
		}

		public virtual void Main()
		{
		}
	}
