// Stands in for the Unity engine's Camera, Renderer, Material and Texture2D.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public sealed class Camera : Behaviour
	{
		// The enabled camera tagged MainCamera.
		public static Camera main { get { return allCameras().FirstOrDefault(c => c.CompareTag("MainCamera")); } }

		internal static IEnumerable<Camera> allCameras()
		{
			return Engine.objects.Where(go => !go.destroyed && go.activeInHierarchy).SelectMany(go => go.components.OfType<Camera>()).Where(c => c.enabled);
		}

		// A camera shows the objects under its own root; objects under a root without a camera are shown by the main camera.
		internal static bool Shows(Camera cam, GameObject target)
		{
			Transform root = target.transform.root;
			if (ReferenceEquals(cam.transform.root, root)) return true;
			return !allCameras().Any(c => ReferenceEquals(c.transform.root, root)) && cam == main;
		}

		// A 60 degree perspective over the 1920x1080 screen; z is the depth in front of the camera.
		static float Focal { get { return Screen.height / 2f / (float)Math.Tan(Math.PI / 6); } }

		public Vector3 WorldToScreenPoint(Vector3 p)
		{
			Vector3 c = Quaternion.Inverse(transform.rotation) * (p - transform.position);
			float z = Math.Abs(c.z) < 1e-5f ? 1e-5f : c.z;
			return new Vector3(c.x * Focal / z + Screen.width / 2f, c.y * Focal / z + Screen.height / 2f, c.z);
		}

		public Vector3 ScreenToWorldPoint(Vector3 s)
		{
			var c = new Vector3((s.x - Screen.width / 2f) * s.z / Focal, (s.y - Screen.height / 2f) * s.z / Focal, s.z);
			return transform.position + transform.rotation * c;
		}

		public Ray ScreenPointToRay(Vector3 s)
		{
			Vector3 far = ScreenToWorldPoint(new Vector3(s.x, s.y, 1f));
			return new Ray { origin = transform.position, direction = (far - transform.position).normalized, camera = this, screenPoint = s };
		}
	}

	public class Renderer : Behaviour
	{
		Material instance;
		internal bool visible;

		// Each renderer gets its own material on first use.
		public Material material { get { return instance ?? (instance = new Material()); } set { instance = value; } }

		// At the end of each frame: OnBecameVisible/OnBecameInvisible when a renderer starts or stops showing.
		internal static void CheckVisibility()
		{
			foreach (var go in Engine.objects.ToArray())
				for (int i = 0; i < go.components.Count; i++)
				{
					if (!(go.components[i] is Renderer r)) continue;
					bool v = !go.destroyed && go.activeInHierarchy && r.enabled;
					if (v == r.visible) continue;
					r.visible = v;
					Engine.Send(go, v ? "OnBecameVisible" : "OnBecameInvisible", null);
				}
		}
	}

	public sealed class MeshRenderer : Renderer { }

	public class Material : Object
	{
		public Color color = Color.white;
		public Texture2D mainTexture;

		public void SetTexture(string propertyName, Texture2D texture) { if (propertyName == "_MainTex") mainTexture = texture; }
	}

	public class Texture2D : Object
	{
		public Texture2D(int width, int height) { this.width = width; this.height = height; }
		public int width { get; }
		public int height { get; }
	}
}
