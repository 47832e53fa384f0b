// Batting practice (level 4), from the menu once the tutorial has been taken.
using System;
using UnityEngine;
using Xunit;

/// <summary>
/// Drives batting practice after the tutorial has been marked as taken. The tests check that
/// pitches follow one another and are scored, that the correct-gesture option holds each pitch
/// until its best gesture is drawn, and that the pause menu works. The component properties look
/// their objects up on every read, because a restart or level load replaces them.
/// </summary>
public class PracticeTests : Play
{
	CT_Game_Practise Game { get { return Find("CT_Game_Practise").GetComponent<CT_Game_Practise>(); } }
	CT_Balls_Practise Balls { get { return Find("CT_Balls_Practise").GetComponent<CT_Balls_Practise>(); } }
	GUI_Controler_practise Gui { get { return Find("GUI_Controler_practise").GetComponent<GUI_Controler_practise>(); } }

	/// <summary>
	/// Saving isFirstTime with setCourse before Restart makes Practice skip the tutorial. Seeding
	/// after the 7 s splash makes the random draws start from the seed when the button is tapped.
	/// </summary>
	void Practice(int seed)
	{
		GameData.isFirstTime = true;
		GameData.setCourse();
		Restart();
		Run("wait 7");
		UnityEngine.Random.InitState(seed);
		Run("tap Starter.bannerButtons[2]", "wait 0.1");
		Assert.Equal(4, Application.loadedLevel);
	}

	/// <summary>
	/// A pitch counts as hittable once the game is in the pitched state, gesture input is open and
	/// the ball's z is past -3.5.
	/// </summary>
	bool Pitched { get { return Game.state == CT_Game.GameState.pitched && Game.gc._isInputing && Balls.ball.transform.position.z > -3.5f; } }

	[Fact]
	public void PitchesComeOneAfterAnotherAndHitsAreCounted()
	{
		Practice(1);
		Until(() => Pitched, 5);
		Run(Best(Balls.ct_ball));
		// On seed 1 the best gesture gives a home run, shown by score texture [1] and the home-run
		// banner.
		Until(() => Game.state == CT_Game.GameState.prepard, 10);
		Assert.Equal(BallHitResult.HR, Balls.ballHitResult);
		Assert.Equal("GUI_Score_Practise.scoreTexture[1]", Find("GUI_Score_Practise.hrScoreDisplay[0]").guiTexture.texture.name);
		Assert.Equal("GUI_Score_Practise.TT_homerun", Find("GUI_Score_Practise").guiTexture.texture.name);
		// The next pitch follows; one let by is a strike.
		Until(() => Balls.ballHitResult == BallHitResult.strike, 10);
		Until(() => Game.state == CT_Game.GameState.prepard, 5);
		Assert.Equal("GUI_Score_Practise.TT_strike", Find("GUI_Score_Practise").guiTexture.texture.name);
		Until(() => Pitched, 5);
		// The following pitch may be any of the five pitch types.
		Assert.Contains(Balls.ct_ball.GetType().Name, new[] { "Ball_Fast", "Ball_Curve", "Ball_Screw", "Ball_Knucle", "Ball_ChangeUp" });
	}

	[Fact]
	public void TheCorrectGestureBoxStopsEachPitchUntilItsGestureIsDrawn()
	{
		Practice(1);
		Run("tap GUI_Controler_practise.correctGestureBackGround");
		Assert.True(GameData.correctGesture);
		Assert.True(Find("GUI_Controler_practise.correctGestureSelect").active);
		// With the option on, the ball slows below speed 1 and the game stays pitched two seconds
		// later, with the finger hint showing.
		Until(() => Pitched && Balls.ball.rigidbody.velocity.magnitude < 1, 8);
		Run("wait 2");
		Assert.Equal(CT_Game.GameState.pitched, Game.state);
		Assert.True(Find("CT_Balls_Practise.finger").active);
		string best = Best(Balls.ct_ball);
		// The wrong gesture is LEFT unless LEFT is the best one, in which case it is RIGHT; either
		// way the pitch must keep waiting.
		Run(best == LEFT ? RIGHT : LEFT, "wait 1");
		Assert.Equal(CT_Game.GameState.pitched, Game.state);
		Run(best);
		Assert.NotEqual(CT_Game.GameState.pitched, Game.state);
		// The option is saved, so after a restart Practice opens with it already selected.
		Restart();
		Run("wait 7", "tap Starter.bannerButtons[2]", "wait 0.2");
		Assert.True(Find("GUI_Controler_practise.correctGestureSelect").active);
	}

	[Fact]
	public void PauseResumesRetriesAndGoesToTheMenu()
	{
		Practice(1);
		Run("wait 0.5", "tap GUI_Controler_practise.BT_pause");
		// Pausing drops timeScale to near zero. AREA_pauses[0] resumes, [1] retries by reloading
		// level 4 at full speed, and [2] returns to the menu.
		Assert.True(Time.timeScale < 0.001f);
		Run("tap GUI_Controler_practise.AREA_pauses[0]");
		Assert.Equal(1, Time.timeScale);
		Run("focus on");
		Assert.Equal(1, Time.timeScale);
		// Regaining focus leaves play running and escape pauses it; after a second escape and a
		// focus loss, play is still paused.
		Run("key escape");
		Assert.True(Time.timeScale < 0.001f);
		Run("key escape", "focus off");
		Assert.True(Time.timeScale < 0.001f);
		Run("tap GUI_Controler_practise.AREA_pauses[1]", "wait 0.1");
		Assert.Equal(4, Application.loadedLevel);
		Assert.Equal(1, Time.timeScale);
		Run("wait 0.5", "tap GUI_Controler_practise.BT_pause", "tap GUI_Controler_practise.AREA_pauses[2]", "wait 0.1");
		Assert.Equal(0, Application.loadedLevel);
	}
}
