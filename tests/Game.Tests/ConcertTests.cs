/*
 * Plays Concert_Android against the running clock and checks judgements, combos, windows and saved
 * results. The constructor reloads the default data and sets the IDs that the practice room's Play
 * would set. At waits until a given concert time and then sends press, touch or click commands.
 * Saved reads a song's entry back from gameData.json, and a test may sleep the thread to make a
 * slow frame.
 */
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text.Json;
using System.Threading;
using UnityEngine;
using Xunit;

/* The concert, with its sync offset and share window, started as the practice room's Play leaves it. */
public class ConcertTests : GameTest
{
	const string Panel = "UI Root (2D)/Panel/";
	const string Left = Panel + "Anchor_NodeStartPosLeft/Offset/";
	const string Right = Panel + "Anchor_NodeStartPosRight/Offset/";
	const string Result = Panel + "ResultWindow/Offset/";
	const string Share = Panel + "AnchorFacebook/1_FBShare/offset/";
	const string Performer = "Concerthall/255_001_00001(Clone)/Player2/Char1/200_011_00001(Clone)";

	/// <summary>
	/// The flag is static, so it outlives the per-test instances xUnit creates; it is set after the
	/// warm-up, so only the first constructor of a run plays that short concert.
	/// </summary>
	static bool s_compiled;

	public ConcertTests()
	{
		if(!s_compiled)
		{
			// The first concert of the run compiles its scripts during its first frame, which would
			// shift the notes' times against the loop's: a short one first.
			Initializer.m_updateChar = null;
			Start("Concert_Android");
			Do("wait 0.3");
			s_compiled = true;
		}
		// The warm-up may have loaded and changed data, so the characters are cleared and loaded
		// again. Tests then edit this copy before Start, as the slow-frame test does with
		// bestScore.
		Initializer.m_updateChar = null;
		Initializer.LoadAllData();
		Initializer.m_nowShareItem = string.Empty;
		Song("100_001_00001");
	}

	/* What the practice room's Play sets before the concert: Coco's song of that global ID. */
	static void Song(string globalID)
	{
		Initializer.m_nowSceneName = "Practice";
		Initializer.m_nowPlayCharID = "200_001_00001";
		Initializer.m_nowPlayGlobalID = globalID;
		// The music ID carries just the seventh character of the global ID: 100_002_00001 gives
		// 101_001_00002, so only a single digit passes through.
		Initializer.m_nowPlayMusicID = "101_001_0000" + globalID.Substring(6, 1);
	}

	/* Runs the concert up to that time (seconds since it started: the countdown ends at 3), then the commands. */
	string At(double time, params string[] commands)
	{
		// One step runs before Time.time is read. The remaining wait is at least 0.001 s, so a
		// time already passed still runs a step, and the invariant culture writes it with a dot.
		// The result holds everything printed by the wait and the commands.
		Do("wait 0.001");
		string wait = "wait " + Math.Max(0.001, time - Time.time).ToString(CultureInfo.InvariantCulture);
		return Do(commands.Prepend(wait).ToArray());
	}

	JsonElement Saved(string globalID)
	{
		// Flattens the music lists of every character and returns the first entry with that
		// globalID. First throws if none matches, and a missing file throws too.
		JsonElement data = JsonDocument.Parse(File.ReadAllText(Path.Combine(m_dataPath, "gameData.json"))).RootElement;
		return data.GetProperty("chars").EnumerateArray().SelectMany(c => c.GetProperty("music").EnumerateArray())
			.First(m => m.GetProperty("globalID").GetString() == globalID);
	}

