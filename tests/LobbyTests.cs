// The career lobby (level 1), its shop, and the help screens (level 5), entered from the menu.
using UnityEngine;
using Xunit;

public class LobbyTests : Play
{
	/// <summary>
	/// Object paths in these tests join this prefix with a field name and, for arrays, an index in
	/// brackets, as in S + "signButtons[1]".
	/// </summary>
	const string S = "StartScenes1Starter.";

	/// <summary>
	/// The object is looked up again on every read, so after a level load this gives the script of
	/// the scene that is now loaded.
	/// </summary>
	StartScenes1Starter Lobby { get { return Find("StartScenes1Starter").GetComponent<StartScenes1Starter>(); } }

	/// <summary>Career unlocked and the tutorial taken, with these coins; then Career on the menu.</summary>
	void Career(int coins)
	{
		// Each GameData value is set and then passed to its set method before Restart, so the
		// restarted game starts from these values. The test just below reads the coins back after
		// a Restart the same way.
		GameData.isFirstTime = true;
		GameData.setCourse();
		GameData.setFirstTimePlay(false);
		GameData.coin = coins;
		GameData.setCoin();
		Restart();
		// The assertion that follows pins the second banner button to the lobby, level 1. The
		// lobby opens on the fans screen, as BackReturnsScreenByScreenToTheMenu shows.
		Run("wait 7", "tap Starter.bannerButtons[1]", "wait 0.5");
		Assert.Equal(1, Application.loadedLevel);
	}

	/// <summary>
	/// One call moves from fans to team and two reach boosts, as the boosts tests assert.
	/// </summary>
	void Next() { Run("tap " + S + "signButtons[1]", "wait 0.3"); }

	[Fact]
	public void FansScreenShowsWhatGameDataHolds()
	{
		// One saved record, 150 fans at rank 1, and the totals; the asserts below check each of
		// them on the fans screen.
		GameData.NOW_RECORD_NUM = 1;
		GameData.recordRes[0].time = "2026/12/01";
		GameData.recordRes[0].score = "7:3";
		GameData.recordRes[0].HRNum = 2;
		GameData.setRec();
		GameData.playFans = 150;
		GameData.nowFansRank = 1;
		GameData.setPlayFans();
		GameData.allWin = 4;
		GameData.allCoin = 900;
		GameData.allHr = 6;
		GameData.setAllMes();
		Career(300);
		Assert.Equal("300", Text(S + "coinNum"));
		Assert.Equal("LEVEL:1", Text(S + "fansLevel"));
		Assert.Equal("100", Text(S + "minFans"));
		Assert.Equal("200", Text(S + "maxFans"));
		Assert.Equal(140.5f, Find(S + "progress").guiTexture.pixelInset.width);
		// For 150, the first two digit slots show digit textures 1 and 5, and the fourth slot is
		// hidden.
		Assert.Equal(S + "fansCountTt[1]", Find(S + "youFansCount[0]").guiTexture.texture.name);
		Assert.Equal(S + "fansCountTt[5]", Find(S + "youFansCount[1]").guiTexture.texture.name);
		Assert.False(Find(S + "youFansCount[3]").active);
		Assert.Equal("2026/12/01", Text(S + "recTime[0]"));
		Assert.Equal("7:3", Text(S + "recSocre[0]"));
		Assert.Equal("HR:2", Text(S + "recHrNum[0]"));
		// With NOW_RECORD_NUM at 1, only the first record row is filled and the second stays
		// empty.
		Assert.Equal("", Text(S + "recTime[1]"));
		Assert.Equal("WIN:4", Text(S + "allWin"));
		Assert.Equal("COIN:900", Text(S + "allCoin"));
		Assert.Equal("HOMERUN:6", Text(S + "allHr"));
	}

	[Fact]
	public void UpgradeTakesThePriceAndIsSaved()
	{
		Career(3500);
		Next();
		// The second upgrade row costs 1000 here. After one purchase the price reads 2000 and the
		// coins drop from 3500 to 2500.
		Assert.Equal("1000", Text(S + "coinNumUpgradeLevel[1]"));
		Run("tap " + S + "bannerUpgradeButtons[1]", "wait 0.2");
		Assert.Equal("2000", Text(S + "coinNumUpgradeLevel[1]"));
		Assert.Equal("2500", Text(S + "coinNum"));
		Assert.True(Find(S + "yellowPoints[5]").active);
		Assert.False(Find(S + "yellowPoints[6]").active);

		// Restart shows that both the coins and the contact level were saved.
		Restart();
		Assert.Equal(2500, GameData.coin);
		Assert.Equal(1, GameData.getContact());
	}

	[Fact]
	public void UpgradeAtTheTopReadsMax()
	{
		// The stored point count is raised first, so a single power upgrade brings getPower to 5.
		// The price then reads MAX and its coin sign is hidden.
		PreviewLabs.PlayerPrefs1.SetFloat("yellowPointsDisplay", 4);
		Career(20000);
		Next();
		Run("tap " + S + "bannerUpgradeButtons[0]", "wait 0.2");
		Assert.Equal("MAX", Text(S + "coinNumUpgradeLevel[0]"));
		Assert.Equal(5, GameData.getPower());
		Assert.False(Find(S + "coinSign[0]").active);
	}

