/*
 * Stands in for the engine's Concert scene (see Scenes.cs): NodeController with its lanes, gauges,
 * windows and note prefabs, the ConcertController's camera groups, the stage root, the song picker
 * and the Facebook windows; and the prefabs the concert loads by path, the halls "ConcertHall/255_..."
 * and the performers "Chars/200_011_...". The charts (NodeController.m_musicList, Inspector data)
 * are read from Resources/Charts/*.txt, in the format NodeController_NodeMode.saveNodeData writes.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using UnityEngine;

public static partial class Scenes
{
	/// <summary>
	/// Registers the concert scene under "Concert_Android" and the resources the concert loads by
	/// path: six hall prefabs under "ConcertHall/" and ten performer prefabs under "Chars/".
	/// </summary>
	private static void RegisterConcert()
	{
		Engine.RegisterScene("Concert_Android", Concert);
		for(int i = 1; i <= 6; i++)
		{
			// The id is declared inside the loop body, so each lambda keeps its own value. For i =
			// 1 to 6 the ids run from "255_001_00001" to "255_001_00006".
			string id = "255_001_0000" + i;
			Engine.RegisterResource("ConcertHall/" + id, Engine.BuildPrefab(() => ConcertHall(id)));
		}
		// These five fever prefabs are built once and shared by every performer. Their order
		// matches the m_feverGaugeFull_* fields that Performer assigns, and only FeverText (index
		// 4) gets FeverGaugeFullText.
		GameObject[] fever = new GameObject[5];
		string[] feverNames = { "FeverChance", "FeverCircleO", "FeverCircleP", "FeverSpikes", "FeverText" };
		for(int i = 0; i < fever.Length; i++)
			fever[i] = Engine.BuildPrefab(() => Sprite(feverNames[i], null, "fever_" + feverNames[i].Substring(5).ToLower()).gameObject);
		fever[4].AddComponent<FeverGaugeFullText>();
		// These four textures are shared by all performers. They are kept in the order idle, play,
		// cheer, disappoint, which is the order Performer reads them into m_idleTex, m_playTex,
		// m_cheerTex and m_disTex.
		Texture2D[] textures = new Texture2D[4];
		string[] looks = { "idle", "play", "cheer", "disappoint" };
		for(int i = 0; i < looks.Length; i++)
			textures[i] = new Texture2D(256, 256) { name = "char_" + looks[i] };
		for(int n = 1; n <= 10; n++)
		{
			// "D5" pads n to five digits, so n = 1 gives "200_011_00001" and n = 10 gives
			// "200_011_00010".
			string id = string.Format("200_011_{0:D5}", n);
			Engine.RegisterResource("Chars/" + id, Engine.BuildPrefab(() => Performer(id, fever, textures)));
		}
	}

	/* The charts in Resources/Charts/*.txt (in file-name order), as NodeController_NodeMode.saveNodeData writes them. */
	public static s_musicList[] LoadCharts()
	{
		// Directory.GetFiles throws if Resources/Charts does not exist. An empty folder gives an
		// empty array and so no charts.
		string[] files = Directory.GetFiles(Path.Combine(Engine.ResourcesFolder, "Charts"), "*.txt");
		// An ordinal sort makes the order, and with it each chart's no, independent of culture:
		// "B.txt" comes before "a.txt".
		Array.Sort(files, StringComparer.Ordinal);
		s_musicList[] charts = new s_musicList[files.Length];
		for(int i = 0; i < files.Length; i++)
		{
			// Lines without ':' are skipped. A kept line adds the trimmed text after its first
			// colon, so "speed: 1.5" gives "1.5" and "a:b:c" gives "b:c". The keys are never
			// checked; only the order of the values matters.
			Queue<string> v = new Queue<string>();
			foreach(string line in File.ReadAllLines(files[i]))
				if(line.Contains(':')) v.Enqueue(line.Substring(line.IndexOf(':') + 1).Trim());
			// Values are taken in this order: global_id, music_id, music_name, the node count,
			// then seven values per node, so a count of 2 reads 14 more. If a file has too few
			// values, Dequeue throws. Any values after the last node are ignored.
			charts[i] = new s_musicList { no = i, global_id = v.Dequeue(), music_id = v.Dequeue(), music_name = v.Dequeue() };
			charts[i].m_nodeList = new s_nodeInfo[int.Parse(v.Dequeue())];
			// Each node reads time as text, then node_type, node_no, pos_no, speed, pushTime and
			// nodeAlpha. The floats use the invariant culture, so "0.5" parses the same way on
			// every locale.
			for(int n = 0; n < charts[i].m_nodeList.Length; n++)
				charts[i].m_nodeList[n] = new s_nodeInfo { time = v.Dequeue(), node_type = int.Parse(v.Dequeue()),
					node_no = int.Parse(v.Dequeue()), pos_no = int.Parse(v.Dequeue()),
					speed = float.Parse(v.Dequeue(), CultureInfo.InvariantCulture),
					pushTime = float.Parse(v.Dequeue(), CultureInfo.InvariantCulture), nodeAlpha = int.Parse(v.Dequeue()) };
		}
		return charts;
	}

	/* A hall: PlayerN holds the places Char1..CharN of a song for N performers. */
	private static GameObject ConcertHall(string id)
	{
		GameObject hall = Obj(id);
		// Builds players 1 to 4, each holding p places 150 apart and centred on x = 0. The formula
		// (c - (p + 1) / 2) * 150 gives 0 for p = 1, -75 and 75 for p = 2, -150, 0 and 150 for p =
		// 3, and -225, -75, 75 and 225 for p = 4.
		for(int p = 1; p <= 4; p++)
		{
			GameObject player = Obj("Player" + p, hall);
			for(int c = 1; c <= p; c++)
				Obj("Char" + c, player).transform.localPosition = new Vector3((c - (p + 1) / 2f) * 150f, 0f, 0f);
		}
		return hall;
	}

	private static GameObject Performer(string id, GameObject[] fever, Texture2D[] textures)
	{
		GameObject go = Obj(id);
		// The performer's tag is "PlayingChar".
		go.tag = "PlayingChar";
		// The clips "playidle" and "play" get length 1, while "cheer" and "disappoint" get 1.5.
		Animation anim = go.AddComponent<Animation>();
		anim.AddClip("playidle", 1f);
		anim.AddClip("play", 1f);
		anim.AddClip("cheer", 1.5f);
		anim.AddClip("disappoint", 1.5f);
		CapsuleCollider body = go.AddComponent<CapsuleCollider>();
		// With its centre at 90 and a height of 180, the capsule runs from the object's origin up
		// to y = 180.
		body.center = new Vector3(0f, 90f, 0f);
		body.radius = 40f;
		body.height = 180f;
		Obj("Body", go).AddComponent<Renderer>();
		ConcertCharacter ch = go.AddComponent<ConcertCharacter>();
		ch.m_idleTex = textures[0];
		ch.m_playTex = textures[1];
		ch.m_cheerTex = textures[2];
		ch.m_disTex = textures[3];
		ch.m_feverGaugeFull_Chance = fever[0];
		ch.m_feverGaugeFull_Circle_O = fever[1];
		ch.m_feverGaugeFull_Circle_P = fever[2];
		ch.m_feverGaugeFull_Spikes = fever[3];
		ch.m_feverGaugeFull_Text3D = fever[4];
		return go;
	}

	/* Started without the practice room (the example's Concert_Android): the first chart's song, as Play would choose it. */
	private static void ConcertChooseSong(s_musicList chart)
	{
		// The update data is loaded only if no earlier load has filled m_updateChar.
		if(Initializer.m_updateChar == null) Initializer.LoadAllData();
		// Every character whose updateMusic lists the chart's global id sets m_nowPlayCharID. The
		// loop has no break, so the last match wins; with no match, the previous character ID
		// stays.
		foreach(CharUpdateData ch in Initializer.m_updateChar)
			foreach(MusicUpdateData mu in ch.updateMusic)
				if(mu.globalID == chart.global_id) Initializer.m_nowPlayCharID = ch.charID;
		// The global and music IDs are set whether or not a character matched.
		Initializer.m_nowPlayGlobalID = chart.global_id;
		Initializer.m_nowPlayMusicID = chart.music_id;
	}

	private static GameObject ConcertButton(string name, GameObject parent, string spriteName, MonoBehaviour target, string method)
	{
		// Button gives the sprite a BoxCollider. The UIButton then calls the named method on
		// target when clicked.
		GameObject go = Button(name, parent, spriteName);
		go.AddComponent<UIButton>().onClick.Add(new EventDelegate(target, method));
		return go;
	}

	/* A hit effect: a 2D Toolkit animation that NodeEffectBase destroys when it ends. */
	private static GameObject ConcertEffect(string name, bool loop = false)
	{
		// Each call builds a separate prefab. The clip has nine frames and plays once, unless loop
		// is set (the long-note sparks), in which case it repeats.
		return Engine.BuildPrefab(() => {
			GameObject fx = Sprite(name, null, "effect_" + name).gameObject;
			fx.AddComponent<tk2dSpriteAnimator>().DefaultClip = new tk2dSpriteAnimationClip { name = name, frameCount = 9,
				wrapMode = loop ? tk2dSpriteAnimationClip.WrapMode.Loop : tk2dSpriteAnimationClip.WrapMode.Once };
			fx.AddComponent<NodeEffectBase>();
			return fx;
		});
	}

	/* A falling note: the fall (TweenPosition) runs at once, the fade-in (TweenAlpha) when the chart's nodeAlpha asks. */
	private static GameObject ConcertNote<T>(string name, string spriteName, GameObject[] fx, bool collider = true) where T : NodeBase
	{
		return Engine.BuildPrefab(() => {
			GameObject note = Sprite(name, null, spriteName).gameObject;
			// TwPosFinish is called when the fall ends.
			note.AddComponent<TweenPosition>().callWhenFinished = "TwPosFinish";
			TweenAlpha fade = note.AddComponent<TweenAlpha>();
			fade.from = 0f;
			fade.callWhenFinished = "TwAlpFinish";
			// The fade stays disabled until the chart's nodeAlpha turns it on. It starts from
			// alpha 0, so the note fades in from invisible.
			fade.enabled = false;
			// The long-note line prefabs pass collider false and get no hit box.
			if(collider) note.AddComponent<BoxCollider>().size = new Vector3(100f, 40f, 1f);
			NodeBase nb = note.AddComponent<T>();
			// With fx null, as for the long-note lines, the note gets no hit effects. Otherwise
			// fx[0] to fx[3] are Hit, HitFever, HitRing and HitRingFever, in the order Concert
			// builds them.
			if(fx == null) return note;
			nb.m_effectPrefab = fx[0];
			nb.m_effectFeverPrefab = fx[1];
			nb.m_effectPrefab_New = fx[2];
			nb.m_effectFeverPrefab_New = fx[3];
			return note;
		});
	}

	private static GameObject ConcertLongNote(string name, string spriteName, string lineSprite, GameObject[] fx)
	{
		// The note is built through ConcertNote first. It then gets the looping sparks fx[4] and
		// fx[5] (LongSpark and LongSparkFever) and two line prefabs of its own, which have no
		// collider and no effects.
		GameObject note = ConcertNote<NodeTabLong>(name, spriteName, fx);
		NodeTabLong nl = note.GetComponent<NodeTabLong>();
		nl.m_effectSparkPrefab = fx[4];
		nl.m_effectSparkFeverPrefab = fx[5];
		nl.m_nodeTabLongLinePrefab = ConcertNote<NodeLongLine>("LongLine", lineSprite, null, false);
		nl.m_nodeTabLongLineUpPrefab = ConcertNote<NodeLongLineUP>("LongLineUp", lineSprite, null, false);
		return note;
	}

	private static GameObject ConcertDragNote(int no, bool isFever, GameObject[] fx)
	{
		string[] arrows = { "goR", "goL", "goLR", "goL", "goR", "goLR" };
		// no picks the arrow, and isFever picks the prefix. For example, no = 4 with isFever gives
		// the sprite "game_node_fever_left_goR" and the name "NodeDragRightGoLFever".
		string spriteName = (isFever ? "game_node_fever_left_" : "game_node_left_") + arrows[no];
		string fever = isFever ? "Fever" : "";
		switch(no)
		{
			case 0: return ConcertNote<NodeDragLeftGoR>("NodeDragLeftGoR" + fever, spriteName, fx);
			case 1: return ConcertNote<NodeDragLeftGoL>("NodeDragLeftGoL" + fever, spriteName, fx);
			case 2: return ConcertNote<NodeDragLeftGoLR>("NodeDragLeftGoLR" + fever, spriteName, fx);
			case 3: return ConcertNote<NodeDragRightGoR>("NodeDragRightGoR" + fever, spriteName, fx);
			case 4: return ConcertNote<NodeDragRightGoL>("NodeDragRightGoL" + fever, spriteName, fx);
			// no = 5, and any other value, falls to NodeDragRightGoRL.
			default: return ConcertNote<NodeDragRightGoRL>("NodeDragRightGoRL" + fever, spriteName, fx);
		}
	}

	/* A judge text or digit: GudgeText's fade ends by destroying it. */
	private static GameObject ConcertText(string name, string spriteName, bool fades, int width = 48)
	{
		return Engine.BuildPrefab(() => {
			UISprite text = Sprite(name, null, spriteName);
			// The width defaults to 48. The result commas pass 20 and 14, and the combo or fever
			// digits pass 32.
			text.width = width;
			// A non-fading text is a plain sprite, used for the fever count digits and the result
			// digits.
			if(!fades) return text.gameObject;
			text.gameObject.AddComponent<GudgeText>();
			TweenAlpha fade = text.gameObject.AddComponent<TweenAlpha>();
			fade.from = 1f;
			fade.to = 0f;
			// The text stays fully visible for 0.5 s, then fades over 0.5 s, so it lasts about one
			// second after it spawns.
			fade.delay = 0.5f;
			fade.duration = 0.5f;
			// The event receiver is the text itself, so TwAlpFinish reaches the GudgeText on the
			// same object.
			fade.eventReceiver = text.gameObject;
			fade.callWhenFinished = "TwAlpFinish";
			return text.gameObject;
		});
	}

	private static void Concert()
	{
		// The charts are read from disk each time the scene is built.
		s_musicList[] charts = LoadCharts();
		// The first chart is chosen only when no global id is set yet. This needs at least one
		// chart file.
		if(Initializer.m_nowPlayGlobalID == string.Empty) ConcertChooseSong(charts[0]);

		InitObject().AddComponent<Initializer>();
		GameObject mainCamera = Obj("Main Camera");
		mainCamera.tag = "MainCamera";
		mainCamera.transform.position = new Vector3(-10f, 262f, 1000f);
		mainCamera.AddComponent<Camera>();
		mainCamera.AddComponent<AudioSource>();
		// The TweenTransform is disabled, so the main camera stays where it is until a tween is
		// started.
		mainCamera.AddComponent<TweenTransform>().enabled = false;
		GameObject light = Obj("Directional light");
		Obj("Concerthall");

		// The stage cameras: a group per hall size (roomSizeIndex), four cameras each that tween the
		// main camera between their viewpoints.
		GameObject concert = Obj("ConcertController");
		concert.tag = "ConcertController";
		concert.AddComponent<ConcertController>();
		// Builds the groups Size0 to Size2, each with Cam1 to Cam4. For k = 2, Pos1 sits at (-400,
		// 262, 1000) and Pos2 at (400, 200, 900).
		for(int size = 0; size < 3; size++)
		{
			GameObject group = Obj("Size" + size, concert);
			for(int k = 1; k <= 4; k++)
			{
				GameObject cam = Obj("Cam" + k, group);
				Obj("Pos1", cam).transform.localPosition = new Vector3(-200f * k, 262f, 1000f);
				Obj("Pos2", cam).transform.localPosition = new Vector3(200f * k, 200f, 900f);
				// There are two cameraInfo entries, as many as the Pos children. Each lasts 0.4 s
				// and starts after a 0.1 s delay.
				cam.AddComponent<CameraController>().m_cameraInfo = new[] {
					new CameraController.cameraInfo { duration = 0.4f, delay = 0.1f },
					new CameraController.cameraInfo { duration = 0.4f, delay = 0.1f } };
				// All twelve stage cameras start inactive.
				cam.SetActive(false);
			}
		}

		GameObject ncObj = Obj("NodeController");
		ncObj.tag = "NodeController";
		ncObj.AddComponent<AudioSource>();
		NodeController nc = ncObj.AddComponent<NodeController>();
		nc.m_musicList = charts;
		// The four cheer slots hold no clips, and the debug array is empty.
		nc.m_cheerSound = new AudioClip[4];
		nc.m_debugNodeNum = new GameObject[0];
		nc.m_directionalLight = light;

		GameObject ui = Obj("UI Root (2D)");
		GameObject uiCamera = Obj("Camera", ui);
		uiCamera.transform.position = new Vector3(0f, 0f, -935.3f);
		uiCamera.AddComponent<Camera>();
		uiCamera.AddComponent<UICamera>();
		GameObject panel = Obj("Panel", ui);

		// Lanes: notes fall from Left1, Left2, Right3, Right4 (taps and longs) and Left5, Right6 (drags).
		GameObject[] startPos = { Obj("Offset", Obj("Anchor_NodeStartPosLeft", panel)), Obj("Offset", Obj("Anchor_NodeStartPosRight", panel)) };
		// m_nodeStartPos is indexed 0 Left1, 1 Left2, 2 Right3, 3 Right4, 4 Left5, 5 Right6. The
		// name's prefix picks the parent, so Right3 goes under the right anchor's Offset at (600,
		// 540, 0).
		string[] lanes = { "Left1", "Left2", "Right3", "Right4", "Left5", "Right6" };
		float[] laneX = { -800f, -600f, 600f, 800f, -660f, 660f };
		nc.m_nodeStartPos = new GameObject[lanes.Length];
		for(int i = 0; i < lanes.Length; i++)
		{
			nc.m_nodeStartPos[i] = Obj(lanes[i], startPos[lanes[i].StartsWith("Left") ? 0 : 1]);
			nc.m_nodeStartPos[i].transform.localPosition = new Vector3(laneX[i], 540f, 0f);
		}
		// The order of fx matters: ConcertNote reads indices 0 to 3 and ConcertLongNote reads 4
		// and 5.
		GameObject[] fx = { ConcertEffect("Hit"), ConcertEffect("HitFever"), ConcertEffect("HitRing"), ConcertEffect("HitRingFever"),
			ConcertEffect("LongSpark", true), ConcertEffect("LongSparkFever", true) };
		// The L and R tap prefabs share one sprite, and the two fever taps share another. They
		// differ only by name.
		nc.m_nodePrefab = new[] { ConcertNote<NodeTab>("NodeTabL", "game_node_tabL", fx), ConcertNote<NodeTab>("NodeTabR", "game_node_tabL", fx),
			ConcertNote<NodeTab>("NodeTabFeverL", "game_node_feverL", fx), ConcertNote<NodeTab>("NodeTabFeverR", "game_node_feverL", fx) };
		nc.m_nodePrefabLong = new[] { ConcertLongNote("NodeLongL", "game_node_long", "game_node_long_line", fx),
			ConcertLongNote("NodeLongR", "game_node_long", "game_node_long_line", fx),
			ConcertLongNote("NodeLongFeverL", "game_node_feverL", "game_node_fever_long_line", fx),
			ConcertLongNote("NodeLongFeverR", "game_node_feverL", "game_node_fever_long_line", fx) };
		nc.m_nodePrefabDrag = new GameObject[12];
		// i % 6 picks the drag variant and i >= 6 picks fever. So 0 to 5 are normal and 6 to 11
		// are their fever twins in the same order; for example, i = 8 gives NodeDragLeftGoLRFever.
		for(int i = 0; i < 12; i++) nc.m_nodePrefabDrag[i] = ConcertDragNote(i % 6, i >= 6, fx);

		// Judge texts and combo digits.
		GameObject judge = Obj("Offset", Obj("Anchor_GudgeText", panel));
		Obj("TextPos", judge);
		Obj("ComboPos", judge).transform.localPosition = new Vector3(0f, -120f, 0f);
		// The index of m_gudgeTextPrefab follows this order: perfect is 0 and fever_perfect is 5.
		string[] judges = { "perfect", "great", "good", "bad", "miss", "fever_perfect" };
		nc.m_gudgeTextPrefab = new GameObject[judges.Length];
		for(int i = 0; i < judges.Length; i++) nc.m_gudgeTextPrefab[i] = ConcertText("Gudge", "game_gudge_" + judges[i], true);
		// The combo digit fades and destroys itself the same way as the judge texts.
		nc.m_gudgeComboTextPrefab = ConcertText("Combo", "Play_combo_0", true);

		// Gauges, counters and the pause button.
		nc.m_countLabel = Sprite("Count", panel, "game_play_start3").gameObject;
		nc.m_countLabel.SetActive(false);
		nc.m_gaugeUI = Obj("LifeGauge", panel);
		Sprite("Foreground", nc.m_gaugeUI, "game_life_gauge");
		nc.m_feverUI = Obj("FeverGauge", panel);
		// The fever gauge has four Foreground segments, plus a ForegroundFever sprite that is
		// hidden at the start.
		for(int i = 0; i < 4; i++) Sprite("Foreground" + i, nc.m_feverUI, "game_fever_gauge");
		Sprite("ForegroundFever", nc.m_feverUI, "game_fever_time_gauge").enabled = false;
		nc.m_musicTimeBar = Obj("TimeBar", panel);
		nc.m_musicTimeBar.AddComponent<UISlider>();
		Sprite("Foreground", nc.m_musicTimeBar, "game_time_bar");
		nc.m_feverCountObj = Sprite("FeverCount", panel, "game_fever_state_num1").gameObject;
		nc.m_gudgeUIObj_Fever = Sprite("FeverTime", panel, "game_fever_time").gameObject;
		// NumPos is placed under FeverTime/Offset.
		Obj("NumPos", Obj("Offset", nc.m_gudgeUIObj_Fever));
		nc.m_gudgeUIObj_FeverPrefab = ConcertText("FeverNum", "Play_combo_fever_0", false);
		nc.m_pauseButton = ConcertButton("Btn_Pause", panel, "game_pause", nc, "musicPause");

		// The pause window (its TweenScale pops it open) and the game-over window.
		nc.m_pauseWindow = Obj("PauseWindow", panel);
		GameObject pause = Sprite("Offset", nc.m_pauseWindow, "game_pause_window").gameObject;
		TweenScale pop = pause.AddComponent<TweenScale>();
		// The window pops from half size to full size over 0.2 s. It stays disabled until it is
		// played.
		pop.from = new Vector3(0.5f, 0.5f, 1f);
		pop.duration = 0.2f;
		pop.enabled = false;
		ConcertButton("Btn_Continue", pause, "game_pause_continue", nc, "continueMusic");
		ConcertButton("Btn_Restart", pause, "game_pause_restart", nc, "restartSameMusic");
		ConcertButton("Btn_Return", pause, "game_pause_return", nc, "returnMusicList");
		// The pause window and the game-over window both start inactive.
		nc.m_pauseWindow.SetActive(false);
		nc.m_gameOverWindow = Obj("GameOverWindow", panel);
		GameObject over = Sprite("offset", nc.m_gameOverWindow, "popup_window").gameObject;
		Label("6_Label_ConfirmText", over);
		// Yes restarts the same music and No returns to the list, the same methods the pause
		// buttons call.
		Label("Label", ConcertButton("7_Btn_Yes", over, "btn_yes", nc, "restartSameMusic"));
		Label("Label", ConcertButton("8_Btn_No", over, "btn_no", nc, "returnMusicList"));
		nc.m_gameOverWindow.SetActive(false);

		// The result window with the parts renderResultWindow fills by path.
		nc.m_resultWindow = Obj("ResultWindow", panel);
		GameObject result = Sprite("Offset", nc.m_resultWindow, "result_window").gameObject;
		Label("27_Label_text_musicName", result);
		Label("Label_text_musicDifficulty", Sprite("28_Sprite_musicDifficulty", result, "result_difficulty").gameObject);
		Sprite("5_Sprite_rankMark", result, "result_rankMark_D");
		GameObject counts = Obj("15_LabelOffset", result);
		// The five count labels sit under 15_LabelOffset, numbered 0 to 4 in judge order.
		foreach(string count in new[] { "0_NumPerfect", "1_NumGreat", "2_NumGood", "3_NumBad", "4_NumMiss" }) Label(count, counts);
		Label("9_Label_text_Num", result);
		GameObject comp = Obj("16_compGaugeBar", result);
		comp.AddComponent<UISlider>();
		Label("CompNum", comp);
		// These are empty anchors where the score, combo and fever digits get placed.
		foreach(string pos in new[] { "7_Sprite_totalNumPos", "21_Sprite_comboNumPos", "22_Sprite_comboScorePos", "24_Sprite_feverNumPos" }) Obj(pos, result);
		Label("29_Label_text_newRecord", result).text = "New Record!";
		ConcertButton("Btn_Restart", result, "result_restart", nc, "restartSameMusic");
		ConcertButton("Btn_Return", result, "result_return", nc, "returnMusicList");
		nc.m_resultScoreNumPrefab = ConcertText("ScoreNum", "result_number_0", false);
		// The commas are narrower than the digits (20 against 48, and 14 against 32).
		nc.m_resultScoreCommaPrefab = ConcertText("ScoreComma", "result_number_comma", false, 20);
		nc.m_resultComboFeverNumPrefab = ConcertText("Num", "result_number_0", false, 32);
		nc.m_resultComboFeverCommaPrefab = ConcertText("Comma", "result_number_comma", false, 14);
		// The result window starts inactive.
		nc.m_resultWindow.SetActive(false);

		// The song picker: a button a chart.
		GameObject grid = Obj("Grid", Obj("PlayList", panel));
		// The song picker stacks one song button per row.
		grid.AddComponent<UIGrid>().arrangement = UIGrid.Arrangement.Vertical;
		grid.AddComponent<AddGrid>().prfSongs = Engine.BuildPrefab(() => {
			GameObject song = Button("Song", null, "btn_song");
			song.AddComponent<MusicStartButton>();
			Label("LabelTitle", song);
			return song;
		});

		// The Facebook windows (Initializer fills and hides them).
		FacebookWindows(panel);

		// The lane buttons under the notes: speakers that pop on a hit and play an effect on a tap.
		// Each base's Offset is placed from its screen edge (NodeDragBase reads the left one as such); the
		// drag lanes Left5 and Right6 lie just inside the base centres.
		GameObject effects = Obj("Panel_Effect", ui);
		GameObject[] bases = { Obj("Offset", Obj("Anchor_NodeBaseLeft", effects)), Obj("Offset", Obj("Anchor_NodeBaseRight", effects)) };
		for(int i = 0; i < 2; i++)
		{
			// The anchors sit at the screen edges (-960 or 960, at y = -540). The Offsets move 260
			// inward, so the left base centre lands at x = -700 and the right at 700.
			bases[i].transform.parent.localPosition = new Vector3(i == 0 ? -960f : 960f, -540f, 0f);
			bases[i].transform.localPosition = new Vector3(i == 0 ? 260f : -260f, 0f, 0f);
		}
		GameObject laneEffect = ConcertEffect("Lane");
		string[] buttons = { "ButtonLeft1", "ButtonRight1", "ButtonLeft2", "ButtonRight2" };
		GameObject[] speakers = new GameObject[buttons.Length];
		for(int i = 0; i < buttons.Length; i++)
		{
			// i / 2 picks the base (0 and 1 left, 2 and 3 right) and i % 2 picks the side.
			// ButtonLeft1 lands at -700 - 100 = -800, ButtonRight1 at -600, ButtonLeft2 at 600 and
			// ButtonRight2 at 800, the same x values as laneX for Left1, Left2, Right3 and Right4.
			speakers[i] = Button(buttons[i], bases[i / 2], "game_node_base_speakerLR");
			speakers[i].transform.localPosition = new Vector3(i % 2 == 0 ? -100f : 100f, 0f, 0f);
			speakers[i].AddComponent<NodeSpeakerSprite>();
			// All four speakers share one lane effect prefab.
			speakers[i].AddComponent<NodeTabSpeaker>().m_effectPrefab = laneEffect;
		}
		// The fields follow the array index, so speakers[2], "ButtonLeft2", becomes
		// m_NodeBaseSpeakerRightL on the right base.
		nc.m_NodeBaseSpeakerLeftL = speakers[0];
		nc.m_NodeBaseSpeakerLeftR = speakers[1];
		nc.m_NodeBaseSpeakerRightL = speakers[2];
		nc.m_NodeBaseSpeakerRightR = speakers[3];
	}
}
