/*
 * Drives Practice_Android with click, select, slide and touch commands on the printed UI paths,
 * then checks the screen, the static Initializer choices and gameData.json. StartRoom runs 0.2 s
 * so the lists exist before any command. Saved rereads the file on each use, so an assert sees the
 * latest save, and it throws while nothing has been saved.
 */
using System.IO;
using UnityEngine;
using Xunit;

/* The practice room, driven by typed commands. */
public class PracticeTests : GameTest
{
	/// <summary>
	/// List and Menu already include the click verb; Songs does not, since it is both selected and
	/// looked for in screens.
	/// </summary>
	const string List = "click UI Root (2D)/Panel/AnchorPlayList/offset/";
	const string Menu = "click UI Root (2D)/Panel/AnchorMenu/";
	const string Songs = "UI Root (2D)/Panel/AnchorPlayList/offset/2_SelectMusic/ScrollView/Grid/";

	/* The room, once its lists are laid out (the first frames also compile the scripts). */
	void StartRoom()
	{
		Start("Practice_Android");
		Do("wait 0.2");
	}

	string Saved => File.ReadAllText(Path.Combine(m_dataPath, "gameData.json"));

	[Fact]
	public void CentredCardShowsItsCharacterAndALockedOneQuestionMarks()
	{
		StartRoom();

		string coco = Do("screen");
		string locked = Do(List + "1_SelectChar/Btn_Left", "screen");
		// With ten characters, Lefts from Coco at 0 go to 9, then 8 and 7, so circle7 shows the
		// index wrapping below zero.
		string wrapped = Do(List + "1_SelectChar/Btn_Left", List + "1_SelectChar/Btn_Left", "screen");

		Assert.Contains("1_SelectChar/4_Label_charName: Coco", coco);
		Assert.Contains("1_SelectChar/6_Label_instName: Piano", coco);
		Assert.Contains("1_SelectChar/7_UpperThanDrag/2_ProgressBar/Label: 0.0%", coco);
		Assert.Contains("1_SelectChar/4_Label_charName: ???", locked);
		Assert.Contains("1_SelectChar/5_Label_charInfo: ??????", locked);
		Assert.Contains("1_SelectChar/2_Sprite_Index/circle7 [Playlist_circle_color]", wrapped);
	}

	[Fact]
	public void DifficultyButtonCyclesTheSongListAndLocksSongsBehindAnUnmetGoal()
	{
		StartRoom();

		// Clicking the name opens Easy, and each press of the difficulty button moves the list
		// three slots on: Travel of Wind is song0 on Easy and song3 on Normal, and Hard starts at
		// song6.
		string easy = Do(List + "1_SelectChar/3_Sprite_charName/C", "screen");
		string normal = Do(List + "3_Btn_Difficult", "screen");
		string hard = Do(List + "3_Btn_Difficult", "screen");

		Assert.Contains("3_Btn_Difficult/Label: Easy", easy);
		Assert.Contains(Songs + "song0/6_Label_songName: Travel of Wind", easy);
		Assert.DoesNotContain(Songs + "song0/7_Sprite_enable", easy);
		Assert.Contains(Songs + "song1/7_Sprite_enable [playlist_lock]", easy);
		Assert.Contains("3_Btn_Difficult/Label: Normal", normal);
		Assert.Contains(Songs + "song3/6_Label_songName: Travel of Wind", normal);
		Assert.DoesNotContain(Songs + "song0/", normal);
		Assert.Contains("3_Btn_Difficult/Label: Hard", hard);
		Assert.Contains(Songs + "song6/", hard);
	}

	[Fact]
	public void PlayWithoutASongShowsTheErrorUntilItsClosed()
	{
		StartRoom();

		string screen = Do(List + "1_SelectChar/3_Sprite_charName/C", List + "2_SelectMusic/2_Btn_Play", "screen");
		string closed = Do("click UI Root (2D)/Panel/AnchorError/offset/7_Btn_OK", "screen");

		// The label's line breaks print as a backslash and an n, hence the doubled backslashes.
		Assert.Contains("AnchorError/offset/6_Label_ConfirmText: You have to\\nchoose\\na music first.", screen);
		Assert.DoesNotContain("AnchorError", closed);
	}