	[Fact]
	public void HitNotesArePerfectAnUnhitOneMissesAndTheResultIsSaved()
	{
		Start("Concert_Android");

		// At 3.3 s the first tap is on screen, but a press gives no judgement yet; the presses at
		// 5.05 and 5.55 are both judged perfect.
		string falling = At(3.3, "press " + Left + "Left1/NodeTabL(Clone)", "screen");
		At(5.05, "press " + Left + "Left1/NodeTabL(Clone)");
		string hits = At(5.55, "press " + Right + "Right3/NodeTabR(Clone)", "screen");
		string result = At(15.3, "screen");

		Assert.Contains("Left1/NodeTabL(Clone) [game_node_tabL]", falling);
		Assert.DoesNotContain("Gudge", falling);
		Assert.Contains("Left2/NodeLongL(Clone) [game_node_long]", falling);
		Assert.Contains("TextPos/Gudge(Clone) [game_gudge_perfect]", hits);
		Assert.Contains("ComboPos/Combo(Clone) [Play_combo_2]", hits);
		Assert.Contains(Result + "27_Label_text_musicName: Travel of Wind", result);
		Assert.Contains("Label_text_musicDifficulty: Easy", result);
		Assert.Contains("15_LabelOffset/0_NumPerfect: 2", result);
		Assert.Contains("15_LabelOffset/4_NumMiss: 1", result);
		Assert.Contains("5_Sprite_rankMark [result_rankMark_B]", result);
		// Two of the three notes are hit, and the long note on Left2 is never pressed, which gives
		// 66.7%. The expected 213,333 is two thirds of 320,000, just as the share test's 106,667
		// after one hit is a third.
		Assert.Contains("9_Label_text_Num: 213,333", result);
		Assert.Contains("16_compGaugeBar/CompNum: 66.7%", result);
		Assert.Contains("29_Label_text_newRecord: New Record!", result);
		Assert.Equal(213333, Saved("100_001_00001").GetProperty("bestScore").GetInt32());
		Assert.Equal(3, Saved("100_001_00001").GetProperty("nowRank").GetInt32());
	}

	[Fact]
	public void AFadedNoteMissesOnceThroughASlowFrameAndAScoreBelowTheBestIsNoNewRecord()
	{
		Initializer.m_updateChar[0].updateMusic[0].bestScore = 100000;
		Start("Concert_Android");

		// Two slow frames: all three notes fade out in the first; the second runs ten fixed steps before they are gone.
		At(5.8);
		Thread.Sleep(1000);
		Do("wait 0.001");
		Thread.Sleep(200);
		string result = At(15.3, "screen");

		// Each of the three notes counts one miss, not one per fixed step. The label and the saved
		// bestScore both stay at the 100,000 set above, so there is no record and no share window.
		Assert.Contains("15_LabelOffset/4_NumMiss: 3", result);
		Assert.Contains("5_Sprite_rankMark [result_rankMark_D]", result);
		Assert.Contains("9_Label_text_Num: 100,000", result);
		Assert.DoesNotContain("newRecord", result);
		Assert.DoesNotContain("1_FBShare", result);
		Assert.Equal(100000, Saved("100_001_00001").GetProperty("bestScore").GetInt32());
	}

	[Fact]
	public void FullGaugeAndATouchOnThePerformerStartFeverUntilAMiss()
	{
		Song("100_002_00001");
		Start("Concert_Android");

		// Nine chords 0.3 s apart from 6.98 s, with three presses each, make 27 hits; the last
		// chord falls at 9.38 s, before the gauge is checked at 9.6 s.
		for(int k = 0; k < 9; k++)
			At(6.98 + 0.3 * k, "press " + Left + "Left1/NodeTabL(Clone); press " + Left + "Left2/NodeTabL(Clone); press " + Right + "Right3/NodeTabR(Clone)");
		string full = At(9.6, "screen");
		string fever = At(9.7, "touch " + Performer, "screen");
		string farOff = At(10.9, "press " + Right + "Right4/NodeTabFeverR(Clone)", "screen");
		string miss = At(15.3, "screen");
		string result = At(26.3, "screen");

		// The combo is drawn as one sprite per digit, so 27 includes a 7 sprite. The full gauge
		// puts FeverText on the performer, but fever itself waits for the touch at 9.7 s.
		Assert.Contains("ComboPos/Combo(Clone) [Play_combo_7]", full);
		Assert.Contains(Performer + "/FeverText(Clone)", full);
		Assert.Contains("FeverCount [game_fever_state_num1]", full);
		Assert.DoesNotContain("FeverTime", full);
		Assert.Contains(Panel + "FeverTime/Offset/NumPos/FeverNum(Clone) [Play_combo_fever_2]", fever);
		Assert.Contains(Performer + "/FeverChance(Clone)", fever);
		Assert.DoesNotContain(Performer + "/FeverText(Clone)", fever);
		Assert.Contains("ButtonLeft1 [game_node_fever_speakerLR]", fever);
		// A press on the fever note at 10.9 s must not count as a miss; the miss seen at 15.3 s
		// ends fever and restores the base lane sprite.
		Assert.Contains(Panel + "FeverTime", farOff);
		Assert.DoesNotContain("game_gudge_miss", farOff);
		Assert.Contains("TextPos/Gudge(Clone) [game_gudge_miss]", miss);
		Assert.DoesNotContain("FeverTime", miss);
		Assert.DoesNotContain(Performer + "/FeverChance(Clone)", miss);
		Assert.Contains("ButtonLeft1 [game_node_base_speakerLR]", miss);
		Assert.Contains(Result + "15_LabelOffset/0_NumPerfect: 27", result);
		Assert.Contains(Result + "15_LabelOffset/4_NumMiss: 2", result);
	}

