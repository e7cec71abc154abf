/*
 * Stands in for the engine's Practice scene (see Scenes.cs): the practice room with its character,
 * song, room and hall lists, options, share list, Facebook windows, error pop-up, sub-menus, and
 * the characters walking the floor tiles.
 */
using UnityEngine;

public static partial class Scenes
{
	private static void RegisterPractice()
	{
		// Registers the practice scene under "Practice_Android".
		Engine.RegisterScene("Practice_Android", Practice);
	}

	private static GameObject Button(string name, GameObject parent, string spriteName, string text = null)
	{
		// The BoxCollider lets the sprite take clicks. A Label is added only when text is not
		// null; an empty string still creates an empty Label child.
		GameObject go = Sprite(name, parent, spriteName).gameObject;
		go.AddComponent<BoxCollider>();
		if(text != null) Label("Label", go).text = text;
		return go;
	}

	/* A panel (inactive) with an "offset" child whose TweenScale the open buttons play. */
	private static GameObject Panel(string name, GameObject parent, out GameObject offset)
	{
		// The panel itself stays active here; SelectRoom, the options and the share list
		// deactivate theirs afterwards.
		GameObject panel = Obj(name, parent);
		offset = Obj("offset", panel);
		TweenScale open = offset.AddComponent<TweenScale>();
		// The opening tween grows the offset from 0.8 scale over 0.2 s.
		open.from = new Vector3(0.8f, 0.8f, 1f);
		open.duration = 0.2f;
		return panel;
	}

	/* A horizontal list that centres its cards: "ScrollView/Grid", itemSize apart, the third card in the
	   middle of the clip region (AddChar and AddRoom put the last two first). */
	private static GameObject WrapList(GameObject parent, int itemSize, float startX)
	{
		GameObject view = Obj("ScrollView", parent);
		// A baseClipCenter x of 2 * itemSize puts card index 2 at the centre. That is 700 for the
		// 350-wide character cards and 1300 for the 650-wide room cards.
		view.AddComponent<UIScrollView>().baseClipCenter = new Vector3(2 * itemSize, 0f, 0f);
		view.transform.localPosition = new Vector3(startX, 0f, 0f);
		GameObject grid = Obj("Grid", view);
		grid.AddComponent<UIWrapContent>().itemSize = itemSize;
		return grid;
	}

	/* A vertical list "ScrollView/Grid" and its scroll bar "Slider/Thumb". */
	private static GameObject GridList(GameObject parent, int cellHeight, out UISlider slider)
	{
		GameObject view = Obj("ScrollView", parent);
		// The list scrolls vertically and its grid stacks one cell per row, cellHeight apart.
		view.AddComponent<UIScrollView>().movement = UIScrollView.Movement.Vertical;
		UIGrid grid = Obj("Grid", view).AddComponent<UIGrid>();
		grid.arrangement = UIGrid.Arrangement.Vertical;
		grid.cellHeight = cellHeight;
		// The slider is a sibling of ScrollView under parent. Its only UISprite is Thumb, which is
		// why callers find it with GetComponentInChildren.
		slider = Obj("Slider", parent).AddComponent<UISlider>();
		Sprite("Thumb", slider.gameObject, "");
		// Callers attach their list component to this grid's parent, the ScrollView.
		return grid.gameObject;
	}

	private static void Arrows(GameObject parent, GameObject view, int width)
	{
		// Both arrows get the same scroll view and width. The callers pass the list's itemSize,
		// 350 or 650.
		Btn_LeftArrow left = Button("Btn_Left", parent, "playlist_arrow_L").AddComponent<Btn_LeftArrow>();
		left.m_panel = view;
		left.m_width = width;
		Btn_RightArrow right = Button("Btn_Right", parent, "playlist_arrow_R").AddComponent<Btn_RightArrow>();
		right.m_panel = view;
		right.m_width = width;
	}

	private static void Circles(GameObject parent, int count)
	{
		GameObject index = Obj("2_Sprite_Index", parent);
		// One circle is made per card: 6 for rooms and halls, 10 for characters.
		for(int i = 0; i < count; i++) Sprite("circle" + i, index, "Playlist_circle");
	}

