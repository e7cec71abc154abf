// Stands in for the Unity engine's Resources, TextAsset and WWW: assets the host registers,
// else <ResourcesFolder>/<path>.wav as an AudioClip and .json or .txt as a TextAsset.
using System;
using System.IO;
using System.Text;

namespace UnityEngine
{
	public static class Resources
	{
		public static Object Load(string path)
		{
			if (!Engine.resources.TryGetValue(path, out var asset))
			{
				string file = Path.Combine(Engine.ResourcesFolder, path), name = Path.GetFileName(path);
				if (File.Exists(file + ".wav")) asset = new AudioClip(name, WavLength(file + ".wav"));
				else if (File.Exists(file + ".json")) asset = new TextAsset(name, File.ReadAllText(file + ".json"));
				else if (File.Exists(file + ".txt")) asset = new TextAsset(name, File.ReadAllText(file + ".txt"));
				if (asset != null) Engine.resources[path] = asset;
			}
			return asset;
		}

		// Seconds of sound: the data chunk's size over the format chunk's byte rate.
		static float WavLength(string file)
		{
			byte[] b = File.ReadAllBytes(file);
			int byteRate = 0, data = 0;
			for (int i = 12; i + 8 <= b.Length; i += 8 + BitConverter.ToInt32(b, i + 4) + (BitConverter.ToInt32(b, i + 4) & 1))
			{
				string id = Encoding.ASCII.GetString(b, i, 4);
				if (id == "fmt ") byteRate = BitConverter.ToInt32(b, i + 16);
				if (id == "data") { data = BitConverter.ToInt32(b, i + 4); break; }
			}
			return byteRate == 0 ? 0f : (float)data / byteRate;
		}
	}

	public sealed class TextAsset : Object
	{
		internal TextAsset(string name, string text) { objName = name; this.text = text; }
		public string text { get; }
	}

	// Reads file:// addresses at once; done from the start.
	public sealed class WWW
	{
		public WWW(string url)
		{
			string path = url.StartsWith("file://") ? url.Substring(7) : url;
			text = File.Exists(path) ? File.ReadAllText(path) : "";
		}
		public bool isDone { get { return true; } }
		public string text { get; }
	}
}
