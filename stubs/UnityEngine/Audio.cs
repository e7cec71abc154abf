// Stands in for the Unity engine's AudioClip and AudioSource: playback keeps time and ends with the clip; nothing is heard.
namespace UnityEngine
{
	public sealed class AudioClip : Object
	{
		internal AudioClip(string name, float length) { objName = name; this.length = length; }
		public float length { get; }
	}

	public sealed class AudioSource : Behaviour
	{
		public AudioClip clip;
		public float volume = 1f;
		public bool loop;
		public bool playOnAwake = true;
		bool playing;
		float start, offset;

		internal override void Awaken() { if (playOnAwake && clip != null) Play(); }

		public void Play() { playing = true; start = Time.time - offset; }
		public void Stop() { playing = false; offset = 0f; }

		public bool isPlaying { get { Tick(); return playing; } }

		public float time
		{
			get { Tick(); return playing ? Time.time - start : offset; }
			set { if (playing) start = Time.time - value; else offset = value; }
		}

		// Ends playback (or wraps it, when looping) once the clip's length has passed.
		void Tick()
		{
			if (!playing) return;
			float length = clip == null ? 0f : clip.length;
			if (Time.time - start < length) return;
			if (loop && length > 0f) start += (float)System.Math.Floor((Time.time - start) / length) * length;
			else Stop();
		}

		public static void PlayClipAtPoint(AudioClip clip, Vector3 position) { }
	}
}