	private static GameObject[] BoxParts()
	{
		GameObject[] parts = new GameObject[10];
		for(int i = 0; i < parts.Length; i++)
		{
			// name is declared inside the loop, so each prefab keeps its own name, Box0 to Box9.
			// The room outlines and the speech bubble share these ten prefabs.
			string name = "Box" + i;
			parts[i] = Engine.BuildPrefab(() => Sprite(name, null, "").gameObject);
		}
		return parts;
	}

	/* A card of a wrapping list: a button whose TweenScale pulses while it is centred. */
	private static GameObject Card(string name)
	{
		GameObject card = Obj(name);
		card.AddComponent<UIButton>();
		card.AddComponent<BoxCollider>();
		TweenScale pulse = card.AddComponent<TweenScale>();
		// The pulse tween ping-pongs between normal size and 1.05. It stays disabled until
		// something enables it.
		pulse.to = new Vector3(1.05f, 1.05f, 1f);
		pulse.style = UITweener.Style.PingPong;
		pulse.enabled = false;
		return card;
	}

	private static GameObject CharCard()
	{
		return Engine.BuildPrefab(() => {
			GameObject card = Card("CharCard");
			card.AddComponent<Btn_Char>();
			Sprite("Sprite", card, "");
			return card;
		});
	}

	private static GameObject SongRow()
	{
		return Engine.BuildPrefab(() => {
			GameObject row = Obj("Song");
			row.AddComponent<UIButton>();
			row.AddComponent<UIButtonOffset>();
			row.AddComponent<BoxCollider>();
			row.AddComponent<Btn_Song>();
			// A song row has instrument icons 1 to 4 but backgrounds only for 2 to 4.
			for(int i = 1; i <= 4; i++) Sprite("2_Sprite_instIcon" + i, row, "");
			for(int i = 2; i <= 4; i++) Sprite("8_Sprite_instBG" + i, row, "");
			Sprite("9_Sprite_rank", row, "");
			Label("Label", Obj("3_Progress Bar", row).AddComponent<UISlider>().gameObject);
			Sprite("4_Sprite_select", row, "playlist_select");
			Sprite("5_Sprite_select2", row, "playlist_select_name");
			Marquee_SongName marquee = Label("6_Label_songName", row).gameObject.AddComponent<Marquee_SongName>();
			// The song-name marquee gets a length of 20 and a time of 0.3.
			marquee.m_length = 20;
			marquee.m_time = 0.3f;
			Sprite("7_Sprite_enable", row, "playlist_lock");
			Obj("10_ProgressBar", row).AddComponent<UISlider>();
			return row;
		});
	}

	private static GameObject RoomCard(GameObject[] boxParts)
	{
		return Engine.BuildPrefab(() => {
			GameObject card = Card("RoomCard");
			card.AddComponent<Btn_Room>();
			Sprite_MainWndSize outline = Obj("0_RoomOutline", card).AddComponent<Sprite_MainWndSize>();
			// The outline is 418 by 238, built from the shared box parts at 20 px each.
			outline.m_boxWidth = 418;
			outline.m_boxHeight = 238;
			outline.m_spriteSize = 20;
			outline.m_depthNum = 2;
			outline.m_prfBox = boxParts;
			Sprite("1_Sprite_roomPic", card, "");
			Sprite("2_Sprite_lock", card, "room_lock");
			Sprite("3_Sprite_roomName", card, "room_name");
			Label("4_Label_roomName", card);
			return card;
		});
	}

	private static GameObject ShareRow()
	{
		return Engine.BuildPrefab(() => {
			GameObject row = Obj("ShareContent");
			// The two contents get identical children. Btn_ShareContent is added after each
			// content's children exist.
			foreach(string name in new[] { "Content1", "Content2" })
			{
				GameObject content = Obj(name, row);
				content.AddComponent<BoxCollider>();
				Sprite("0_outline", content, "share_outline");
				GameObject best = Obj("1_MusicBest", content);
				Label("1_Label_title", best);
				Label("2_Label_score", best);
				foreach(string kind in new[] { "2_MusicComp", "3_CharComp" })
				{
					GameObject comp = Obj(kind, content);
					Sprite("0_Sprite_trophy", comp, "");
					Label("1_Label_title", comp);
					Label("2_Label_complete", comp);
				}
				GameObject newChar = Obj("4_NewChar", content);
				Sprite("0_Sprite_charPicture", newChar, "");
				Label("1_Label_title", newChar);
				Label("2_Label_getChar", newChar);
				Label("5_Label_reward", content);
				content.AddComponent<Btn_ShareContent>();
			}
			return row;
		});
	}

