// Stand-in for Unity's UnityEngine.Camera: renders nothing; keeps its settings and maps between
// world and screen (Screen's size) with its transform and projection.
using System;

namespace UnityEngine
{
	public class Camera : Behaviour
	{
		public delegate void CameraCallback(Camera cam);

		public float fieldOfView = 60f;
		public bool orthographic;
		public float orthographicSize = 5f;
		public float nearClipPlane = 0.3f;
		public float farClipPlane = 1000f;
		public float depth;
		public int cullingMask = -1;
		public CameraClearFlags clearFlags = CameraClearFlags.Skybox;
		public Color backgroundColor = new Color(0.19f, 0.3f, 0.47f, 0f);

		public static Camera main
		{
			get
			{
				foreach (Object o in FindObjectsOfType(typeof(Camera)))
				{
					var c = (Camera)o;
					if (c.enabled && c.CompareTag("MainCamera")) return c;
				}
				return null;
			}
		}

		float HalfHeight(float z) => orthographic ? orthographicSize : z * (float)Math.Tan(fieldOfView * Mathf.Deg2Rad / 2f);

		public Vector3 WorldToScreenPoint(Vector3 p)
		{
			Vector3 v = Quaternion.Inverse(transform.rotation) * (p - transform.position);
			// Unlike Unity, which maps through the camera's own pixel rect, this stub maps over
			// the whole of Screen's size, so a camera with a smaller viewport rect is treated as
			// full-screen.
			float hh = HalfHeight(v.z), h = Screen.height / 2f;
			if (hh == 0f) return new Vector3(Screen.width / 2f, h, v.z);
			return new Vector3(Screen.width / 2f + v.x / hh * h, h + v.y / hh * h, v.z);
		}

		public Vector3 ScreenToWorldPoint(Vector3 s)
		{
			float hh = HalfHeight(s.z), h = Screen.height / 2f;
			var v = new Vector3((s.x - Screen.width / 2f) / h * hh, (s.y - h) / h * hh, s.z);
			return transform.position + transform.rotation * v;
		}

		public Vector3 WorldToViewportPoint(Vector3 p)
		{
			Vector3 s = WorldToScreenPoint(p);
			return new Vector3(s.x / Screen.width, s.y / Screen.height, s.z);
		}

		public Vector3 ViewportToWorldPoint(Vector3 v) => ScreenToWorldPoint(new Vector3(v.x * Screen.width, v.y * Screen.height, v.z));

		public Ray ScreenPointToRay(Vector3 s)
		{
			Vector3 near = ScreenToWorldPoint(new Vector3(s.x, s.y, nearClipPlane));
			Vector3 far = ScreenToWorldPoint(new Vector3(s.x, s.y, nearClipPlane + 1f));
			return new Ray(near, far - near);
		}
	}
}