	[Fact]
	public void AMissClearsEveryDigitOfTheComboBeforeTheNextOne()
	{
		Song("100_002_00001");
		Start("Concert_Android");

		// Fourteen hits; then, in one frame, a miss on the faded note left in the first chord and a hit on the seventh.
		At(6.98, "press " + Left + "Left1/NodeTabL(Clone); press " + Left + "Left2/NodeTabL(Clone)");
		for(int k = 1; k < 5; k++)
			At(6.98 + 0.3 * k, "press " + Left + "Left1/NodeTabL(Clone); press " + Left + "Left2/NodeTabL(Clone); press " + Right + "Right3/NodeTabR(Clone)");
		string fourteen = Do("screen");
		string one = At(8.75, "press " + Right + "Right3/NodeTabR(Clone); press " + Left + "Left1/NodeTabL(Clone)#2", "screen");

		// Fourteen shows as two digit sprites, 1 and 4. After the miss and the hit, only one combo
		// sprite, the 1, may be left.
		Assert.Contains("ComboPos/Combo(Clone) [Play_combo_4]", fourteen);
		Assert.Contains("ComboPos/Combo(Clone) [Play_combo_1]", one);
		Assert.Single(one.Split('\n'), line => line.Contains("ComboPos/Combo(Clone)"));
	}

	[Fact]
	public void PauseHoldsTheNotesContinueCountsDownAndReturnReachesThePracticeRoom()
	{
		Start("Concert_Android");

		// During the countdown neither the pause button nor Escape opens the pause window. At 3.3
		// s the button does, the notes stay put and unjudged until 6.5 s, and Continue restarts
		// the countdown.
		string counting = At(1, "click " + Panel + "Btn_Pause", "key Escape", "screen");
		string paused = At(3.3, "click " + Panel + "Btn_Pause", "screen");
		string held = At(6.5, "screen");
		string resumed = Do("click " + Panel + "PauseWindow/Offset/Btn_Continue", "screen");
		string playing = Do("wait 3", "screen");
		// The paused long note is still mostly faded in: a press on it misses.
		string faded = Do("press " + Left + "Left2/NodeLongL(Clone)", "screen");
		// Escape now opens the pause window, unlike during the countdown, and Return loads the
		// practice scene within the half second.
		Do("key Escape", "click " + Panel + "PauseWindow/Offset/Btn_Return", "wait 0.5");

		Assert.DoesNotContain("PauseWindow", counting);
		Assert.Contains(Panel + "PauseWindow/Offset/Btn_Continue", paused);
		Assert.Contains("Left1/NodeTabL(Clone)", held);
		Assert.DoesNotContain("Gudge", held);
		Assert.DoesNotContain("PauseWindow", resumed);
		Assert.Contains(Panel + "Count [game_play_start3]", resumed);
		Assert.DoesNotContain(Panel + "Count", playing);
		Assert.Contains("Left1/NodeTabL(Clone)", playing);
		Assert.Contains("TextPos/Gudge(Clone) [game_gudge_miss]", faded);
		Assert.DoesNotContain("Left2/NodeLongL(Clone)", faded);
		Assert.Equal("Practice_Android", Engine.CurrentScene);
	}

	[Fact]
	public void AllMissesDrainTheLifeToTheGameOverWindowAndYesPlaysAgain()
	{
		Song("100_003_00001");
		Start("Concert_Android");

		// With song 3 left unplayed, the life is drained by 7.9 s. The game-over window then
		// stands in place of any pause window, and Yes restarts at the countdown.
		string over = At(7.9, "click " + Panel + "Btn_Pause", "screen");
		string again = Do("click " + Panel + "GameOverWindow/offset/7_Btn_Yes", "screen");

		Assert.Contains(Panel + "GameOverWindow/offset/6_Label_ConfirmText: Please Replay~", over);
		Assert.Contains("GameOverWindow/offset/7_Btn_Yes/Label: Yes", over);
		Assert.DoesNotContain("PauseWindow", over);
		Assert.DoesNotContain("GameOverWindow", again);
		Assert.Contains(Panel + "Count [game_play_start3]", again);
	}

