// The first-run tutorial (level 3) and the loading scene of the low-memory model (level 6).
using System;
using UnityEngine;
using Xunit;

/// <summary>
/// Walks the first-run tutorial by its state numbers, drawing the gesture each hint names and
/// tapping through the message steps. It checks where the tutorial hands over: the match at
/// difficulty 1 when entered from Quick play, and practice at difficulty 0 when entered from
/// Practice. Other tests check that wrong or slow gestures are refused, that a hit sends the batter
/// running, and that the skip menu pauses and resumes. On the low-memory model, every scene change
/// must pass through the loading scene.
/// </summary>
public class TutorialTests : Play
{
	/// <summary>
	/// A bare touch at 400,20, away from the buttons, used to close the message steps.
	/// </summary>
	const string TAP = "touch 400 20 began";

	CT_Game_Tutorials Tutorial { get { return Find("CT_Game_Tutorials").GetComponent<CT_Game_Tutorials>(); } }

	/// <summary>From the menu on a first run: Quick play (0) or Practice (2).</summary>
	void FirstRun(int button)
	{
		Run("wait 7", "tap Starter.bannerButtons[" + button + "]", "wait 0.1");
		Assert.Equal(3, Application.loadedLevel);
	}

	/// <summary>
	/// Waits for the state and, except on the message steps 1, 19 and 15, also for gesture input to
	/// open; then 0.3 s more runs. For example, Until(3, 8) runs at most 80 frames of 0.1 s before
	/// asserting.
	/// </summary>
	void Until(int state, float seconds)
	{
		for (float t = 0; t < seconds && (Tutorial.state != state || (state != 1 && state != 19 && state != 15 && !Tutorial.gc._isInputing)); t += 0.1f)
			Run("wait 0.1");
		Assert.Equal(state, Tutorial.state);
		Run("wait 0.3");
	}

	/// <summary>Every step of the tutorial, the way the hints ask for it.</summary>
	void Walk()
	{
		// States 1, 19 and 15 take a tap, while 3, 6, 10 and 13 each take the gesture their hint
		// names.
		Until(1, 5);
		Assert.StartsWith("\n\nWelcome", Text("CT_Game_Tutorials.state_sign"));
		Run(TAP);
		Until(3, 8);
		Assert.Contains("hit the FAST ball", Text("CT_Game_Tutorials.state_sign"));
		Run(STRAIGHT);
		Until(6, 20);
		Assert.Contains("CURVE ball", Text("CT_Game_Tutorials.state_sign"));
		Run(RIGHT);
		Until(19, 10);
		Run(TAP);
		Until(10, 5);
		Assert.Contains("pitch a  FAST ball", Text("CT_Game_Tutorials.state_sign"));
		Run(STRAIGHT);
		Until(13, 10);
		Run(RIGHT);
		Until(15, 10);
		Assert.StartsWith("The END", Text("CT_Game_Tutorials.state_sign"));
		Run(TAP, "wait 0.1");
	}

	[Fact]
	public void TheTutorialWalksItsStepsAndHandsOverToQuickPlay()
	{
		FirstRun(0);
		Walk();
		Assert.Equal(2, Application.loadedLevel);
		Assert.Equal(1, GameData.DIFF);
		// After the hand-over courseStart is false, and isFirstTime has been saved, so a new start
		// skips the tutorial.
		Assert.False(GameData.courseStart);
		Restart();
		Assert.True(GameData.isFirstTime);
	}

	[Fact]
	public void AHitBallIsPickedUpAndTheBatterRuns()
	{
		FirstRun(0);
		Until(1, 5);
		Run(TAP);
		Until(3, 8);
		Run(STRAIGHT);
		// After the hit, state 17 must be reached within 150 frames of 0.1 s, with at least one
		// runner active and moving.
		for (int i = 0; i < 150 && Tutorial.state != 17; i++) Run("wait 0.1");
		Assert.Equal(17, Tutorial.state);
		CT_Hitter_Classical hitter = Find("CT_Hitter_Classical").GetComponent<CT_Hitter_Classical>();
		Assert.Contains(hitter.runners, r => r.active && r.rigidbody.velocity.magnitude > 0);
	}

	[Fact]
	public void TheTutorialStartedFromPracticeEndsInPractice()
	{
		FirstRun(2);
		Walk();
		Assert.Equal(4, Application.loadedLevel);
		Assert.Equal(0, GameData.DIFF);
		Assert.True(GameData.isPractise);
	}

