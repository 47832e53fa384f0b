// The match (level 2), reached from the menu and played through the host with touches.
using System;
using UnityEngine;
using Xunit;

public class MatchTests : Play
{
	/// <summary>
	/// Each property looks its object up again on every read, so after Restart or a retry it
	/// returns the new match's script.
	/// </summary>
	CT_Game_Classical Game { get { return Find("CT_Game_Classical").GetComponent<CT_Game_Classical>(); } }
	CT_Balls_Classical Balls { get { return Find("CT_Balls_Classical").GetComponent<CT_Balls_Classical>(); } }
	CT_Score_Classical Score { get { return Find("CT_Score_Classical").GetComponent<CT_Score_Classical>(); } }

	/// <summary>The tutorial taken (and on career, career unlocked); then from the menu into the match.</summary>
	void Match(bool career, int seed, bool seen = true)
	{
		// When seen is true, every pitch type is marked as already shown, so no first-showing
		// gesture is needed. With seen false the tests meet those first showings.
		GameData.isFirstTime = true;
		GameData.setCourse();
		if (seen)
		{
			GameData.firstAppearFast();
			GameData.firstAppearCurve();
			GameData.firstAppearScrew();
			GameData.firstAppearKnucle();
			GameData.firstAppearChangeUp();
		}
		if (career) GameData.setFirstTimePlay(false);
		Restart();
		Run("wait 7");
		// The seed is set after the restart and the intro wait, so the draws made from here on
		// (and with them the pitches) follow the seed.
		UnityEngine.Random.InitState(seed);
		// On career, three forward taps in the lobby go fans, team, boosts, then into the match
		// with no boost chosen.
		if (career) Run("tap Starter.bannerButtons[1]", "wait 0.5", "tap StartScenes1Starter.signButtons[1]", "wait 0.3",
			"tap StartScenes1Starter.signButtons[1]", "wait 0.3", "tap StartScenes1Starter.signButtons[1]");
		else Run("tap Starter.bannerButtons[0]");
		Run("wait 0.1");
		Assert.Equal(2, Application.loadedLevel);
	}

	/// <summary>
	/// True once the ball has passed z −3.5 on its way from the release point at z −15 to the plate
	/// at z 0 (see the hit window test), while a pitch is in flight and input is open.
	/// </summary>
	bool Pitched { get { return Game.state == CT_Game.GameState.pitched && Game.gc._isInputing && Balls.ball.transform.position.z > -3.5f; } }

	/// <summary>Plays as a player would until the result screen: the first showing of a pitch
	/// gets its gesture, other pitches are let by, each pitch of the player's is a straight
	/// one, and every QTE, Go and confirm button is tapped.</summary>
	void PlayToResult()
	{
		// The branches are tried in this order each pass. The cap of 12000 passes ends the loop
		// even if the result screen never comes, and the assertion below then fails.
		for (int i = 0; i < 12000 && Game.gui_class.state != GUI_Controler.GUI_State.result; i++)
		{
			if (Game.offenceIndex == 0 && Game.isFirstFlag && Pitched) Run(Best(Balls.ct_ball));
			else if (Game.offenceIndex == 1 && Game.state == CT_Game.GameState.prepard && Game.gc._isInputing) Run("wait 0.2", STRAIGHT);
			else if (Game.state == CT_Game.GameState.qte && Find("CT_QTE_Classical.qteBallArray[2]").active) TapCircles();
			else if (Find("GUI_Score_Classical.BT_Go").active) Run("tap GUI_Score_Classical.BT_Go");
			else if (Find("GUI_Score_Classical.comfirm").active) Run("tap GUI_Score_Classical.comfirm");
			else Run("wait 0.1");
		}
		Assert.Equal(GUI_Controler.GUI_State.result, Game.gui_class.state);
		Run("wait 6");
	}