	[Fact]
	public void StageCamerasTakeTurnsAndLaneButtonsPlayEffects()
	{
		Song("100_002_00001");
		Start("Concert_Android");
		GameObject[] cams = null;
		Func<string> active = () => string.Join(",", Enumerable.Range(1, 4).Where(k => cams[k - 1].activeSelf).Select(k => "Cam" + k));

		string counting = At(2, "click UI Root (2D)/Panel_Effect/Anchor_NodeBaseLeft/Offset/ButtonLeft1", "screen");
		// The cameras are looked up only after the first At, and active reads cams, so active must
		// not run before this line.
		cams = Enumerable.Range(1, 4).Select(k => GameObject.Find("ConcertController/Size0").transform.FindChild("Cam" + k).gameObject).ToArray();
		string tapped = At(3.2, "click UI Root (2D)/Panel_Effect/Anchor_NodeBaseLeft/Offset/ButtonLeft1", "screen");
		string first = active();
		Texture2D look = GameObject.Find(Performer + "/Body").renderer.material.mainTexture;
		string next = first;
		// Polls every 0.25 s until the active camera set differs from Cam1 or 8.5 s have passed;
		// the assert then needs exactly one of Cam2 to Cam4.
		while(next == first && Time.time < 8.5) { Do("wait 0.25"); next = active(); }

		Assert.DoesNotContain("ButtonLeft1/Lane(Clone)", counting);
		Assert.Contains("ButtonLeft1/Lane(Clone) [effect_Lane]", tapped);
		Assert.Equal("Cam1", first);
		Assert.Equal("char_play", look.name);
		Assert.Matches("^Cam[234]$", next);
	}

	[Fact]
	public void ASongButtonOfThePickerStartsThatChart()
	{
		Start("Concert_Android");

		string picker = At(1, "click " + Panel + "PlayList/Grid/Song6", "screen");
		string notes = Do("wait 3.7", "screen");

		Assert.Contains(Panel + "PlayList/Grid/Song0/LabelTitle: Travel of Wind", picker);
		Assert.Contains(Panel + "PlayList/Grid/Song6/LabelTitle: Waltz in My Mind", picker);
		Assert.Contains(Panel + "Count [game_play_start3]", picker);
		Assert.Contains("Right4/NodeTabR(Clone)", notes);
		Assert.Contains("Right6/NodeDragRightGoR(Clone) [game_node_left_goL]", notes);
	}

	[Fact]
	public void SyncOffsetBringsTheNotesEarlierOrLater()
	{
		// The static value carries into the next Start. With +300 the right-hand tap is already on
		// screen at 3.45 s, while with −300 only the left one is.
		Initializer.m_nowSyncValue = 300;
		Start("Concert_Android");
		string early = At(3.45, "screen");
		Initializer.m_nowSyncValue = -300;
		Start("Concert_Android");
		string late = At(3.45, "screen");

		Assert.Contains("Right3/NodeTabR(Clone)", early);
		Assert.Contains("Left1/NodeTabL(Clone)", late);
		Assert.DoesNotContain("Right3/NodeTabR(Clone)", late);
	}

	[Fact]
	public void NewRecordOpensTheShareWindowAndSharingPostsIt()
	{
		Start("Concert_Android");

		// A single perfect still beats the default best, so the share window opens with 106,667.
		// Its Yes leads to the login window, whose Yes writes the feed file and saves isShared.
		At(5.05, "press " + Left + "Left1/NodeTabL(Clone)");
		string window = At(15.3, "screen");
		string login = Do("click " + Share + "7_Btn_Yes", "screen");
		string reward = Do("click " + Panel + "AnchorFacebook/2_FBLogin/offset/7_Btn_Yes", "screen");

		Assert.Contains(Share + "6_Label_ConfirmText: [Travel of Wind (Easy)] \"106,667\" You broke the highest score!", window);
		Assert.DoesNotContain("1_FBShare", login);
		Assert.Contains("2_FBLogin/offset/6_Label_ConfirmText", login);
		Assert.Contains("3_FBReward/offset/5_Label_Title: Shared on Facebook.", reward);
		Assert.Contains("Travel of Wind", File.ReadAllText(Path.Combine(m_dataPath, "facebook_feed.txt")));
		Assert.True(Saved("100_001_00001").GetProperty("isShared").GetBoolean());
	}
}
