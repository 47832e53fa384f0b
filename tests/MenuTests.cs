// The main menu (level 0), driven through the host as a player would.
using System.Linq;
using UnityEngine;
using Xunit;

public class MenuTests : Play
{
	/// <summary>
	/// The intro ends after about 6.7 s of game time (3 + 2.7 + 0.4 + 0.6 in the first test), so 7
	/// s leaves every button live.
	/// </summary>
	void Menu() { Run("wait 7"); }

	[Fact]
	public void StartHoldsTheSplashThenFliesTheButtonsIn()
	{
		Assert.Contains("sound CT_Audio.background", lines);
		Rect quickPlay = Find("Starter.bannerButtons[0]").guiTexture.GetScreenRect();
		// A point 2 pixels inside the Quick play button, touched during the splash; it must
		// neither hide the button nor leave the menu.
		string touch = "touch " + (quickPlay.x + 2) + " " + (quickPlay.y + 2);
		Run("wait 3", touch + " began", touch + " ended", "wait 2.7");
		Assert.Equal(0, Application.loadedLevel);
		Assert.False(Find("Starter.bannerButtons[0]").active);
		// At 5.7 s the fake loading screen is still up, by 6.1 s it has been hidden, and by 6.7 s
		// the icons are shown.
		Assert.DoesNotContain("activity internalHideFakeLoading", lines);
		Run("wait 0.4");
		Assert.Contains("activity internalHideFakeLoading", lines);
		Run("wait 0.6");
		Assert.True(Find("Starter.iconButtons[2]").active);
		Run("tap Starter.bannerButtons[0]", "wait 0.1");
		Assert.Equal(3, Application.loadedLevel);
	}

	[Fact]
	public void QuickPlayGoesToTheTutorialOnceThenToTheMatch()
	{
		Menu();
		Run("tap Starter.bannerButtons[0]", "wait 0.1");
		Assert.Equal(3, Application.loadedLevel);
		// index is 2 here and 4 for Practice, the same numbers as the levels the tutorial hands
		// over to.
		Assert.Equal(2, GameData.index);

		// Once the tutorial level has been entered, isFirstTime reads true after a restart, and
		// Quick play then skips the tutorial, loading the match at difficulty 1 and zeroing
		// extraPower.
		Restart();
		Assert.True(GameData.isFirstTime);
		GameData.extraPower = 3;
		Menu();
		Run("tap Starter.bannerButtons[0]", "wait 0.1");
		Assert.Equal(2, Application.loadedLevel);
		Assert.Equal(1, GameData.DIFF);
		Assert.Equal(0, GameData.extraPower);
	}

	[Fact]
	public void CareerIsLockedUntilAQuickPlayGameHasEnded()
	{
		Menu();
		Run("tap Starter.bannerButtons[1]", "wait 0.1");
		Assert.Contains("text Starter.lockSignTitle: MESSAGE", lines);
		Assert.True(Find("Starter.lockSignAll").active);
		// A touch away from the buttons closes the lock sign, and the app stays on the menu.
		Run("touch 400 20 began", "wait 0.5");
		Assert.False(Find("Starter.lockSignAll").active);
		Assert.Equal(0, Application.loadedLevel);

		// With these three saved flags, Career shows its unlocked texture and loads level 1 at
		// difficulty 0.
		GameData.isFirstTime = true;
		GameData.setCourse();
		GameData.setFirstTimePlay(false);
		Restart();
		Assert.Equal("Starter.TT_expert_unlock", Find("Starter.bannerButtons[1]").guiTexture.texture.name);
		Menu();
		Run("tap Starter.bannerButtons[1]", "wait 0.1");
		Assert.Equal(1, Application.loadedLevel);
		Assert.Equal(0, GameData.DIFF);
	}

	[Fact]
	public void PracticeGoesToTheTutorialOnceThenToPractice()
	{
		Menu();
		Run("tap Starter.bannerButtons[2]", "wait 0.1");
		Assert.Equal(3, Application.loadedLevel);
		Assert.Equal(4, GameData.index);

		Restart();
		Menu();
		Run("tap Starter.bannerButtons[2]", "wait 0.1");
		Assert.Equal(4, Application.loadedLevel);
		Assert.True(GameData.isPractise);
	}