	/// <summary>
	/// Only circles still active are tapped, so this can run again safely on a partly tapped QTE.
	/// </summary>
	void TapCircles()
	{
		for (int i = 0; i < 3; i++)
			if (Find("CT_QTE_Classical.qteBallArray[" + i + "]").active) Run("tap CT_QTE_Classical.qteBallArray[" + i + "]");
	}

	[Fact]
	public void TheIntroLeadsToTheFirstPitchAndATapSkipsIt()
	{
		Match(false, 1);
		// The intro plays the exchange sound, then waits about 3 s before the first pitch. In the
		// second run, a touch at 240,40 cuts the intro short and the game goes straight to
		// prepard.
		Assert.Contains("sound CT_Audio.exchange", lines);
		Run("wait 3");
		Assert.Equal(CT_Game.GameState.wait, Game.state);
		Until(() => Game.state == CT_Game.GameState.pitched, 4);

		Match(false, 1);
		Run("touch 240 40 began", "touch 240 40 ended", "wait 0.2");
		Assert.Equal(CT_Game.GameState.prepard, Game.state);
	}

	[Fact]
	public void ABestSwingHitsAndTheRunShowsOnTheScoreboard()
	{
		Match(false, 3);
		// Set after Match, so the extra run applies to this match only.
		GameData.extraAddScore = 1;
		Until(() => Pitched, 10);
		Run(Best(Balls.ct_ball));
		Assert.Equal(CT_Game.GameState.hitted, Game.state);
		// The pitch sign's index is the pitch class's place in this list, such as 1 for
		// Ball_Curve.
		Assert.Equal("CT_Balls_Classical.signTT[" + Array.IndexOf(new[] { "Ball_Fast", "Ball_Curve", "Ball_Screw", "Ball_Knucle", "Ball_ChangeUp" },
			Balls.ct_ball.GetType().Name) + "]", Find("CT_Balls_Classical.ballDes_var").guiTexture.texture.name);
		Assert.StartsWith("CT_Balls_Classical.tt_vel", Find("CT_Balls_Classical.ballDes_vel1").guiTexture.texture.name);
		// A home run, with the boost's extra run.
		Until(() => Game.gui_score.homeSumScore == 2, 20);
		Assert.Equal(BallHitResult.HR, Balls.ballHitResult);
		Assert.Equal("GUI_Score_Classical.scoreTexture[2]", Find("GUI_Score_Classical.score_display[15]").guiTexture.texture.name);
	}

	[Fact]
	public void UnswungPitchesAreStrikesAndThreeOutsChangeSides()
	{
		Match(false, 1);
		// With no swing, the first pitch becomes a strike. Later the outs reach one and the sides
		// change with no home run scored.
		Until(() => Find("GUI_Score_Classical.strike_display[0]").active, 10);
		Assert.Equal(BallHitResult.strike, Balls.ballHitResult);
		Until(() => Score.outCount == 1, 10);
		Until(() => Game.offenceIndex == 1, 60);
		Assert.Equal(0, Game.gui_score.homeSumScore);
	}

	[Fact]
	public void TheFirstShowingOfAPitchWaitsForItsOwnGesture()
	{
		Match(false, 3, false);
		Until(() => Pitched && Balls.ct_ball.firstTimeFlag, 10);
		Assert.True(Find("CT_Balls_Classical.finger").active);
		string best = Best(Balls.ct_ball);
		// The wrong gesture (the mirror swipe of the best one, or LEFT when the best one isn't
		// LEFT) leaves the pitch waiting; only the best gesture moves the game on.
		Run(best == LEFT ? RIGHT : LEFT, "wait 1");
		Assert.Equal(CT_Game.GameState.pitched, Game.state);
		Run(best);
		Assert.NotEqual(CT_Game.GameState.pitched, Game.state);
		// Substring(5) drops "Ball_", so Ball_Curve gives the saved field firstCurve, which must
		// read 1 after Restart.
		string type = Balls.ct_ball.GetType().Name.Substring(5);
		Restart();
		Assert.Equal(1, (int)typeof(GameData).GetField("first" + type).GetValue(null));
	}

