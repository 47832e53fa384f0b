using UnityEngine;
using PreviewLabs;

/// <summary>
/// The game's shared state: the mode chosen on the menus, the boosts bought for the next match,
/// the one-time hints, the billing state and the saved values. Every saved value is written
/// through PlayerPrefs1 the moment it changes and read back by init.
/// </summary>
public static class GameData
{
	// Sides in offenceIndex/defenceIndex.
	public const int PLAYER = 0;
	public const int CPU = 1;

	// Frame-rate check: FPS_CHECK_COUNT windows of 45 frames; a window slower than DELTA_TIME_MAX
	// seconds (under 20 fps) counts, and ALLOW_OVER_TIMES such windows set voiceFlag.
	public const int FPS_CHECK_COUNT = 3;
	public const float DELTA_TIME_MAX = 44 / 20f;
	public const int ALLOW_OVER_TIMES = 2;
	public static int voiceFlag;

	// Mode and navigation.
	public static int DIFF;
	public static bool isPractise;
	public static bool isHelp;
	public static int helpIndex;
	public static int index;
	public static int yLoadingIndex;
	public static int loadingMiddleIndex;
	public static bool courseStart;
	// True once the first-run tutorial path has been taken.
	public static bool isFirstTime = false;
	// Career stays locked while this is true, until a quick-play match ends.
	public static bool firstTimePlay = true;
	public static bool isSound = true;
	public static bool cpuLose;
	public static bool isMaxDiff = false;
	public static int difficulty = 0;
	// One bit for each pitch type that may be thrown.
	public static int ballType = 31;
	public static int unLockCount = 5;

	// Coins and the team upgrades.
	public static int coin;
	public const int COIN_MAX = 999999;
	public const int coinReward = 500;
	// Three upgrade levels as decimal digits: ones power, tens contact, hundreds speed.
	public static int yellowCount;
	// The price to raise one level from L to L + 1.
	public static int[] upgradeLevel = new int[] {1000, 2000, 4000, 8000, 16000};

	// Boosts for the next match (listShopping indices 0 to 7).
	public static int extraRandom;
	public static int extraContact;
	public static int extraSpeed;
	public static int extraQte;
	public static int extraAddHitChange;
	public static int extraPower;
	public static int extraAddScore;
	public static int doubleMoney;
	public static int hitExtra;

	// Fans, records and totals of the career.
	public const int FANS_RANK_SUM = 30;
	public const int MAX_PANS = 4000;
	public static int nowFansRank;
	public static float playFans;
	public const int RECORD_NUM = 3;
	public static int NOW_RECORD_NUM;
	public struct Record
	{
		public string time;
		public string score;
		public int HRNum;
	}
	public static Record[] recordRes = new Record[RECORD_NUM];
	public static int allCoin;
	public static int allHr;
	public static int allWin;

	// One-time hints: below 1 means the hint has not been shown yet.
	public static int firstFast;
	public static int firstCurve;
	public static int firstScrew;
	public static int firstKnucle;
	public static int firstChangeUp;
	public static int firstHitQte;
	public static int firstPitchQte;
	public static bool firstQteShow;
	public static bool showFinger;
	public static bool correctGesture;

	// Billing and the Android activity.
	public static bool isAddFree;
	public static int isBillingSupported;
	public static int isQueryInventory;
	public static int queryInventoryOnce;
	public static int purchaseTime;
	public static float intervalTime = 1f;
	public static AndroidJavaClass jc;
	public static AndroidJavaObject currentActivity;

	// Equipment, read only by PlayerInfo.
	public static int basePowerLevel;
	public static int baseContactLevel;
	public static int clothIndex;
	public static int hatIndex;
	public static int batIndex;