	/* A room or hall selection window: "254" rooms, "255" halls. */
	private static GameObject SelectRoom(string name, string roomID, GameObject parent, GameObject card)
	{
		GameObject offset;
		GameObject panel = Panel(name, parent, out offset);
		// The cards are 650 apart and the view starts at x = -650. The arrows get the ScrollView,
		// which is the grid's parent.
		GameObject grid = WrapList(offset, 650, -650f);
		Arrows(offset, grid.transform.parent.gameObject, 650);
		Circles(offset, 6);
		// The select button keeps the same room ID as the list, "254" or "255".
		Button("3_Btn_Select", Obj("3_BtnSet", offset), "btn_select", "Select").AddComponent<Btn_Select>().m_whereRoom = roomID;
		AddRoom rooms = grid.AddComponent<AddRoom>();
		rooms.m_roomID = roomID;
		rooms.m_grid = grid;
		rooms.m_roomCard = card;
		// The window stays hidden until a Btn_Change opens it.
		panel.SetActive(false);
		return panel;
	}

	/* A Facebook window: "offset" with the labels and buttons Initializer fills by path. */
	private static GameObject FBWindow(string name, GameObject parent, bool title, string yes, string no)
	{
		GameObject window = Obj(name, parent);
		GameObject offset = Obj("offset", window);
		if(title) Label("5_Label_Title", offset);
		Label("6_Label_ConfirmText", offset);
		// When there is no second button, the single button reads "OK"; otherwise yes and no both
		// get empty labels.
		Button(yes, offset, "fb_btn_yes", no != null ? "" : "OK");
		if(no != null) Button(no, offset, "fb_btn_no", "");
		// The offset is returned, not the window. Callers reach the named window through
		// transform.parent.
		return offset;
	}

	/* The share, login, reward and fail windows under parent/AnchorFacebook (Initializer fills and hides them). */
	private static void FacebookWindows(GameObject parent)
	{
		GameObject fbAnchor = Obj("AnchorFacebook", parent);
		GameObject window = FBWindow("1_FBShare", fbAnchor, true, "7_Btn_Yes", "8_Btn_No");
		// The share Yes button targets the whole 1_FBShare window.
		window.transform.FindChild("7_Btn_Yes").gameObject.AddComponent<Btn_FBShare>().m_targetObj = window.transform.parent.gameObject;
		window.transform.FindChild("8_Btn_No").gameObject.AddComponent<Btn_FBShare_No>();
		window = FBWindow("2_FBLogin", fbAnchor, false, "7_Btn_Yes", "8_Btn_No");
		window.transform.FindChild("7_Btn_Yes").gameObject.AddComponent<Btn_FBLogin_Yes>().m_targetObj = window.transform.parent.gameObject;
		// The login window's No button reuses Btn_FBShare_No.
		window.transform.FindChild("8_Btn_No").gameObject.AddComponent<Btn_FBShare_No>();
		foreach(string name in new[] { "3_FBReward", "4_FBFail" })
			FBWindow(name, fbAnchor, true, "7_Btn_OK", null).transform.FindChild("7_Btn_OK").gameObject.AddComponent<Btn_FBOK>();
	}