	[Fact]
	public void PitchingPicksThePitchByTheSwipe()
	{
		Match(false, 2);
		Until(() => Game.offenceIndex == 1 && Game.state == CT_Game.GameState.prepard && Game.gc._isInputing, 80);
		// When the player pitches, a LEFT swipe throws Ball_Screw and a REVERSE swipe throws
		// Ball_ChangeUp.
		Run("wait 0.2", LEFT, "wait 1.2");
		Assert.IsType<Ball_Screw>(Balls.ct_ball);
		Until(() => Game.state == CT_Game.GameState.prepard && Game.gc._isInputing, 20);
		Run("wait 0.2", REVERSE, "wait 1.2");
		Assert.IsType<Ball_ChangeUp>(Balls.ct_ball);
	}

	[Fact]
	public void TheFirstQteShowsItsHelpAndTappingItsCirclesGivesTheLongHit()
	{
		Match(false, 3);
		// Up to 10 pitches are swung at with their best gesture until one of them starts a QTE.
		for (int i = 0; i < 10 && Game.state != CT_Game.GameState.qte; i++)
		{
			Until(() => Pitched || Game.state == CT_Game.GameState.qte, 30);
			if (Game.state != CT_Game.GameState.qte) Run(Best(Balls.ct_ball), "wait 0.5");
		}
		Until(() => Find("CT_QTE_Classical.qteBallArray[2]").active, 2);
		// The first QTE opens with its help text, and its circles are still showing after 3 s.
		// Tapping all of them gives a true result and a hit velocity of −30 along z.
		Assert.StartsWith("It will produce QTE", Text("CT_QTE_Classical.qteSignGui"));
		Run("wait 3");
		Assert.True(Find("CT_QTE_Classical.qteBallArray[0]").active);
		TapCircles();
		Run("wait 0.5");
		Assert.True(Game.ct_qte.result);
		Assert.Equal(-30, Balls.ct_ball.hitVelocity.z);
		Restart();
		Assert.Equal(1, GameData.firstHitQte);
	}

	[Fact]
	public void PauseFreezesPlayAndOffersResumeRetryAndMenu()
	{
		Match(false, 1);
		Run("wait 1", "tap CT_Game_Classical.pauseButton");
		Assert.Equal(GUI_Controler.GUI_State.paused, Game.gui_class.state);
		// Pause sets timeScale to nearly 0, so 5 s later the game is still paused.
		Assert.True(Time.timeScale < 0.001f);
		Run("wait 5");
		Assert.Equal(CT_Game.GameState.paused, Game.state);
		Run("tap GUI_Classical.AREA_pauses[0]");
		Assert.Equal(1, Time.timeScale);
		// Resume sets timeScale back to 1, and the display comes back when focus returns. Escape
		// pauses again, and with focus lost a second escape leaves the game paused.
		Run("focus on");
		Assert.Equal(GUI_Controler.GUI_State.display, Game.gui_class.state);
		Run("key escape");
		Assert.Equal(GUI_Controler.GUI_State.paused, Game.gui_class.state);
		Run("key escape", "focus off");
		Assert.Equal(GUI_Controler.GUI_State.paused, Game.gui_class.state);
		// pauses[1] restarts level 2 from its wait state; pauses[2] goes back to the menu.
		Run("tap GUI_Classical.AREA_pauses[1]", "wait 1");
		Assert.Equal(2, Application.loadedLevel);
		Assert.Equal(CT_Game.GameState.wait, Game.state);
		Run("tap CT_Game_Classical.pauseButton", "tap GUI_Classical.AREA_pauses[2]", "wait 0.1");
		Assert.Equal(0, Application.loadedLevel);
	}