	/// <summary>
	/// Reads every saved value back; scene 2 also clears the flags of the match before.
	/// The billing state and the activity are left as they are.
	/// </summary>
	public static void init(int scene)
	{
		coin = (int)PlayerPrefs1.GetFloat("coin", 0);
		yellowCount = (int)PlayerPrefs1.GetFloat("yellowPointsDisplay", 0);
		isFirstTime = PlayerPrefs1.GetFloat("isFirstTime", 0) == 1;
		firstTimePlay = PlayerPrefs1.GetFloat("firstTimePlay", 1) == 1;
		isSound = PlayerPrefs1.GetFloat("isSound", 1) == 1;
		isAddFree = PlayerPrefs1.GetFloat("isAddFree", 0) == 1;
		purchaseTime = (int)PlayerPrefs1.GetFloat("purchaseTime", 0);
		playFans = PlayerPrefs1.GetFloat("playFans", 0);
		nowFansRank = (int)PlayerPrefs1.GetFloat("nowFansRank", 0);
		NOW_RECORD_NUM = (int)PlayerPrefs1.GetFloat("recordNum", 0);
		for (int i = 0; i < NOW_RECORD_NUM; i++)
		{
			recordRes[i].time = PlayerPrefs1.GetString("recordTime" + i, "");
			recordRes[i].score = PlayerPrefs1.GetString("recordScore" + i, "");
			recordRes[i].HRNum = (int)PlayerPrefs1.GetFloat("recordHR" + i, 0);
		}
		allCoin = (int)PlayerPrefs1.GetFloat("allCoin", 0);
		allHr = (int)PlayerPrefs1.GetFloat("allHr", 0);
		allWin = (int)PlayerPrefs1.GetFloat("allWin", 0);
		firstHitQte = (int)PlayerPrefs1.GetFloat("firstHitQte", 0);
		firstPitchQte = (int)PlayerPrefs1.GetFloat("firstPitchQte", 0);
		firstFast = (int)PlayerPrefs1.GetFloat("firstFast", 0);
		firstCurve = (int)PlayerPrefs1.GetFloat("firstCurve", 0);
		firstScrew = (int)PlayerPrefs1.GetFloat("firstScrew", 0);
		firstKnucle = (int)PlayerPrefs1.GetFloat("firstKnucle", 0);
		firstChangeUp = (int)PlayerPrefs1.GetFloat("firstChangeUp", 0);
		correctGesture = PlayerPrefs1.GetFloat("correctGesture", 0) == 1;
		if (scene == 2)
		{
			hitExtra = 0;
			firstQteShow = false;
			showFinger = false;
		}
	}

	static void save(string key, float value)
	{
		PlayerPrefs1.SetFloat(key, value);
		PlayerPrefs1.Flush();
	}

	public static void setCourse()
	{
		save("isFirstTime", isFirstTime ? 1 : 0);
	}

	public static void setQteCourse()
	{
		PlayerPrefs1.SetFloat("firstHitQte", firstHitQte);
		save("firstPitchQte", firstPitchQte);
	}

	public static void setCoin()
	{
		save("coin", coin);
	}

	public static void setPurchaseTime()
	{
		save("purchaseTime", purchaseTime);
	}

	/// <summary>
	/// Any purchase removes the ads.
	/// </summary>
	public static void setAddFree()
	{
		isAddFree = true;
		save("isAddFree", 1);
	}

	public static void setSound(bool flag)
	{
		isSound = flag;
		save("isSound", flag ? 1 : 0);
	}

	public static void setFirstTimePlay(bool flag)
	{
		firstTimePlay = flag;
		save("firstTimePlay", flag ? 1 : 0);
	}

	public static void setCurrentChecker(bool flag)
	{
		correctGesture = flag;
		save("correctGesture", flag ? 1 : 0);
	}

	public static void setPlayFans()
	{
		PlayerPrefs1.SetFloat("playFans", playFans);
		save("nowFansRank", nowFansRank);
	}

	public static void setRec()
	{
		for (int i = 0; i < NOW_RECORD_NUM; i++)
		{
			PlayerPrefs1.SetString("recordTime" + i, recordRes[i].time);
			PlayerPrefs1.SetString("recordScore" + i, recordRes[i].score);
			PlayerPrefs1.SetFloat("recordHR" + i, recordRes[i].HRNum);
		}
		save("recordNum", NOW_RECORD_NUM);
	}

	public static void setAllMes()
	{
		PlayerPrefs1.SetFloat("allCoin", allCoin);
		PlayerPrefs1.SetFloat("allHr", allHr);
		save("allWin", allWin);
	}

	public static void firstAppearFast()
	{
		firstFast = 1;
		save("firstFast", firstFast);
	}

	public static void firstAppearCurve()
	{
		firstCurve = 1;
		save("firstCurve", firstCurve);
	}

	public static void firstAppearScrew()
	{
		firstScrew = 1;
		save("firstScrew", firstScrew);
	}

	public static void firstAppearKnucle()
	{
		firstKnucle = 1;
		save("firstKnucle", firstKnucle);
	}

	public static void firstAppearChangeUp()
	{
		firstChangeUp = 1;
		save("firstChangeUp", firstChangeUp);
	}

	/// <summary>
	/// Clears all eight boosts, doubleMoney included.
	/// </summary>
	public static void extraDataInit()
	{
		extraRandom = 0;
		extraContact = 0;
		extraSpeed = 0;
		extraQte = 0;
		extraAddHitChange = 0;
		extraPower = 0;
		extraAddScore = 0;
		doubleMoney = 0;
	}

	public static int getPower()
	{
		return yellowCount % 10;
	}

	public static int getContact()
	{
		return (yellowCount % 100) / 10;
	}

	public static int getSpeed()
	{
		return yellowCount / 100;
	}

	/// <summary>
	/// Coins for each run scored.
	/// </summary>
	public static int getOneBallScore()
	{
		return 100;
	}

	/// <summary>
	/// Fans needed to reach a rank: 100 for each rank.
	/// </summary>
	public static int getFansCount(int rank)
	{
		return rank * 100;
	}
}