	[Fact]
	public void PlayWithASongLeadsThroughLoadingPageToItsOwnConcert()
	{
		StartRoom();

		// Btn_Right picks Charlie's card and its first song then plays. The 17.5 s cover the
		// loading page and the whole concert, which ends with four misses since nothing is
		// pressed.
		Do(List + "1_SelectChar/Btn_Right", List + "1_SelectChar/3_Sprite_charName/C", "select " + Songs + "song0", List + "2_SelectMusic/2_Btn_Play");
		string scene = Engine.CurrentScene;
		string result = Do("wait 17.5", "screen");

		Assert.NotEqual("Practice_Android", scene);
		Assert.Equal(("200_001_00002", "100_004_00001", "101_001_00004"),
			(Initializer.m_nowPlayCharID, Initializer.m_nowPlayGlobalID, Initializer.m_nowPlayMusicID));
		// The save file holds nowRoomID once Play has been pressed.
		Assert.Contains("\"nowRoomID\"", Saved);
		Assert.Contains("ResultWindow/Offset/27_Label_text_musicName: Asphalt Blues", result);
		Assert.Contains("15_LabelOffset/4_NumMiss: 4", result);
	}

	[Fact]
	public void LockedSongOrAChangedDifficultyLeavesNoSongToPlay()
	{
		StartRoom();

		string locked = Do(List + "1_SelectChar/3_Sprite_charName/C", "select " + Songs + "song1", List + "2_SelectMusic/2_Btn_Play", "screen");
		// Changing difficulty after a selection leaves no song to play, so the scene stays
		// Practice_Android.
		Do("select " + Songs + "song0", List + "3_Btn_Difficult", List + "2_SelectMusic/2_Btn_Play");

		Assert.Contains("a music first.", locked);
		Assert.Equal("Practice_Android", Engine.CurrentScene);
	}

	[Fact]
	public void LockedCharacterOpensNoSongs()
	{
		StartRoom();

		// Clicking the locked card's grid entry opens neither the song list nor the difficulty
		// button.
		string screen = Do(List + "1_SelectChar/Btn_Left", List + "1_SelectChar/ScrollView/Grid/char1", "screen");

		Assert.DoesNotContain("2_SelectMusic", screen);
		Assert.DoesNotContain("3_Btn_Difficult", screen);
	}

	[Fact]
	public void PickedRoomIsKeptAndSavedAndSelectWithNoneShowsTheError()
	{
		StartRoom();
		const string rooms = "UI Root (2D)/Panel/AnchorSelectRoom/offset/";

		// One Right and then room3 picks Girl Pink, saved on Select as nowRoomID 254_001_00002.
		// The hall Select with no hall picked shows the hall error.
		string list = Do(Menu + "1_Btn_SubMenu", Menu + "2_BtnSet/1_Btn_Room", "click " + rooms + "Btn_Right", "click " + rooms + "ScrollView/Grid/room3", "screen");
		string after = Do("click " + rooms + "3_BtnSet/3_Btn_Select", "screen");
		string error = Do(Menu + "1_Btn_SubMenu", Menu + "2_BtnSet/2_Btn_Hall", "click UI Root (2D)/Panel/AnchorSelectConcert/offset/3_BtnSet/3_Btn_Select", "screen");

		Assert.Contains("room3/4_Label_roomName: Girl Pink", list);
		Assert.DoesNotContain("AnchorSelectRoom", after);
		Assert.Equal("254_001_00002", Initializer.m_nowRoomID);
		Assert.Contains("\"nowRoomID\":\"254_001_00002\"", Saved);
		Assert.Contains("AnchorError/offset/6_Label_ConfirmText: You have to\\nchoose\\na hall first.", error);
	}

	[Fact]
	public void LockedRoomCannotBePicked()
	{
		StartRoom();
		const string rooms = "click UI Root (2D)/Panel/AnchorSelectRoom/offset/";

		string screen = Do(Menu + "1_Btn_SubMenu", Menu + "2_BtnSet/1_Btn_Room", rooms + "Btn_Right", rooms + "Btn_Right", rooms + "Btn_Right",
			rooms + "ScrollView/Grid/room5", rooms + "3_BtnSet/3_Btn_Select", "screen");

		Assert.Contains("a room first.", screen);
		// The locked room5 leaves the default 254_001_00001 in place.
		Assert.Equal("254_001_00001", Initializer.m_nowRoomID);
	}

