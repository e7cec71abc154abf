// Stands in for the Unity engine's Animation: named clips of given lengths that play, end, or loop.
using System.Collections.Generic;

namespace UnityEngine
{
	public enum WrapMode { Default = 0, Once = 1, Loop = 2 }

	public sealed class Animation : Behaviour
	{
		readonly Dictionary<string, float> clips = new Dictionary<string, float>();
		string first, current;
		float start;
		bool looping;

		public WrapMode wrapMode = WrapMode.Default;

		// Host side: adds a clip; the first one added plays when the object first becomes active, as Unity's default clip does.
		public void AddClip(string name, float length)
		{
			clips[name] = length;
			if (first == null) first = name;
		}

		internal override void Awaken() { if (first != null) Play(first); }

		public bool Play(string name)
		{
			if (!clips.ContainsKey(name)) { Debug.LogError("The animation state " + name + " could not be played because it couldn't be found!"); return false; }
			current = name;
			start = Time.time;
			looping = wrapMode == WrapMode.Loop;
			return true;
		}

		public bool isPlaying { get { return current != null && (looping || Time.time - start < clips[current]); } }
		public bool IsPlaying(string name) { return current == name && isPlaying; }
	}
}
