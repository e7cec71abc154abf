// Stands in for the Unity engine's Input: keys and touches the host gives through Engine.PressKey and Engine.Touch,
// each down for one frame.
using System.Collections.Generic;

namespace UnityEngine
{
	/// <summary>
	/// Only Space and Escape exist here, unlike Unity's KeyCode, which names every key.
	/// </summary>
	public enum KeyCode { Space = 32, Escape = 27 }
	public enum TouchPhase { Began = 0 }

	public struct Touch
	{
		public TouchPhase phase { get; internal set; }
		public Vector2 position { get; internal set; }
	}

	public static class Input
	{
		internal static readonly HashSet<KeyCode> pendingKeys = new HashSet<KeyCode>();
		static readonly HashSet<KeyCode> keys = new HashSet<KeyCode>();
		internal static bool pendingTouch, touching;
		internal static GameObject pendingTarget, target;
		internal static Vector3 mouse;

		public static bool GetKeyDown(KeyCode key) { return keys.Contains(key); }
		public static int touchCount { get { return touching ? 1 : 0; } }
		public static Touch GetTouch(int index)
		{
			if (index >= touchCount) throw new System.ArgumentException("Index out of bounds.");
			return new Touch { phase = TouchPhase.Began, position = mouse };
		}
		public static bool GetMouseButtonDown(int button) { return button == 0 && touching; }
		public static Vector3 mousePosition { get { return mouse; } }

		internal static bool Fresh { get { return keys.Count > 0 || touching; } }

		internal static void BeginFrame()
		{
			keys.UnionWith(pendingKeys);
			pendingKeys.Clear();
			if (pendingTouch) { touching = true; target = pendingTarget; }
			pendingTouch = false;
			pendingTarget = null;
		}

		internal static void EndFrame() { keys.Clear(); touching = false; target = null; }

		internal static void Clear() { EndFrame(); pendingKeys.Clear(); pendingTouch = false; pendingTarget = null; mouse = Vector3.zero; }
	}
}
