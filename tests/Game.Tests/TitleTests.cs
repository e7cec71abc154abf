/*
 * Starts the title and tutorial scenes with Start, then drives them with Do, which runs text
 * commands in order and returns a dump of labelled objects when asked for screen; assertions check
 * that dump, Engine.CurrentScene and Engine.QuitRequested.
 */
using UnityEngine;
using Xunit;

/* The title and the tutorial, started and driven as the example does. */
public class TitleTests : GameTest
{
	[Fact]
	public void StartLeadsToTheTutorialFirstAndToThePracticeRoomAfter()
	{
		Start("Title");
		Assert.Contains("UI Root/Btn_Start [", Do("screen"));

		Do("click UI Root/Btn_Start", "wait 0.2");
		Assert.Equal("Practice_Tutorial", Engine.CurrentScene);

		// Starting the title again in the same test must now reach the practice room, so the first
		// run's tutorial visit outlasts a restart.
		Start("Title");
		Do("click UI Root/Btn_Start", "wait 0.2");
		Assert.Equal("Practice_Android", Engine.CurrentScene);
	}

	[Fact]
	public void EscapeOpensTheExitWindowNoHidesItAndYesQuits()
	{
		Start("Title");
		Assert.DoesNotContain("Exit?", Do("screen"));

		string screen = Do("key Escape", "screen");
		string no = Do("click UI Root/ExitWindow(Clone)/offset/8_Btn_No", "screen");

		// The dump writes line breaks as a backslash followed by n, hence the escaped text here
		// and the Replace below.
		Assert.Contains("offset/6_Label_ConfirmText: Are You Sure\\nYou Want to\\nExit?", screen);
		Assert.Contains("offset/7_Btn_Yes/Label: Yes", screen);
		Assert.Contains("offset/8_Btn_No/Label: No", screen);
		Assert.DoesNotContain("Exit?", no);
		Assert.False(Engine.QuitRequested);
		Do("key Escape", "click UI Root/ExitWindow(Clone)/offset/7_Btn_Yes");
		Assert.True(Engine.QuitRequested);
	}

	[Fact]
	public void LogoDropsAfterHalfASecond()
	{
		Start("Title");
		Transform logo = GameObject.Find("UI Root/Logo").transform;

		Do("wait 0.3");
		// At 0.3 seconds the logo still sits at 600; by 1.8 seconds it must be at 200, to one
		// decimal place.
		Assert.Equal(600f, logo.localPosition.y);
		Do("wait 1.5");
		Assert.Equal(200f, logo.localPosition.y, 1);
	}

	[Fact]
	public void TutorialPagesShowTheirTextsAndSkipLeavesForThePracticeRoom()
	{
		Start("Practice_Tutorial");

		string screen = Do("screen");

		Assert.Contains("UI Root/Intro: " + TutorialData.SetTutorialMsg_Intro(), screen);
		Assert.Contains("UI Root/Page1/Label_Option: " + TutorialData.SetTutoriaMsg1_OptionLabel(), screen);
		Assert.Contains("UI Root/Page9/Label_AgainTutor: " + TutorialData.SetTutoriaMsg9_AgainLabel().Replace("\n", "\\n"), screen);
		Do("click UI Root/Btn_Skip", "wait 0.2");
		Assert.Equal("Practice_Android", Engine.CurrentScene);
	}
}
