/*
 * Stands in for the engine's scenes: each registered scene holds just the objects, tags,
 * components and Inspector values its scripts look up.
 */
using System;
using UnityEngine;

public static partial class Scenes
{
	/// <summary>
	/// The remaining scenes come from RegisterPractice, RegisterConcert and RegisterChartTool; each
	/// name is what a script passes to Application.LoadLevel, e.g. "LoadingPage".
	/// </summary>
	public static void Register()
	{
		Engine.RegisterScene("Title", Title);
		Engine.RegisterScene("Practice_Tutorial", Tutorial);
		Engine.RegisterScene("LoadingPage", Loading);
		RegisterPractice();
		RegisterConcert();
		RegisterChartTool();
	}

	/* A new object under parent (a root when parent is null). */
	public static GameObject Obj(string name, GameObject parent = null)
	{
		GameObject go = new GameObject(name);
		// Parenting through the transform is what lets scripts find objects by path, such as "UI
		// Root/ExitWindow(Clone)".
		if(parent != null) go.transform.parent = parent.transform;
		return go;
	}

	public static UILabel Label(string name, GameObject parent)
	{
		return Obj(name, parent).AddComponent<UILabel>();
	}

	public static UISprite Sprite(string name, GameObject parent, string spriteName)
	{
		UISprite sprite = Obj(name, parent).AddComponent<UISprite>();
		sprite.spriteName = spriteName;
		return sprite;
	}

	/* The object tagged Initializer, with the Subtitle that Initializer gives the scripts. */
	public static GameObject InitObject()
	{
		GameObject init = Obj("Initializer");
		init.tag = "Initializer";
		init.AddComponent<Subtitle>();
		return init;
	}

	private static void Title()
	{
		// The controller sits on the tagged Initializer object, so Initializer.Awake's FindWithTag
		// finds the Subtitle added by InitObject.
		TitleController title = InitObject().AddComponent<TitleController>();
		GameObject ui = Obj("UI Root");
		title.m_startButton = Sprite("Btn_Start", ui, "btn_start").gameObject;
		title.m_startButton.AddComponent<BoxCollider>();
		title.m_startButton.AddComponent<Btn_Start>();
		title.m_startButton.SetActive(false);
		// The window is built only when the prefab is needed, with the offset/6_Label_ConfirmText
		// and 7_Btn_Yes, 8_Btn_No child names the scripts look up.
		title.prfExitWindow = Engine.BuildPrefab(() => {
			GameObject window = Obj("ExitWindow");
			GameObject offset = Obj("offset", window);
			Label("6_Label_ConfirmText", offset);
			GameObject yes = Sprite("7_Btn_Yes", offset, "btn_yes").gameObject;
			yes.AddComponent<Btn_Exit>();
			Label("Label", yes);
			GameObject no = Sprite("8_Btn_No", offset, "btn_no").gameObject;
			Label("Label", no);
			// No hides the window that TitleController put under UI Root.
			no.AddComponent<UIButton>().onClick.Add(new EventDelegate(() => GameObject.Find("UI Root/ExitWindow(Clone)").SetActive(false)));
			return window;
		});
		GameObject logo = Sprite("Logo", ui, "logo").gameObject;
		TweenPosition drop = logo.AddComponent<TweenPosition>();
		drop.from = new Vector3(0, 600, 0);
		drop.to = new Vector3(0, 200, 0);
		// The logo starts at y 600 and stays there until the disabled tween is enabled, which
		// slides it to y 200.
		drop.enabled = false;
		logo.transform.localPosition = drop.from;
		logo.AddComponent<LogoTween>();
		Sprite("Btn_Facebook", ui, "btn_facebook").gameObject.AddComponent<Btn_Facebook>();
	}

	/* The page labels that each tutorial page finds by name. */
	private static readonly (Type page, string[] labels)[] m_tutorialPages = {
		(typeof(COA_Tutorial1), new[] { "Label_Option", "Label_SNS", "Label_Select", "Label_Playlist" }),
		(typeof(COA_Tutorial2), new[] { "Label_Image", "Label_Button" }),
		(typeof(COA_Tutorial3), new[] { "Label_Image", "Label_Button" }),
		(typeof(COA_Tutorial4), new[] { "Label_Complete", "Label_Arrow", "Label_Instrument", "Label_SelectChar" }),
		(typeof(COA_Tutorial5), new[] { "Label_SongDifficult", "Label_SongComplete", "Label_SelectSong", "Label_PlayButton" }),
		(typeof(COA_Tutorial6), new[] { "Label_HPBar", "Label_FeverBar", "Label_Pause", "Label_LongNode", "Label_SingleNode", "Label_DragNode" }),
		(typeof(COA_Tutorial7), new[] { "Label_FeverChar", "Label_FeverNumber" }),
		(typeof(COA_Tutorial8), new[] { "Label_FeverMode", "Label_FeverBonus", "Label_FeverGuage" }),
		(typeof(COA_Tutorial9), new[] { "Label_Vibration", "Label_Sync", "Label_AgainTutor" }),
	};

	private static void Tutorial()
	{
		GameObject ui = Obj("UI Root");
		Label("Intro", ui).gameObject.AddComponent<COA_TutorialIntro>();
		Label("IntroGame", ui).gameObject.AddComponent<COA_TutorialIntro_Game>();
		// Page i gets the name "Page" + (i + 1), so Page1 to Page9. Its labels are added before
		// the page component so they already exist when the component looks them up.
		for(int i = 0; i < m_tutorialPages.Length; i++)
		{
			GameObject page = Obj("Page" + (i + 1), ui);
			foreach(string label in m_tutorialPages[i].labels) Label(label, page);
			page.AddComponent(m_tutorialPages[i].page);
		}
		Sprite("Btn_Skip", ui, "btn_skip").gameObject.AddComponent<Btn_Skip>();
	}

	private static void Loading()
	{
		GameObject ui = Obj("UI Root");
		// The controller's fields are wired to the bar and the two labels it updates.
		LoadingController loading = Obj("LoadingController", ui).AddComponent<LoadingController>();
		loading.progressBar = Obj("ProgressBar", ui).AddComponent<UISlider>();
		loading.labelText = Label("Label_Percent", ui);
		loading.commentText = Label("Label_Comment", ui);
	}
}