	private static void Practice()
	{
		InitObject().AddComponent<Initializer>();

		GameObject ctrlObj = Obj("PracticeController");
		ctrlObj.tag = "PracticeController";
		PracticeController ctrl = ctrlObj.AddComponent<PracticeController>();
		TileController tiles = ctrlObj.AddComponent<TileController>();
		// The floor tiles start at (-900, 0, 100) and are 100 units apart.
		tiles.m_startPos = new Vector3(-900f, 0f, 100f);
		tiles.m_tileSize = 100f;
		tiles.m_prfFloor = Engine.BuildPrefab(() => {
			GameObject floor = Obj("Floor");
			// The floor collider is a trigger, so it detects entry without blocking movement.
			floor.AddComponent<BoxCollider>().isTrigger = true;
			floor.AddComponent<AreaFloorPrf>();
			return floor;
		});

		// Setting tag through the Camera component sets the object's tag.
		Obj("Main Camera").AddComponent<Camera>().tag = "MainCamera";

		GameObject ui = Obj("UI Root (2D)");
		// The UICamera sits on the same object as the UI Camera.
		Obj("Camera", ui).AddComponent<Camera>().gameObject.AddComponent<UICamera>();
		GameObject root = Obj("Panel", ui);
		Sprite("Sprite_Background", root, "practice_bg").gameObject.AddComponent<AutoImageResolution>();
		GameObject[] boxParts = BoxParts();

		// The play list: the character cards, the centred character's texts, the songs and Play.
		GameObject offset;
		ctrl.m_playList = Panel("AnchorPlayList", root, out offset);
		GameObject coin = Obj("Coin", offset);
		coin.AddComponent<MeshRenderer>();
		tk2dSpriteAnimator spin = coin.AddComponent<tk2dSpriteAnimator>();
		// The coin plays an eight-frame spin on a loop, driven by the animator given to
		// tk2dTileMapDemoCoin.
		spin.DefaultClip = new tk2dSpriteAnimationClip { name = "spin", frameCount = 8, wrapMode = tk2dSpriteAnimationClip.WrapMode.Loop };
		coin.AddComponent<tk2dTileMapDemoCoin>().animator = spin;
		GameObject select = Obj("1_SelectChar", offset);
		ctrl.m_instIcon = Sprite("8_Sprite_instrument", Obj("1_SpriteSet", select), "").gameObject;
		Circles(select, 10);
		ctrl.m_spriteCharName = Obj("3_Sprite_charName", select);
		ctrl.m_charNameC = Sprite("C", ctrl.m_spriteCharName, "playlist_name_C").gameObject;
		ctrl.m_charNameR = Sprite("R", ctrl.m_spriteCharName, "playlist_name_R").gameObject;
		ctrl.m_charNameLabel = Label("4_Label_charName", select).gameObject;
		ctrl.m_charInfo = Label("5_Label_charInfo", select).gameObject;
		Label("6_Label_instName", select);
		GameObject upper = Obj("7_UpperThanDrag", select);
		ctrl.m_goalSlider = Obj("1_GoalBar", upper);
		ctrl.m_goalSlider.AddComponent<UISlider>();
		Label("Label", Obj("2_ProgressBar", upper).AddComponent<UISlider>().gameObject);
		GameObject charGrid = WrapList(select, 350, 0f);
		Arrows(select, charGrid.transform.parent.gameObject, 350);
		// Each of the three touch targets gets a Btn_TouchChar pointing at the character grid.
		// This has to happen first, because AddChar fetches these components just below.
		foreach(GameObject touch in new[] { ctrl.m_charNameC, ctrl.m_instIcon, ctrl.m_charInfo })
			touch.AddComponent<Btn_TouchChar>().m_grid = charGrid.transform;
		AddChar chars = charGrid.AddComponent<AddChar>();
		chars.m_grid = charGrid;
		chars.m_charCard = CharCard();
		chars.m_charName = ctrl.m_charNameC.GetComponent<Btn_TouchChar>();
		chars.m_instIcon = ctrl.m_instIcon.GetComponent<Btn_TouchChar>();
		chars.m_charInfo = ctrl.m_charInfo.GetComponent<Btn_TouchChar>();

		ctrl.m_selectMusic = Obj("2_SelectMusic", offset);
		UISlider songSlider;
		// The song rows are 120 high.
		GameObject songGrid = GridList(ctrl.m_selectMusic, 120, out songSlider);
		Btn_Play play = Button("2_Btn_Play", ctrl.m_selectMusic, "playlist_btn_play").AddComponent<Btn_Play>();
		// AddSong goes on the ScrollView, not on the grid.
		AddSong songs = songGrid.transform.parent.gameObject.AddComponent<AddSong>();
		songs.m_grid = songGrid;
		songs.m_prfSong = SongRow();
		songs.m_slider = songSlider;
		// The only UISprite under the slider is Thumb.
		songs.m_thumb = songSlider.GetComponentInChildren<UISprite>();
		Btn_ClosePlaylist close = Button("4_Btn_Close", offset, "playlist_btn_close").AddComponent<Btn_ClosePlaylist>();
		// The close button gets both the play list and the music list.
		close.playlist = ctrl.m_playList;
		close.musiclist = ctrl.m_selectMusic;

		UISprite diffBack = Sprite("3_Btn_Difficult", offset, "playlist_button_G");
		// diffBack is this same object, and Btn_Difficult keeps it as m_back.
		ctrl.m_btnDifficult = diffBack.gameObject;
		Sprite("Background", ctrl.m_btnDifficult, "");
		ctrl.m_btnDifficult.AddComponent<TweenAlpha>().enabled = false;
		Btn_Difficult difficult = ctrl.m_btnDifficult.AddComponent<Btn_Difficult>();
		difficult.m_btnPlay = play;
		difficult.m_addSong = songs;
		difficult.m_back = diffBack;
		difficult.m_label = Label("Label", ctrl.m_btnDifficult);
		// The difficulty button starts inactive.
		ctrl.m_btnDifficult.SetActive(false);

		// Rooms, halls, options and the share list.
		GameObject roomCard = RoomCard(boxParts);
		GameObject rooms = SelectRoom("AnchorSelectRoom", "254", root, roomCard);
		// Rooms ("254") and halls ("255") share a single card prefab.
		GameObject halls = SelectRoom("AnchorSelectConcert", "255", root, roomCard);

		GameObject option = Panel("AnchorOption", root, out offset);
		Slider_Sync sync = Obj("1_Slider_Sync", offset).AddComponent<UISlider>().gameObject.AddComponent<Slider_Sync>();
		// The sync slider snaps to 7 steps; the vibe slider below has two.
		sync.GetComponent<UISlider>().numberOfSteps = 7;
		sync.m_syncSign = Sprite("Sign", sync.gameObject, "").gameObject;
		sync.m_syncNum = Sprite("Num", sync.gameObject, "");
		UISlider vibe = Obj("2_Slider_Vibe", offset).AddComponent<UISlider>();
		vibe.numberOfSteps = 2;
		vibe.gameObject.AddComponent<Slider_Vibe>();
		option.SetActive(false);

		GameObject share = Panel("AnchorShare", root, out offset);
		UISlider shareSlider;
		GameObject shareGrid = GridList(offset, 200, out shareSlider);
		AddShareList shareList = shareGrid.transform.parent.gameObject.AddComponent<AddShareList>();
		shareList.m_grid = shareGrid;
		shareList.m_prfShareContent = ShareRow();
		shareList.m_slider = shareSlider;
		shareList.m_sliderImg = shareSlider.GetComponentInChildren<UISprite>();
		// The Share button targets the share panel itself.
		Button("3_Btn_Share", offset, "fb_btn_share", "Share").AddComponent<Btn_FBShare>().m_targetObj = share;
		share.SetActive(false);

		// The menu: sub-menu buttons, the panels they change to, the SNS set.
		GameObject menu = Obj("AnchorMenu", root);
		// This button opens the play list panel.
		Button("0_Btn_PlayList", menu, "btn_playlist").AddComponent<Btn_Open>().targetObj = ctrl.m_playList;
		Btn_SubMenu subMenu = Button("1_Btn_SubMenu", menu, "btn_menu").AddComponent<Btn_SubMenu>();
		subMenu.m_btnSet = Obj("2_BtnSet", menu);
		string[] changes = { "1_Btn_Room", "2_Btn_Hall", "3_Btn_Option" };
		GameObject[] targets = { rooms, halls, option };
		for(int i = 0; i < changes.Length; i++)
		{
			// Substring(6) strips the "1_Btn_" style prefix, so "2_Btn_Hall" gets the sprite
			// "btn_hall" and "3_Btn_Option" gets "btn_option".
			Btn_Change change = Button(changes[i], subMenu.m_btnSet, "btn_" + changes[i].Substring(6).ToLower()).AddComponent<Btn_Change>();
			change.m_targetObj = targets[i];
			change.m_subMenu = subMenu.gameObject;
		}
		Btn_SubMenu2 sns = Button("4_Btn_SNS", subMenu.m_btnSet, "btn_sns").AddComponent<Btn_SubMenu2>();
		subMenu.m_snsSet = sns.gameObject;
		sns.m_btnSet = Obj("5_SNSSet", menu);
		GameObject fb = Button("1_Btn_Facebook", sns.m_btnSet, "btn_facebook");
		fb.AddComponent<Btn_Facebook>();
		TweenPosition slide = fb.AddComponent<TweenPosition>();
		slide.enabled = false;
		TweenPos_Facebook fbTween = fb.AddComponent<TweenPos_Facebook>();
		UIButton fbButton = fb.AddComponent<UIButton>();
		fbButton.onClick.Add(new EventDelegate(fbTween, "BtnDown"));
		// The click delegates are added in this order: BtnDown first, then the slide tween is
		// reset to its start and enabled.
		fbButton.onClick.Add(new EventDelegate(() => { slide.ResetToBeginning(); slide.enabled = true; }));
		Button("2_Btn_ShareList", sns.m_btnSet, "btn_share_list").AddComponent<Btn_Open>().targetObj = share;
		sns.m_btnSet.SetActive(false);
		// Both button sets start hidden.
		subMenu.m_btnSet.SetActive(false);

		// The error pop-up and the Facebook windows (Initializer fills and hides them).
		ctrl.m_errorPopBx = Obj("AnchorError", root);
		GameObject errorOffset = Obj("offset", ctrl.m_errorPopBx);
		Label("6_Label_ConfirmText", errorOffset);
		// Clicking the OK button's UIButton hides the error pop-up.
		Button("7_Btn_OK", errorOffset, "btn_ok", "OK").AddComponent<UIButton>().onClick.Add(new EventDelegate(() => ctrl.m_errorPopBx.SetActive(false)));
		ctrl.m_errorPopBx.SetActive(false);

		FacebookWindows(root);

		// The speech bubble and the characters walking the floor.
		ctrl.m_charMsgBox = Obj("0_MsgBox", root);
		Sprite_Msgbox bubble = Obj("0_Box", ctrl.m_charMsgBox).AddComponent<Sprite_Msgbox>();
		// The speech bubble is 400 by 90 with 20 px parts at depth 10, reusing the room outlines'
		// box parts.
		bubble.m_boxWidth = 400;
		bubble.m_boxHeight = 90;
		bubble.spriteSize = 20;
		bubble.m_depthNum = 10;
		bubble.m_prfBox = boxParts;
		Label("1_Label", ctrl.m_charMsgBox);
		ctrl.m_charMsgBox.SetActive(false);

		// A single heart prefab is shared by both walkers.
		GameObject heart = Engine.BuildPrefab(() => {
			GameObject h = Sprite("Heart", null, "emo_heart").gameObject;
			h.AddComponent<MeshRenderer>();
			h.AddComponent<TweenPosition>();
			h.AddComponent<MovingHeart>();
			return h;
		});
		GameObject walkers = Obj("Chars");
		string[] names = { "Coco", "Charlie" };
		for(int i = 0; i < names.Length; i++)
		{
			GameObject walker = Obj(names[i], walkers);
			walker.tag = "MovingChar";
			// Each walker starts at (2 + 4i) tiles across and 4 tiles deep. Coco starts at (-700,
			// 0, 500) and Charlie at (-300, 0, 500).
			walker.transform.position = tiles.m_startPos + new Vector3((2 + 4 * i) * tiles.m_tileSize, 0f, 4 * tiles.m_tileSize);
			// The character IDs are "200_001_00001" and "200_001_00002".
			walker.AddComponent<CharInfo>().charID = "200_001_0000" + (i + 1);
			walker.AddComponent<CapsuleCollider>().height = 110f;
			Animation anim = walker.AddComponent<Animation>();
			// The Loop wrap mode keeps "walk" and "idle" repeating.
			anim.wrapMode = WrapMode.Loop;
			anim.AddClip("walk", 1f);
			anim.AddClip("idle", 1f);
			walker.AddComponent<CharMove>().m_prfHeart = heart;
		}
	}
}