	[Fact]
	public void OnlyTheAskedGestureMovesTheTutorialOn()
	{
		FirstRun(0);
		Until(1, 5);
		Run(TAP);
		Until(3, 8);
		// A curve gesture at the fast-ball step leaves the tutorial on state 3, and a straight one
		// at the curve step leaves it on state 6.
		Run(RIGHT, "wait 1");
		Assert.Equal(3, Tutorial.state);
		Run(STRAIGHT);
		Until(6, 20);
		Run(STRAIGHT, "wait 1");
		Assert.Equal(6, Tutorial.state);
		Run(RIGHT);
		Until(19, 10);
		Run(TAP);
		Until(10, 5);
		// The fast pitch takes only a quick straight line: a slow one is refused.
		Rect bottom = Find(P + "[3]").guiTexture.GetScreenRect(), top = Find(P + "[0]").guiTexture.GetScreenRect();
		// These points lie 20 pixels inside the bottom and top markers. The 0.4 s wait between
		// moves makes the line slow, so it is read as SlowLine and state 10 holds.
		string from = (bottom.x + 20) + " " + (bottom.y + 20), to = (top.x + 20) + " " + (top.y + 20);
		Run("touch " + from + " began", "touch " + from + " moved", "wait 0.4", "touch " + to + " moved", "touch " + to + " ended", "wait 1");
		Assert.Equal(GestureType.SlowLine, GestureChecker.gestureType);
		Assert.Equal(10, Tutorial.state);
	}

	[Fact]
	public void TheSkipMenuResumesOrLeavesAsTheEndDoes()
	{
		FirstRun(0);
		Until(1, 5);
		Run("tap CT_Game_Tutorials.skipBack");
		Assert.True(Find("CT_Game_Tutorials.menuButton").active);
		Assert.True(Time.timeScale < 0.01f);
		Run("tap CT_Game_Tutorials.BT_menu[1]");
		Assert.Equal(1, Time.timeScale);
		Assert.False(Find("CT_Game_Tutorials.menuButton").active);
		// Escape while the skip menu is open resumes play, just as BT_menu[1] does.
		Run("tap CT_Game_Tutorials.skipBack", "key escape");
		Assert.Equal(1, Time.timeScale);
		// A second tap on the pause button while paused leaves the gesture step open after resuming.
		Run(TAP);
		Until(3, 8);
		Run("tap CT_Game_Tutorials.skipBack", "tap CT_Game_Tutorials.skipBack", "tap CT_Game_Tutorials.BT_menu[1]");
		Assert.True(Tutorial.gc._isInputing);
		// BT_menu[0] leaves the same way the end does: to the match at difficulty 1 with
		// courseStart false.
		Run("tap CT_Game_Tutorials.skipBack", "tap CT_Game_Tutorials.BT_menu[0]", "wait 0.1");
		Assert.Equal(2, Application.loadedLevel);
		Assert.Equal(1, GameData.DIFF);
		Assert.False(GameData.courseStart);
	}

	[Fact]
	public void TheLowMemoryModelGoesThroughTheLoadingScene()
	{
		// With firstTimePlay saved as false and the low-memory flag passed to Restart, each exit
		// below lands on level 6 first, which moves on 1.1 s later; the last exit reaches the
		// menu.
		GameData.setFirstTimePlay(false);
		Restart(true);
		FirstRun(0);
		Run("tap CT_Game_Tutorials.skipBack", "tap CT_Game_Tutorials.BT_menu[0]", "wait 0.1");
		Assert.Equal(6, Application.loadedLevel);
		Run("wait 1.1");
		Assert.Equal(2, Application.loadedLevel);
		Run("wait 1", "tap CT_Game_Classical.pauseButton", "tap GUI_Classical.AREA_pauses[2]", "wait 0.1");
		Assert.Equal(6, Application.loadedLevel);
		Run("wait 1.1", "wait 7", "tap Starter.bannerButtons[1]", "wait 0.5", "tap StartScenes1Starter.signButtons[0]", "wait 0.1");
		Assert.Equal(6, Application.loadedLevel);
		Run("wait 1.1", "wait 7", "tap Starter.bannerButtons[2]", "wait 0.5", "tap GUI_Controler_practise.BT_pause",
			"tap GUI_Controler_practise.AREA_pauses[2]", "wait 0.1");
		Assert.Equal(6, Application.loadedLevel);
		Run("wait 1.1");
		Assert.Equal(0, Application.loadedLevel);
	}
}