	[Fact]
	public void SlidersSetAndSaveTheSyncOffsetAndVibration()
	{
		StartRoom();
		const string option = "UI Root (2D)/Panel/AnchorOption/offset/";

		// Between the ends of −300 and 300 checked below, a linear map puts 0.83 at 198 and 0.45
		// at −30. The expected 200 and 0 are those values to the nearest hundred, drawn as a +
		// sign with digit 2, and as 0 with no sign.
		string screen = Do(Menu + "1_Btn_SubMenu", Menu + "2_BtnSet/3_Btn_Option", "slide " + option + "1_Slider_Sync 0.83", "slide " + option + "2_Slider_Vibe 0.3", "wait 0.05", "screen");
		Assert.Contains("\"syncValue\":200", Saved);
		string offStep = Do("slide " + option + "1_Slider_Sync 0.45", "wait 0.05", "screen");

		Assert.Contains(option + "1_Slider_Sync/Sign [Opt_sync_+]", screen);
		Assert.Contains(option + "1_Slider_Sync/Num [Opt_sync_2]", screen);
		Assert.Contains("\"vibration\":false", Saved);
		Assert.Contains(option + "1_Slider_Sync/Num [Opt_sync_0]", offStep);
		Assert.DoesNotContain("Sign", offStep);
		Assert.Contains("\"syncValue\":0", Saved);
	}

	[Fact]
	public void SyncSliderEndsAreMinusAndPlusThreeHundred()
	{
		StartRoom();
		const string sync = "slide UI Root (2D)/Panel/AnchorOption/offset/1_Slider_Sync ";

		Do(Menu + "1_Btn_SubMenu", Menu + "2_BtnSet/3_Btn_Option", sync + "0");
		int low = Initializer.m_nowSyncValue;
		Do(sync + "1");

		Assert.Equal((-300, 300), (low, Initializer.m_nowSyncValue));
	}

	[Fact]
	public void ShareListHoldsTheUnsharedAchievementsAndSharePostsThePickedOne()
	{
		StartRoom();
		const string share = "UI Root (2D)/Panel/AnchorShare/offset/";
		const string fb = "UI Root (2D)/Panel/AnchorFacebook/";

		string list = Do(Menu + "1_Btn_SubMenu", Menu + "2_BtnSet/4_Btn_SNS", Menu + "5_SNSSet/2_Btn_ShareList", "screen");
		// The picked item posts [Doremi], and the reward's 1.5% shows up as 0.015 in character 2's
		// nowComplete, checked to four places.
		string login = Do("select " + share + "ScrollView/Grid/ShareContent(Clone)#2/Content1", "click " + share + "3_Btn_Share", "screen");
		string reward = Do("click " + fb + "2_FBLogin/offset/7_Btn_Yes", "screen");

		Assert.Contains("Content1/4_NewChar/1_Label_title: Sebastian", list);
		Assert.Contains("Content2/4_NewChar/1_Label_title: Ringring", list);
		Assert.DoesNotContain("Lucy", list);
		Assert.Contains("2_FBLogin/offset/6_Label_ConfirmText: [381615]You're not logged", login);
		Assert.Contains("3_FBReward/offset/6_Label_ConfirmText: [381615]Reward :[-] Complete 1.5% Up", reward);
		Assert.Contains("[Doremi]", File.ReadAllText(Path.Combine(m_dataPath, "facebook_feed.txt")));
		Assert.True(Initializer.m_updateChar[2].isShared);
		Assert.Equal(0.015f, Initializer.m_updateChar[2].nowComplete, 4);
	}

