/*
 * Stands in for the player's hands and eyes on the engine: reads one command a line, feeds it to
 * the engine stand-in as input, and shows the screen as text.
 */
using System;
using System.Globalization;
using System.IO;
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

	/* Runs one command; false once the game should end. */
	public static bool Execute(string line)
	{
		string[] words = line.Trim().Split(' ', 2, StringSplitOptions.RemoveEmptyEntries);
		if(words.Length == 0) return !Engine.QuitRequested;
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
		case "quit": return false;
		default: Console.WriteLine("unknown command: " + words[0]); break;
		}
		if(words[0] != "wait" && words[0] != "screen") Engine.Run(0.1);
		return !Engine.QuitRequested;
	}

	private static float Number(string text)
	{
		return float.Parse(text, CultureInfo.InvariantCulture);
	}

	private static void Act(string path, Action<GameObject> act)
	{
		GameObject go = GameObject.Find(path);
		if(go == null) Console.WriteLine("no object " + path);
		else act(go);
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