	[Fact]
	public void RetryOnCareerAsksBeforeTheBoostsAreLost()
	{
		Match(true, 1);
		Run("wait 1", "tap CT_Game_Classical.pauseButton", "tap GUI_Classical.AREA_pauses[1]");
		// On career, retry first warns about losing the boosts. retry[2] cancels back to play and
		// retry[1] goes back to the lobby, level 1.
		Assert.StartsWith("You will lose the boosts", Text("GUI_Classical.retry_sign"));
		Run("tap GUI_Classical.AREA_retry[2]");
		Assert.Equal(GUI_Controler.GUI_State.display, Game.gui_class.state);
		Run("tap CT_Game_Classical.pauseButton", "tap GUI_Classical.AREA_pauses[1]", "tap GUI_Classical.AREA_retry[1]", "wait 0.1");
		Assert.Equal(1, Application.loadedLevel);
	}

	[Fact]
	public void HelpPausesPlayAndItsBackResumes()
	{
		Match(false, 1);
		Run("wait 1", "tap CT_Game_Classical.helpButton");
		Assert.Equal(GUI_Controler.GUI_State.help, Game.gui_class.state);
		Assert.True(Find("GUI_Help.help").active);
		GUI_Help help = Find("GUI_Help").GetComponent<GUI_Help>();
		// Each left drag turns one page forward: from 0 to 1 to 2.
		Run("swipe GUI_Help.helpBackGround[1] GUI_Help.helpBackGround[0]", "wait 0.5");
		Assert.Equal(1, help.currentHelpIndex);
		Run("swipe GUI_Help.helpBackGround[1] GUI_Help.helpBackGround[0]", "wait 0.5");
		Assert.Equal(2, help.currentHelpIndex);
		// On the tips tab a touch off its two pages, here on another tab, is handled.
		Run("tap GUI_Help.tipsType_tab", "tap GUI_Help.pitchType_tab");
		Assert.Equal(5, help.addHelp);
		// Back returns to play with timeScale at 1.
		Run("tap GUI_Help.back");
		Assert.Equal(GUI_Controler.GUI_State.display, Game.gui_class.state);
		Assert.Equal(1, Time.timeScale);
	}

	[Fact]
	public void AQuickPlayMatchEndsOnTheResultScreenAndUnlocksCareer()
	{
		Match(false, 1);
		PlayToResult();
		int home = Game.gui_score.homeSumScore, away = Game.gui_score.awaySumScore;
		// For example, 3–1 gives 3 × getOneBallScore() + 1000; a draw adds 400 and a loss adds
		// nothing.
		int coins = home * GameData.getOneBallScore() + (home > away ? 1000 : home == away ? 400 : 0);
		Assert.Equal(coins.ToString(), Text("GUI_Result_Classical.allCoinEasy"));
		Assert.StartsWith("CAREER mode is unlocked", Text("GUI_Result_Classical.sign"));
		// The rate button prints a line for the market activity; PausesAreaEasy[1] returns to the
		// menu with the coins saved and firstTimePlay cleared.
		Run("tap GUI_Result_Classical.rateYes");
		Assert.Contains("activity internalDirectToMarket", lines);
		Run("tap GUI_Result_Classical.PausesAreaEasy[1]", "wait 0.1");
		Assert.Equal(0, Application.loadedLevel);
		Assert.Equal(coins, GameData.coin);
		Assert.False(GameData.firstTimePlay);
	}

	[Fact]
	public void ACareerMatchSavesCoinsFansRecordsAndTotals()
	{
		Match(true, 1);
		// Set after Match, so this match's coins are doubled.
		GameData.doubleMoney = 1;
		PlayToResult();
		int home = Game.gui_score.homeSumScore, away = Game.gui_score.awaySumScore;
		// For example, a 5–2 win gives 5 × 10 + 100 = 150 fans, rank 1, and coins 2 × (5 ×
		// getOneBallScore() + 3000 + 1 × coinReward).
		int fans = home * 10 + (home > away ? 100 : 0);
		int coins = 2 * (home * GameData.getOneBallScore() + (home > away ? 3000 : home == away ? 1200 : 0) + fans / 100 * GameData.coinReward);
		// PausesArea[0] goes back to the lobby. After Restart the fans, coins, record and totals
		// read as saved.
		Run("tap GUI_Result_Classical.PausesArea[0]", "wait 0.1");
		Assert.Equal(1, Application.loadedLevel);
		Restart();
		Assert.Equal(fans, GameData.playFans);
		Assert.Equal(fans / 100, GameData.nowFansRank);
		Assert.Equal(coins, GameData.coin);
		Assert.Equal(coins, GameData.allCoin);
		Assert.Equal(1, GameData.NOW_RECORD_NUM);
		Assert.Equal(home + ":" + away, GameData.recordRes[0].score);
		Assert.Equal(home > away ? 1 : 0, GameData.allWin);
	}