	[Fact]
	public void UpgradeWithoutCoinsOffersTheShop()
	{
		// 500 coins are not enough for the third upgrade. The lobby offers the shop instead and
		// neither the speed level nor the coins change.
		Career(500);
		Next();
		Run("tap " + S + "bannerUpgradeButtons[2]", "wait 0.2");
		Assert.Equal(StartScenes1Starter.StartState.toShop, Lobby.state);
		Assert.Equal(0, GameData.getSpeed());
		Assert.Equal(500, GameData.coin);
		// confirmButton[1] declines and goes back to team; confirmButton[0] accepts and opens the
		// shop, whose back button also returns to team.
		Run("tap " + S + "confirmButton[1]", "wait 0.2");
		Assert.Equal(StartScenes1Starter.StartState.team, Lobby.state);
		Run("tap " + S + "bannerUpgradeButtons[2]", "wait 0.2", "tap " + S + "confirmButton[0]", "wait 0.2");
		Assert.Equal(StartScenes1Starter.StartState.shop, Lobby.state);
		Run("tap " + S + "signButtons[0]", "wait 0.2");
		Assert.Equal(StartScenes1Starter.StartState.team, Lobby.state);
	}

	const string CELL = S + "list_pre(Clone)";

	/// <summary>
	/// The first tap on a cell shows its description and the second chooses it, as the boost test
	/// below shows, so Choose taps twice.
	/// </summary>
	void Choose(int cell) { Run("tap " + CELL + " " + cell, "tap " + CELL + " " + cell, "wait 0.4"); }

	[Fact]
	public void BoostsAreChosenPaidForAndTakenIntoTheMatch()
	{
		Career(1000);
		Next();
		Next();
		Assert.Equal(StartScenes1Starter.StartState.boosts, Lobby.state);
		// Cell 2 maps to listMessage[1], and its choice fills slot 0 with listTexture[1].
		Run("tap " + CELL + " 2");
		Assert.Equal(listShopping.listMessage[1].destribe, Text(S + "shopDestribe"));
		Run("tap " + CELL + " 2", "wait 0.4");
		Assert.Equal("500", Text(S + "costSum"));
		Assert.Equal(S + "listTexture[1]", Find(S + "buttonChooseList[0]").guiTexture.texture.name);
		// Cell 5 raises the cost from 500 to 1300, which is more than the 1000 coins. The forward
		// button dims to red 0.2 and Next stays in the lobby.
		Choose(5);
		Assert.Equal("1300", Text(S + "costSum"));
		Run("wait 0.1");
		Assert.Equal(0.2f, Find(S + "signButtons[1]").guiTexture.color.r);
		Next();
		Assert.Equal(1, Application.loadedLevel);

		// Removing the second choice brings the cost back to 500, and Next now loads the match
		// with contact raised by 3 and 1000 − 500 = 500 coins saved.
		Run("tap " + S + "buttonChooseList[1]", "wait 0.2");
		Assert.Equal("500", Text(S + "costSum"));
		Next();
		Assert.Equal(2, Application.loadedLevel);
		Assert.Equal(3, GameData.extraContact);
		Assert.Equal(0, GameData.extraAddHitChange);
		Assert.Equal(500, GameData.coin);
		Restart();
		Assert.Equal(500, GameData.coin);
	}

	[Fact]
	public void TheListScrollsWithADrag()
	{
		Career(1000);
		Next();
		Next();
		float before = Find(CELL).transform.position.x;
		Run("swipe " + CELL + " 3 " + CELL + " 2");
		Assert.True(Find(CELL).transform.position.x < before);
	}

	[Fact]
	public void TheRandomBoostNeverRepeatsAChosenOne()
	{
		for (int seed = 0; seed < 6; seed++)
		{
			Career(5000);
			Random.InitState(seed);
			Next();
			Next();
			// The two drags scroll the list so that the cells chosen below include the random
			// boost, which the test then finds through extraRandom being 1.
			Run("swipe " + CELL + " 2 " + CELL + " 3", "swipe " + CELL + " 2 " + CELL + " 3");
			Choose(1);
			Choose(2);
			Choose(3);
			Next();
			Run("wait 1.5");
			Assert.Equal(2, Application.loadedLevel);
			Assert.Equal(1, GameData.extraRandom);
			// Each counter is divided so that one boost counts as one; contact, for example, grows
			// by 3 for one pick, as the test above shows.
			int boosts = GameData.extraContact / 3 + GameData.extraSpeed / 2 + GameData.extraQte + GameData.extraAddHitChange
				+ GameData.extraPower / 3 + GameData.extraAddScore + GameData.doubleMoney;
			Assert.Equal(3, boosts);
			// 5000 − 3800 means the three picks cost 1200 together, for every seed.
			Assert.Equal(3800, GameData.coin);
		}
	}

