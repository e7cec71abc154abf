/*
 * Stands in for the player's hands and eyes on the engine: reads one command a line, feeds it to
 * the engine stand-in as input, and shows the screen as text.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using UnityEngine;

public static class Host
{
	/* Registers the scenes and prefabs, points the save folder at dataPath and loads the first scene. */
	public static void Start(string scene, string dataPath)
	{
		Engine.Reset();
		Directory.CreateDirectory(dataPath);
		Engine.PersistentDataPath = dataPath;
		Scenes.Register();
		Engine.LoadScene(scene);
		Engine.Run(0.1);
	}

	/* Runs a line of commands separated by ';', all in the same frame; false once the game should end. */
	public static bool Execute(string line)
	{
		bool frame = false;
		foreach(string command in line.Split(';')) frame |= Command(command);
		if(frame) Engine.Run(0.1);
		return !Engine.QuitRequested;
	}

	/* Runs one command; true when a frame should follow it. */
	private static bool Command(string command)
	{
		string[] words = command.Trim().Split(' ', 2, StringSplitOptions.RemoveEmptyEntries);
		if(words.Length == 0) return false;
		string rest = words.Length > 1 ? words[1] : string.Empty;
		switch(words[0])
		{
		case "wait": Engine.Run(Number(rest)); break;
		case "key": Engine.PressKey((KeyCode)Enum.Parse(typeof(KeyCode), rest)); break;
		case "click": Act(rest, go => UICamera.Click(go)); break;
		case "press": Act(rest, go => UICamera.Press(go, true)); break;
		case "release": Act(rest, go => UICamera.Press(go, false)); break;
		case "select": Act(rest, go => UICamera.Select(go)); break;
		case "touch": Act(rest, go => Engine.Touch(go)); break;
		case "drag":
			string[] d = rest.Split(' ');
			int n = d.Length;
			Act(string.Join(" ", d, 0, n - 2), go => UICamera.Drag(go, new Vector2(Number(d[n - 2]), Number(d[n - 1]))));
			break;
		case "slide":
			int s = rest.LastIndexOf(' ');
			Act(rest.Substring(0, s), go => go.GetComponent<UISlider>().value = Number(rest.Substring(s + 1)));
			break;
		case "type":
			string[] t = rest.Split(' ', 2);
			Act(t[0], go => go.GetComponent<UIInput>().value = t.Length > 1 ? t[1] : string.Empty);
			break;
		case "screen": Screen(); break;
		case "quit": Application.Quit(); break;
		default: Console.WriteLine("unknown command: " + words[0]); break;
		}
		return words[0] != "wait" && words[0] != "screen";
	}

	private static float Number(string text)
	{
		return float.Parse(text, CultureInfo.InvariantCulture);
	}

	private static void Act(string path, Action<GameObject> act)
	{
		GameObject go = Find(path);
		if(go == null) Console.WriteLine("no object " + path);
		else act(go);
	}

	/* GameObject.Find, where a part NAME#N names the N-th active object of that name among its siblings. */
	private static GameObject Find(string path)
	{
		if(!path.Contains('#')) return GameObject.Find(path);
		Transform found = null;
		IEnumerable<Transform> level = Engine.SceneObjects.Select(root => root.transform);
		foreach(string part in path.TrimStart('/').Split('/'))
		{
			string[] name = part.Split('#');
			int n = name.Length > 1 ? int.Parse(name[1]) : 1;
			found = level.Where(t => t.name == name[0] && t.gameObject.activeSelf).Skip(n - 1).FirstOrDefault();
			if(found == null) return null;
			level = found.Cast<Transform>();
		}
		return found.gameObject;
	}

	/* Prints each active object that shows a label text or a sprite name, with its path. */
	private static void Screen()
	{
		foreach(GameObject root in Engine.SceneObjects)
			Show(root.transform, root.name);
	}

	private static void Show(Transform t, string path)
	{
		if(!t.gameObject.activeSelf) return;
		UILabel label = t.GetComponent<UILabel>();
		if(label != null && label.enabled && !string.IsNullOrEmpty(label.text))
			Console.WriteLine(path + ": " + label.text.Replace("\n", "\\n"));
		UISprite sprite = t.GetComponent<UISprite>();
		if(sprite != null && sprite.enabled && !string.IsNullOrEmpty(sprite.spriteName))
			Console.WriteLine(path + " [" + sprite.spriteName + "]");
		foreach(Transform child in t)
			Show(child, path + "/" + child.name);
	}
}