	[Fact]
	public void TheLastInningEndsOnTheThirdOutWhenBehindOrOnAWalkOff()
	{
		Match(false, 1);
		Until(() => Find("GUI_Score_Classical.strike_display[0]").active && Game.state == CT_Game.GameState.prepard, 15);
		// currentInner 2 is the last inning, as the test name says. Trailing 0–1 with two outs,
		// Score(0, 0) makes the third out and the match ends.
		Score.currentInner = 2;
		Game.gui_score.awaySumScore = 1;
		Score.outCount = 2;
		Score.Score(0, 0);
		Run("wait 2");
		Assert.Equal(GUI_Controler.GUI_State.result, Game.gui_class.state);

		// The computer's run that takes the lead in the last inning ends the match at once.
		Match(false, 1);
		Until(() => Find("GUI_Score_Classical.strike_display[0]").active && Game.state == CT_Game.GameState.prepard, 15);
		Score.currentInner = 2;
		Game.gui_score.awaySumScore = 1;
		// In the same inning, the second call's run ends the match at once, as the comment above
		// says.
		Score.Score(4, 1);
		Run("wait 2");
		Assert.Equal(GUI_Controler.GUI_State.result, Game.gui_class.state);
	}

	[Fact]
	public void ALeadOfMoreThanTwentyEndsTheMatchByTheMercyRule()
	{
		Match(false, 1);
		Until(() => Find("GUI_Score_Classical.strike_display[0]").active && Game.state == CT_Game.GameState.prepard, 15);
		// After 21 home runs, Score(4, 0) makes the lead more than 20. The computer concedes,
		// shows its sign and the confirm button, and confirming opens the result screen.
		Game.gui_score.homeSumScore = 21;
		Score.Score(4, 0);
		Run("wait 1");
		Assert.True(GameData.cpuLose);
		Assert.StartsWith("What a tremendous play", Text("GUI_Score_Classical.cpuSign"));
		Assert.True(Find("GUI_Score_Classical.comfirm").active);
		Run("tap GUI_Score_Classical.comfirm", "wait 1");
		Assert.Equal(GUI_Controler.GUI_State.result, Game.gui_class.state);
	}

	[Fact]
	public void TheHitWindowWidensWithContactAndNarrowsWithFanRank()
	{
		Match(true, 1);
		Until(() => Pitched, 10);
		Ball ball = Balls.ct_ball;
		// The best gesture for each pitch; any pitch not named here is the fast one.
		GestureType best = ball is Ball_Curve ? GestureType.right_curve : ball is Ball_Screw ? GestureType.left_curve
			: ball is Ball_ChangeUp ? GestureType.reverse : GestureType.Fastline;
		// The share of the way from the release point (z -15) to the plate (z 0).
		Func<float, HitResult> swingAt = share => ball.hit(new HitInfo { gestureType = best, ballPos = new Vector3(0, 1, -15 + 15 * share) }, 0);
		// Swinging at 1.12 of the way hits, while 1.15 and 0.84 both miss. Contact 3 makes 1.15 a
		// hit, and fan rank 10 with no contact makes 1.12 miss while 1.08 still hits.
		Assert.NotEqual(HitResult.strike, swingAt(1.12f));
		Assert.Equal(HitResult.strike, swingAt(1.15f));
		Assert.Equal(HitResult.strike, swingAt(0.84f));
		GameData.extraContact = 3;
		Assert.NotEqual(HitResult.strike, swingAt(1.15f));
		GameData.extraContact = 0;
		GameData.nowFansRank = 10;
		Assert.Equal(HitResult.strike, swingAt(1.12f));
		Assert.NotEqual(HitResult.strike, swingAt(1.08f));
	}