	[Fact]
	public void MoreGamesAndRateCallTheActivity()
	{
		Menu();
		Run("tap Starter.bannerButtons[3]", "tap Starter.iconButtons[2]");
		Assert.Contains("activity internalShowMoreGame", lines);
		Assert.Contains("activity internalDirectToMarket", lines);
	}

	[Fact]
	public void HelpLoadsTheHelpScene()
	{
		Menu();
		Run("tap Starter.iconButtons[0]", "wait 0.1");
		Assert.Equal(5, Application.loadedLevel);
		Assert.True(GameData.isHelp);
	}

	[Fact]
	public void SoundSwitchesOffAndStaysOffAfterARestart()
	{
		Menu();
		Run("tap Starter.iconButtons[1]");
		Assert.Equal("Starter.TT_sound_off", Find("Starter.iconButtons[1]").guiTexture.texture.name);
		// Switching sound off stops every audio source that is already playing, not only sounds
		// started later.
		Assert.DoesNotContain(Engine.Objects, o => o.GetComponent<AudioSource>() != null && o.audio.isPlaying);

		Restart();
		Assert.Equal("Starter.TT_sound_off", Find("Starter.iconButtons[1]").guiTexture.texture.name);
		Assert.DoesNotContain("sound CT_Audio.background", lines);
		Menu();
		Run("tap Starter.iconButtons[1]");
		Assert.Contains("sound CT_Audio.background", lines);
	}

	[Fact]
	public void BackKeyQuitsAndUnbindsBillingOnlyWhenSupported()
	{
		Menu();
		Run("key escape");
		Assert.Contains("quit", lines);
		// isBillingSupported is left unset here, so only quit is printed; set to 1, it also
		// unbinds billing.
		Assert.DoesNotContain("billing unbindService", lines);
		Assert.False(Find("CT_Audio.OBJ_back_background").audio.isPlaying);

		Restart();
		GameData.isBillingSupported = 1;
		Menu();
		Run("key escape");
		Assert.Contains("billing unbindService", lines);
	}

	[Fact]
	public void FocusChangeShowsTheFeatureViewUnlessAdsAreRemoved()
	{
		Run("focus off");
		Assert.Contains("activity internalShowFeatureView", lines);

		// Once ads are removed and that is saved, a focus change no longer calls the feature view.
		GameData.setAddFree();
		Restart();
		Run("focus on");
		Assert.DoesNotContain("activity internalShowFeatureView", lines);
	}

	[Fact]
	public void APressThatSlidesOffSpringsBackWithoutAClick()
	{
		Menu();
		Rect r = Find("Starter.iconButtons[0]").guiTexture.GetScreenRect();
		// The press begins on the help icon, slides off to 400,20 and lifts there; the button
		// plays its release sound and no scene loads.
		Run("touch " + (r.x + 2) + " " + (r.y + 2) + " began", "touch 400 20 moved", "touch 400 20 ended", "wait 0.1");
		Assert.Contains("sound CT_Audio.GUI_button_unpressed", lines);
		Assert.Equal(0, Application.loadedLevel);
	}

	[Fact]
	public void SavedValuesComeBackAfterARestart()
	{
		GameData.coin = 1234;
		GameData.setCoin();
		// Values written before the restart, through the GameData setters and straight into
		// PlayerPrefs1 followed by a Flush, must be read back by the new start as these getters
		// and flags.
		PreviewLabs.PlayerPrefs1.SetFloat("yellowPointsDisplay", 213);
		PreviewLabs.PlayerPrefs1.Flush();
		GameData.isFirstTime = true;
		GameData.setCourse();
		Restart();
		Assert.Equal(1234, GameData.coin);
		Assert.Equal(3, GameData.getPower());
		Assert.Equal(1, GameData.getContact());
		Assert.Equal(2, GameData.getSpeed());
		Assert.True(GameData.isFirstTime);
		Assert.True(GameData.firstTimePlay);
	}
}
