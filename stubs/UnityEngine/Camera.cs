// Stand-in for the Unity engine's Camera: its settings kept as set, and screen/world conversions with the
// real projection (perspective or orthographic) from its transform; renders nothing.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Camera : Behaviour
	{
		public float fieldOfView { get; set; } = 60f;
		public bool orthographic { get; set; }
		public float orthographicSize { get; set; } = 5f;
		public float nearClipPlane { get; set; } = 0.3f;
		public float farClipPlane { get; set; } = 1000f;
		public float depth { get; set; }
		public int cullingMask { get; set; } = -1;
		public Color backgroundColor { get; set; } = new Color(0.19f, 0.3f, 0.47f, 0f);
		public RenderTexture targetTexture { get; set; }
		public Rect rect { get; set; } = new Rect(0f, 0f, 1f, 1f);

		public int pixelWidth { get { return targetTexture != null ? targetTexture.width : (int)(Screen.width * rect.width); } }
		public int pixelHeight { get { return targetTexture != null ? targetTexture.height : (int)(Screen.height * rect.height); } }
		float m_Aspect = -1f;

		public float aspect
		{
			get { return m_Aspect > 0f ? m_Aspect : pixelHeight == 0 ? 1f : (float)pixelWidth / pixelHeight; }
			set { m_Aspect = value; }
		}

		static List<Camera> Enabled()
		{
			List<Camera> list = new List<Camera>();
			foreach (Object o in StandInWorld.FindObjects(typeof(Camera), false))
				if (((Camera)o).enabled) list.Add((Camera)o);
			list.Sort((a, b) => a.depth.CompareTo(b.depth));
			return list;
		}

		/** The first enabled camera tagged "MainCamera". */
		public static Camera main
		{
			get
			{
				foreach (Camera c in Enabled()) if (c.CompareTag("MainCamera")) return c;
				return null;
			}
		}

		public static Camera[] allCameras { get { return Enabled().ToArray(); } }
		public static int allCamerasCount { get { return Enabled().Count; } }

		/// <summary>
		/// Render only fills the target texture's colour with backgroundColor and draws no scene,
		/// unlike Unity, which renders the camera's view.
		/// </summary>
		public void Render() { if (targetTexture != null) targetTexture.m_Color = backgroundColor; }

		float HalfHeight(float distance)
		{
			return orthographic ? orthographicSize : distance * (float)Math.Tan(fieldOfView * Math.PI / 360.0);
		}

		/// <summary>
		/// Screen positions are measured from the screen's corner here, so rect.x and rect.y have
		/// no effect, whereas Unity measures them from the camera's pixel rect.
		/// </summary>
		public Vector3 ScreenToWorldPoint(Vector3 p)
		{
			float hh = HalfHeight(p.z), hw = hh * aspect;
			Vector3 local = new Vector3((p.x / Math.Max(1, pixelWidth) * 2f - 1f) * hw, (p.y / Math.Max(1, pixelHeight) * 2f - 1f) * hh, p.z);
			return transform.position + transform.rotation * local;
		}

		public Vector3 WorldToScreenPoint(Vector3 p)
		{
			Vector3 local = Quaternion.Inverse(transform.rotation) * (p - transform.position);
			float hh = HalfHeight(local.z), hw = hh * aspect;
			if (hh == 0f) return new Vector3(0f, 0f, local.z);
			return new Vector3((local.x / hw + 1f) / 2f * pixelWidth, (local.y / hh + 1f) / 2f * pixelHeight, local.z);
		}

		public Vector3 WorldToViewportPoint(Vector3 p)
		{
			Vector3 s = WorldToScreenPoint(p);
			return new Vector3(s.x / Math.Max(1, pixelWidth), s.y / Math.Max(1, pixelHeight), s.z);
		}

		public Ray ScreenPointToRay(Vector3 p)
		{
			if (orthographic)
			{
				Vector3 o = ScreenToWorldPoint(new Vector3(p.x, p.y, nearClipPlane));
				return new Ray(o, transform.rotation * Vector3.forward);
			}
			// A perspective ray starts at the camera's position in this stub, whereas Unity starts
			// it on the near clip plane.
			Vector3 far = ScreenToWorldPoint(new Vector3(p.x, p.y, 1f));
			return new Ray(transform.position, far - transform.position);
		}
	}
}
