/*
 * Stands in for the engine's chart-tool scene "NodeMode" (see Scenes.cs): the song list, the
 * countdown and node-count labels, the input boxes and the buttons of NodeController_NodeMode.
 */
using UnityEngine;

public static partial class Scenes
{
	/* The buttons and the NodeController_NodeMode method the Inspector wired each to. */
	private static readonly (string name, string method)[] m_chartButtons = {
		("Btn_Quantize8", "quantizeButton_8"), ("Btn_Quantize16", "quantizeButton_16"),
		("Btn_SaveNodeTime", "saveNodeTimeButton"), ("Btn_Go", "GoButton"), ("Btn_Save", "nodeSaveButton"),
	};

	private static void RegisterChartTool()
	{
		Engine.RegisterScene("NodeMode", ChartTool);
	}

	private static void ChartTool()
	{
		// The tool ran in the editor, a debug build: checkNodeData reads the charts' times there.
		Engine.DebugBuild = true;
		GameObject camera = Obj("Main Camera");
		camera.tag = "MainCamera";
		camera.AddComponent<Camera>();
		camera.AddComponent<AudioSource>();

		GameObject controller = Obj("NodeController");
		controller.tag = "NodeController";
		controller.AddComponent<AudioSource>();
		NodeController_NodeMode nc = controller.AddComponent<NodeController_NodeMode>();
		nc.m_musicList = LoadCharts();

		GameObject ui = Obj("UIRoot");
		nc.m_countLabel = Sprite("Count", ui, "game_play_start3").gameObject;
		nc.m_countLabel.SetActive(false);
		nc.m_nodeCountLabel = Label("NodeCount", ui).gameObject;
		nc.m_playListWindow = Obj("PlayListWindow", ui);
		GameObject grid = Obj("Grid", nc.m_playListWindow);
		grid.AddComponent<UIGrid>();
		grid.AddComponent<AddGrid_NodeMode>().prfSongs = Engine.BuildPrefab(() => {
			GameObject song = Sprite("Song", null, "btn_song").gameObject;
			song.AddComponent<BoxCollider>();
			song.AddComponent<MusicStartButton_NodeMode>();
			Label("LabelTitle", song);
			return song;
		});

		nc.m_inputBox_NoLeft = InputBox("NoLeft", ui, "0");
		nc.m_inputBox_NoRight = InputBox("NoRight", ui, "0");
		nc.m_inputBox_Bpm = InputBox("Bpm", ui, "120");
		nc.m_inputBox_Time = InputBox("Time", ui, "Time");
		nc.m_inputBox_Speed = InputBox("Speed", ui, "Speed");
		nc.m_inputBox_Alpha = InputBox("Alpha", ui, "Alpha");
		nc.m_inputBox_Start = InputBox("Start", ui, "0");
		nc.m_inputBox_End = InputBox("End", ui, "0");
		foreach(var (name, method) in m_chartButtons)
		{
			GameObject button = Sprite(name, ui, "btn").gameObject;
			button.AddComponent<BoxCollider>();
			button.AddComponent<UIButton>().onClick.Add(new EventDelegate(nc, method));
		}
	}

	/* An input box whose label shows text at first. */
	private static GameObject InputBox(string name, GameObject parent, string text)
	{
		GameObject box = Obj(name, parent);
		UIInput input = box.AddComponent<UIInput>();
		input.label = Label("Label", box);
		input.value = text;
		return box;
	}
}