	[Fact]
	public void ShareListSkipsSharedItemsAndListsScoresAndTrophies()
	{
		// Data is loaded and edited before StartRoom, so the room lists from the changed statics:
		// a shared Coco is skipped, and a complete of 0.9 earns the 85% item but not the 95% one.
		Initializer.LoadAllData();
		Initializer.m_updateChar[0].isShared = true;
		Initializer.m_updateChar[1].updateMusic[0].bestScore = 1234567;
		Initializer.m_updateChar[2].nowComplete = 0.9f;
		StartRoom();

		string list = Do(Menu + "1_Btn_SubMenu", Menu + "2_BtnSet/4_Btn_SNS", Menu + "5_SNSSet/2_Btn_ShareList", "screen");

		Assert.DoesNotContain("4_NewChar/1_Label_title: Coco", list);
		Assert.Contains("4_NewChar/1_Label_title: Charlie", list);
		Assert.Contains("2_Label_score: Best Score\\n1,234,567", list);
		Assert.Contains("3_CharComp/2_Label_complete: Complete 85%", list);
		Assert.DoesNotContain("Complete 95%", list);
	}

	[Fact]
	public void ShareWithNothingPickedShowsTheError()
	{
		StartRoom();

		string screen = Do(Menu + "1_Btn_SubMenu", Menu + "2_BtnSet/4_Btn_SNS", Menu + "5_SNSSet/2_Btn_ShareList",
			"click UI Root (2D)/Panel/AnchorShare/offset/3_Btn_Share", "screen");

		Assert.Contains("a content first.", screen);
		// No feed file appears, so nothing was posted.
		Assert.False(File.Exists(Path.Combine(m_dataPath, "facebook_feed.txt")));
	}

	[Fact]
	public void WalkingCharacterMovesAndATouchShowsTheBubbleOrTheHeart()
	{
		StartRoom();
		Transform coco = GameObject.Find("Chars/Coco").transform;
		Vector3 from = coco.position;

		Do("wait 0.5");
		Vector3 moved = coco.position;
		string screen = Do("touch Chars/Coco", "screen");

		// Coco must move more than five units in half a second. Either touch reaction passes, and
		// the screen is given as the failure message.
		Assert.True(Vector3.Distance(from, moved) > 5f);
		Assert.True(screen.Contains("0_MsgBox/1_Label: ") || screen.Contains("Chars/Coco/Heart(Clone) [emo_heart]"), screen);
	}

	[Fact]
	public void PanelButtonsShowAndHideTheirPanels()
	{
		StartRoom();

		tk2dSpriteAnimator coin = GameObject.Find("UI Root (2D)/Panel/AnchorPlayList/offset/Coin").GetComponent<tk2dSpriteAnimator>();
		// The coin animation runs only while the play list is open: closing the list disables it,
		// and the PlayList button turns it back on.
		Assert.True(coin.enabled);

		string menu = Do(Menu + "1_Btn_SubMenu", "screen");
		string option = Do(Menu + "2_BtnSet/3_Btn_Option", "screen");
		string closed = Do(List + "4_Btn_Close", "screen");
		Assert.False(coin.enabled);
		string opened = Do(Menu + "0_Btn_PlayList", "screen");
		Assert.True(coin.enabled);

		Assert.Contains("AnchorMenu/2_BtnSet/3_Btn_Option [btn_option]", menu);
		Assert.Contains("AnchorOption/offset/1_Slider_Sync/Num [Opt_sync_0]", option);
		Assert.DoesNotContain("2_BtnSet", option);
		Assert.DoesNotContain("AnchorPlayList", closed);
		Assert.Contains("AnchorPlayList/offset/1_SelectChar/4_Label_charName: Coco", opened);
	}

	[Fact]
	public void ClosingTheSubMenuClosesTheSnsSetAndFacebookOpensThePage()
	{
		StartRoom();

		// The SNS set's Facebook button prints the page link it opens. A second SubMenu click then
		// closes the SNS set together with the button set.
		string fb = Do(Menu + "1_Btn_SubMenu", Menu + "2_BtnSet/4_Btn_SNS", Menu + "5_SNSSet/1_Btn_Facebook");
		string closed = Do(Menu + "1_Btn_SubMenu", "screen");

		Assert.Contains("OpenURL: https://www.facebook.com/", fb);
		Assert.DoesNotContain("5_SNSSet", closed);
		Assert.DoesNotContain("2_BtnSet", closed);
	}
}