	[Fact]
	public void EachPathAcrossThePointsIsItsOwnGesture()
	{
		Match(false, 3, false);
		Until(() => Pitched && Balls.ct_ball.firstTimeFlag, 10);
		string best = Best(Balls.ct_ball);
		var cases = new[] { Tuple.Create(LEFT, GestureType.left_curve), Tuple.Create(RIGHT, GestureType.right_curve),
			Tuple.Create(REVERSE, GestureType.reverse), Tuple.Create("swipe " + P + "[2] " + P + "[2] " + P + "[3] " + P + "[1]", GestureType.reverse),
			Tuple.Create(STRAIGHT, GestureType.Fastline), Tuple.Create("swipe " + P + "[0] " + P + "[0] " + P + "[3]", GestureType.gesture_null) };
		foreach (var c in cases)
		{
			// The pitch's own best gesture is skipped so that the pitch isn't hit and stays
			// waiting for the next case. When the best gesture is straight, its Fastline case is
			// skipped as well.
			if (c.Item1 == best || (best == STRAIGHT && c.Item2 == GestureType.Fastline)) continue;
			Run(c.Item1);
			Assert.Equal(c.Item2, GestureChecker.gestureType);
		}
		if (best != STRAIGHT)
		{
			// 20 pixels in from each rect's corner puts the touch inside the point. A drag from
			// the bottom point to the top one that lasts 0.4 s reads as SlowLine rather than
			// Fastline.
			Rect bottom = Find(P + "[3]").guiTexture.GetScreenRect(), top = Find(P + "[0]").guiTexture.GetScreenRect();
			string from = (bottom.x + 20) + " " + (bottom.y + 20), to = (top.x + 20) + " " + (top.y + 20);
			Run("touch " + from + " began", "touch " + from + " moved", "wait 0.4", "touch " + to + " moved");
			Assert.Equal(GestureType.SlowLine, GestureChecker.gestureType);
		}
	}

	[Fact]
	public void RunsScoreAsTheRunnersPassThePlate()
	{
		Match(false, 1);
		Until(() => Find("GUI_Score_Classical.strike_display[0]").active && Game.state == CT_Game.GameState.prepard, 15);
		// A single and a double score nothing; the next single scores 1. A home run with the bases
		// loaded then scores 4, for 4 in all, and counts one home run.
		Score.Score(1, 0);
		Score.Score(2, 0);
		Assert.Equal(0, Score.homeScore[0]);
		Score.Score(1, 0);
		Assert.Equal(1, Score.homeScore[0]);
		Score.Score(4, 0);
		Assert.Equal(4, Score.homeScore[0]);
		Assert.Equal(1, Score.youAllHr);
		// The bonus at-bat's runs count too.
		GameData.hitExtra = 1;
		Score.Score(4, 0);
		Assert.Equal(5, Score.homeScore[0]);
		// The away pair of the summary shows tens before units, as it comes in and when shown again.
		const string C = "GUI_Score_Classical.";
		// Twelve away runs are shown as the digits 1 and 2. The loop checks them both as they come
		// in and again after showScoreAni.
		for (int i = 0; i < 12; i++) Game.gui_score.appearScore(1);
		for (int i = 0; i < 2; i++)
		{
			Assert.Equal(C + "everyInnerScore[1]", Find(C + "scoreShowOldScore[2]").guiTexture.texture.name);
			Assert.Equal(C + "everyInnerScore[2]", Find(C + "scoreShowOldScore[3]").guiTexture.texture.name);
			Game.gui_score.showScoreAni();
		}
	}
}