	[Fact]
	public void BackReturnsScreenByScreenToTheMenu()
	{
		Career(0);
		Next();
		Next();
		Run("tap " + S + "signButtons[0]", "wait 0.2");
		Assert.Equal(StartScenes1Starter.StartState.team, Lobby.state);
		// Escape steps back one screen, just as the back sign button does, and back from the fans
		// screen returns to the menu.
		Run("key escape", "wait 0.2");
		Assert.Equal(StartScenes1Starter.StartState.fans, Lobby.state);
		Run("tap " + S + "signButtons[0]", "wait 0.2");
		Assert.Equal(0, Application.loadedLevel);
	}

	void Shop()
	{
		// Opening the shop has to initialise billing and query the inventory; both show up as
		// lines of output.
		Run("tap " + S + "signButtons[2]", "wait 0.3");
		Assert.Contains("billing init", lines);
		Assert.Contains("billing queryInventory", lines);
	}

	[Fact]
	public void AnUnpaidPurchaseFailsAndAddsNoCoins()
	{
		Career(100);
		Next();
		Shop();
		// Without GoogleIAB.PayNextPurchase, the purchase of product_1 fails. The hint changes
		// from the normal text to the failure text and the coins stay at 100.
		Run("tap " + S + "buyChoose[0]");
		Assert.Equal(UICoin.waitHint_Normal, Text("UICoin.waitHintDescribe"));
		Run("wait 0.2");
		Assert.Contains("billing answer purchaseFailed product_1", lines);
		Assert.Equal(UICoin.waitHint_Fail, Text("UICoin.waitHintDescribe"));
		Assert.Equal(100, GameData.coin);
		Run("tap " + S + "shopConfirmButton", "wait 0.2");
		Assert.False(Find(S + "shopAllConfirm").active);
		Assert.Equal(StartScenes1Starter.StartState.shop, Lobby.state);
		Run("tap " + S + "signButtons[0]", "wait 0.2");
		Assert.Equal(StartScenes1Starter.StartState.team, Lobby.state);
	}

	[Fact]
	public void APaidPurchaseAddsTheCoinsAndRemovesTheAds()
	{
		Career(100);
		Shop();
		// PayNextPurchase makes this purchase succeed. product_2 is consumed, and after Restart
		// the coins read 100 + 25000 = 25100 and the ads are off.
		GoogleIAB.PayNextPurchase();
		Run("tap " + S + "buyChoose[1]", "wait 0.3");
		Assert.Contains("billing answer consumePurchaseSucceeded product_2", lines);
		Assert.Equal(UICoin.waitHint_Success, Text("UICoin.waitHintDescribe"));
		Restart();
		Assert.Equal(25100, GameData.coin);
		Assert.True(GameData.isAddFree);
	}

	[Fact]
	public void HelpTurnsPagesAndBouncesAtTheEnds()
	{
		// iconButtons[0] on the menu opens help, level 5, with the first page marker in yellow.
		Run("wait 7", "tap Starter.iconButtons[0]", "wait 0.5");
		Assert.Equal(5, Application.loadedLevel);
		Assert.Equal(S + "tt_yellow", Find(S + "redSign[0]").guiTexture.texture.name);
		// A drag to the left turns to the next page, one to the right back; past the first page it bounces.
		string left = "swipe " + S + "helpBackGround[1] " + S + "helpBackGround[0]", right = "swipe " + S + "helpBackGround[0] " + S + "helpBackGround[1]";
		Run(left, "wait 0.3");
		Assert.Equal(1, Lobby.currentHelpIndex);
		Run(right, "wait 0.3", right, "wait 0.3");
		Assert.Equal(0, Lobby.currentHelpIndex);
		Assert.Contains(S + "helpList[0]", Played("end"));
		// The pitch tab offsets pages by 5 and returns to page 0, the tips tab has 2 pages, and
		// the hit tab resets the offset to 0.
		Run("tap " + S + "pitchType_tab", "wait 0.1");
		Assert.Equal(5, Lobby.addHelp);
		Assert.Equal(0, Lobby.currentHelpIndex);
		Assert.True(Find(S + "helpList[5]").active);
		Assert.False(Find(S + "helpList[0]").active);
		Run("tap " + S + "tipsType_tab", "wait 0.1");
		Assert.Equal(2, Lobby.helpLen);
		Run("tap " + S + "hitType_tab", "wait 0.1");
		Assert.Equal(0, Lobby.addHelp);
		Run("key escape", "wait 0.1");
		Assert.Equal(0, Application.loadedLevel);
	}

	/// <summary>
	/// Lists the names of the objects whose Animation has played the clip past time 0.
	/// Engine.Objects hands back a copy of the scene list.
	/// </summary>
	static System.Collections.Generic.List<string> Played(string clip)
	{
		System.Collections.Generic.List<string> names = new System.Collections.Generic.List<string>();
		foreach (GameObject o in Engine.Objects)
			if (o.GetComponent<Animation>() != null && o.animation[clip].time > 0) names.Add(o.name);
		return names;
	}
}
