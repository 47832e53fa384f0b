/*
 * Shows the end-of-match result screen for the classical mode and plays a frame-by-frame tally of
 * the coins earned, plus the fan count in the DIFF 0 layout. init prepares the component. result()
 * then lays out the scores, and half a second later coin_Num_Sum or coin_Num_Sum_Easy computes the
 * rewards, writes them into GameData at once and starts the animation. From there Update runs a
 * state machine on m_state: each counting state moves coinOrg or oldFansCount up by a fixed step
 * per frame toward a target, and the firstTime guard lets a finished state schedule the next step
 * with Invoke only once. Each branch exists twice, once for GameData.DIFF 0 with the plain objects
 * and once for any other DIFF with the Easy objects, and the tally ends in Pause, where the retry
 * and menu buttons load another level.
 */
using System;
using UnityEngine;

public class GUI_Result_Classical : MonoBehaviour
{
	/// <summary>
	/// Counts kept beside the arrays: TEXTURE_COUNT equals the ten digit textures, RESULT_COUNT the
	/// three result textures and PAUSE_COUNT the two end-screen buttons.
	/// </summary>
	private const int TEXTURE_COUNT = 10;

	private const int RESULT_COUNT = 3;

	private const int PAUSE_COUNT = 2;

	/// <summary>
	/// Index of the retry button in pauses, PausesArea, pausesEasy, PausesAreaEasy and flag_pauses;
	/// Update wires index 0 to retryClick and index 1 to menuClick.
	/// </summary>
	public const int PAUSE_BUTTON_RETRY = 0;

	public const int PAUSE_BUTTON_MENU = 1;

	public CT_Audio ct_audio;

	public CT_Game ct_game;

	public GameObject hidePauseObj;

	public GameObject helpObj;

	public GameObject allBackground;

	public GameObject allBackground_easy;

	public GameObject allScoreBackground;

	public GameObject loadingGround;

	public GUI_Controler gui_controler;

	public GUI_Score_Classical gui_score;

	public GameObject Result;

	public GameObject ResultEasy;

	public GameObject coinNum;

	public GameObject coinNumClone;

	public GameObject coinNumEasy;

	public GameObject coinNumCloneEasy;

	/// <summary>
	/// Running coin figure shown in coinNum or coinNumEasy; every counting state moves it up toward
	/// that stage's target, and only init resets it, so each target is cumulative.
	/// </summary>
	private int coinOrg;

	/// <summary>
	/// Total match reward, base plus win plus, in the DIFF 0 layout, fan-rank rewards;
	/// winToDoubleMoney doubles it in place, so setAllCoin and allCoinAdd later use the doubled
	/// value.
	/// </summary>
	private int coinSum;

	private int coin_base_sum;

	/// <summary>
	/// Win or tie bonus; baseToWinMoney adds coin_base_sum to it, so it becomes the running target
	/// for Coin_win_add rather than the bonus alone.
	/// </summary>
	private int coin_win_sum;

	/// <summary>
	/// In coin_Num_Sum, the sum of coinReward over every rank gained; toFansMoney later reuses it
	/// as the counting target for one rank's reward.
	/// </summary>
	private int coin_fans_sum;

	/// <summary>
	/// True when coin_Num_Sum changed playFans; decides whether the DIFF 0 tally enters the fan
	/// animation after the coin stages.
	/// </summary>
	private bool getFansFlag;

	/// <summary>
	/// Set when at least one fan rank was gained; the fanLevel state only schedules toFansMoney
	/// while it is true.
	/// </summary>
	private bool getFansMoneyFlag;

	private int newFansAdd;

	/// <summary>
	/// Fan count as displayed; starts at the pre-match playFans and is stepped up in Coin_fans_add
	/// toward fansGoal.
	/// </summary>
	private float oldFansCount;

	/// <summary>
	/// Fans added per frame in Coin_fans_add; toFansCount makes it at least 1 whenever fans were
	/// gained.
	/// </summary>
	private int fansCountAdd;

	public GameObject fansMinCount;

	public GameObject fansMaxCount;

	/// <summary>
	/// Current stage of the tally; Update switches on it every frame and does nothing for a state
	/// it has no case for, such as init.
	/// </summary>
	private GUI_Result_Classical.state m_state;

	public GameObject above;

	public GameObject aboveEasy;

	public GameObject bollon;

	public GameObject result_win_lose;

	public GameObject bollonEasy;

	public GameObject result_win_lose_easy;

	public GameObject addMoney;

	public GameObject winMoney;

	public GameObject baseMoney;

	public GameObject baseMoneyEasy;

	public GameObject winMoneyEasy;

	public GameObject addMoneyEasy;

	public GameObject allCoin;

	public GameObject allCoinEasy;

	public GameObject star;

	public GameObject fansProgressBar;

	public GameObject fansProgressGay;

	/// <summary>
	/// Fan thresholds of the rank being drawn; the bar and the marker are placed by where
	/// oldFansCount falls between barMin and barMax.
	/// </summary>
	public float barMin;

	public float barMax;

	/// <summary>
	/// Rank whose bar segment is on screen; toFansMoney increments it after each rank reward so
	/// that the next toFansCount draws the following segment.
	/// </summary>
	public int oldRank;

	/// <summary>
	/// Pixels per frame the bar would grow if the current segment's gain were spread over barTime
	/// frames; set in toFansCount.
	/// </summary>
	public float barAddCount;

	public float barStart;

	public float count;

	/// <summary>
	/// One-shot guard: each stage entry sets it, and the finished branch of that stage in Update
	/// clears it before scheduling the next stage, so Invoke is not queued again on later frames.
	/// </summary>
	private bool firstTime;

	/// <summary>
	/// Where the current fan segment stops: the final playFans if no rank is crossed, otherwise the
	/// next rank's threshold.
	/// </summary>
	private float fansGoal;

	/// <summary>
	/// Pre-match fan count kept unchanged, so fansCountAdd is derived from the whole match gain
	/// even after oldFansCount has moved on.
	/// </summary>
	private float oldFansCountClone;

	public CT_Score_Classical ct_score;

	public GameObject fansLevel;

	public GameObject bouns;

	public GameObject bounsEasy;

	public GameObject wordEasy;

	/// <summary>
	/// Set in easyResult on the first play; once the tally reaches Pause it is cleared and the rate
	/// dialog is shown a single time.
	/// </summary>
	private bool lockFlag;

	public GameObject rateAllBackground;

	public GameObject rateYes;

	public GameObject rateNO;

	public bool rateYesFlag;

	public bool rateNoFlag;

	/// <summary>
	/// Text copied into sign when rateAppear opens the rate dialog.
	/// </summary>
	private string s = "CAREER mode is unlocked\nNow! Like Baseball Hero?\nRate us 5 stars in Google Play!";

	public GUIText sign;

	/// <summary>
	/// Digit textures indexed by digit value 0 to 9, used for both scores.
	/// </summary>
	public Texture[] textureScoreArray = new Texture[10];

	/// <summary>
	/// The result banner uses index 0 for a home win, 1 for a home loss and 2 for a tie; the
	/// win-money texture uses 0 and 2.
	/// </summary>
	public Texture[] textureResult = new Texture[3];

	/// <summary>
	/// Four digit slots for the scores: 0 and 1 for home tens and units, 2 and 3 for away; with a
	/// single-digit score, slot 0 or 2 holds it and slot 1 or 3 is hidden.
	/// </summary>
	public GameObject[] coin = new GameObject[4];

	public GameObject[] coinEasy = new GameObject[4];

	/// <summary>
	/// Pressed state of each end-screen button, passed by ref to buttonBehaviour; both layouts
	/// share it.
	/// </summary>
	public bool[] flag_pauses = new bool[2];

	public GameObject[] pauses = new GameObject[2];

	public GameObject[] PausesArea = new GameObject[2];

	public GameObject[] pausesEasy = new GameObject[2];

	public GameObject[] PausesAreaEasy = new GameObject[2];

	/// <summary>
	/// Horizontal position range of fansProgressGay: the marker sits at minGay at the segment's
	/// lower threshold and at maxGay at the upper one.
	/// </summary>
	private float minGay = 0.188f;

	private float maxGay = 0.77f;

	/// <summary>
	/// Full bar width and height at design size; init multiplies them by GlobalDefine.ScreenScale
	/// before any bar is drawn.
	/// </summary>
	public int barPixelWidth = 281;

	public int barPixelHeight = 20;

	/// <summary>
	/// Frames over which the fan animation spreads the match's fan gain; cut to a quarter when
	/// voiceFlag is 1.
	/// </summary>
	public float barTime = 100f;

	/// <summary>
	/// Divisor for per-frame coin steps, so a count of N coins moves N / BASE_ADD per frame and
	/// lasts about BASE_ADD frames; e.g. 300 base coins with 30 gives 10 per frame. Fan-rank
	/// rewards use twice this divisor.
	/// </summary>
	public float BASE_ADD = 30f;

	/// <summary>
	/// Current per-frame coin step; the counting states shrink it on the last frame so that coinOrg
	/// lands exactly on the target.
	/// </summary>
	private int coin_add = 1;

	/// <summary>
	/// Six digit slots for the fan count, filled left to right without leading zeros from the digit
	/// textures in fansCountTt.
	/// </summary>
	public GameObject[] youFansCount = new GameObject[6];

	public Texture[] fansCountTt = new Texture[10];

	/// <summary>
	/// Doubles coinSum and enters Coin_double_add with a step of one sixtieth of the doubled sum;
	/// e.g. 1200 becomes 2400, counted in steps of 40.
	/// </summary>
	private void addExtraMoney()
	{
		this.coinSum = 2 * this.coinSum;
		this.coin_add = this.coinSum / 60;
		this.m_state = GUI_Result_Classical.state.Coin_double_add;
		this.ct_audio.playSound(STATE_AUDIO_NAME.COIN_INCREASE);
	}

	/// <summary>
	/// Starts counting the score-based coins. The step is coin_base_sum / BASE_ADD truncated and
	/// raised to 1 so that small sums still finish: 250 with 30 gives 8, and Update clamps the last
	/// frame to land on 250.
	/// </summary>
	private void startBaseMoney()
	{
		this.m_state = GUI_Result_Classical.state.Coin_base_add;
		this.coin_add = (int)((float)this.coin_base_sum / this.BASE_ADD);
		if (this.coin_add <= 0)
		{
			this.coin_add = 1;
		}
		this.firstTime = true;
		this.ct_audio.playSound(STATE_AUDIO_NAME.COIN_INCREASE);
	}

	/// <summary>
	/// Moves on to the win bonus. The step comes from the bonus alone, before the base is added,
	/// and the target becomes base plus bonus because coinOrg already holds the base: base 250 and
	/// win 3000 give a step of 100 and a target of 3250.
	/// </summary>
	private void baseToWinMoney()
	{
		this.m_state = GUI_Result_Classical.state.Coin_win_add;
		this.firstTime = true;
		this.coin_add = (int)((float)this.coin_win_sum / this.BASE_ADD);
		this.coin_win_sum += this.coin_base_sum;
		this.ct_audio.playSound(STATE_AUDIO_NAME.COIN_INCREASE);
	}

	/// <summary>
	/// Draws the pre-match fan state in the DIFF 0 layout: it picks the threshold pair for the
	/// current rank, sizes the bar and places the marker by the fraction reached, writes the fan
	/// digits and shows the old coin balance. normalResult calls it before coin_Num_Sum runs, so it
	/// still sees the old playFans and nowFansRank.
	/// </summary>
	private void fansDisplay()
	{
		this.fansProgressBar.active = true;
		this.oldFansCount = (float)GameData.playFans;
		this.oldRank = GameData.nowFansRank;
		// Rank 0 starts from zero fans; a rank between 0 and FANS_RANK_SUM spans its own threshold
		// to the next one; any other rank, including FANS_RANK_SUM itself, runs up to MAX_PANS.
		if (this.oldRank > 0 && this.oldRank < GameData.FANS_RANK_SUM)
		{
			this.barMin = (float)GameData.getFansCount(this.oldRank);
			this.barMax = (float)GameData.getFansCount(this.oldRank + 1);
		}
		else if (this.oldRank == 0)
		{
			this.barMin = 0f;
			this.barMax = (float)GameData.getFansCount(this.oldRank + 1);
		}
		else
		{
			this.barMax = (float)GameData.MAX_PANS;
			this.barMin = (float)GameData.getFansCount(this.oldRank);
		}
		// The segment limits and level appear as plain numbers; the current count uses the digit
		// textures below.
		this.fansMinCount.guiText.text = string.Empty + this.barMin;
		this.fansMaxCount.guiText.text = string.Empty + this.barMax;
		this.fansLevel.guiText.text = "LEVEL:" + this.oldRank;
		// Bar width is the fraction of the segment reached times the full width, capped at full
		// width; e.g. 750 fans between 500 and 1000 on a 281-pixel bar give 140.5 pixels.
		this.barStart = (float)this.barPixelWidth * ((this.oldFansCount - this.barMin) / (this.barMax - this.barMin));
		if (this.barStart > (float)this.barPixelWidth)
		{
			this.barStart = (float)this.barPixelWidth;
		}
		this.fansProgressBar.guiTexture.pixelInset = new Rect(0f, 0f, this.barStart, (float)this.barPixelHeight);
		// Marker x is interpolated between minGay and maxGay by the same fraction; halfway gives
		// 0.188 + 0.582 × 0.5 = 0.479.
		float x = (this.maxGay - this.minGay) * ((this.oldFansCount - this.barMin) / (this.barMax - this.barMin)) + this.minGay;
		this.fansProgressGay.transform.position = new Vector3(x, this.fansProgressGay.transform.position.y, this.fansProgressGay.transform.position.z);
		// All six slots are hidden first so that a shorter number leaves no stale digits.
		for (int i = 0; i < 6; i++)
		{
			this.youFansCount[i].active = false;
		}
		// From the 100000s place down, a digit is shown once a non-zero digit has been seen, so
		// leading zeros are dropped: 3041 fills four slots with 3, 0, 4 and 1. num is reduced by
		// the place value only after a digit is shown; before that the quotient is 0 anyway.
		bool flag = false;
		int num = (int)this.oldFansCount;
		int num2 = 0;
		for (int j = 5; j >= 0; j--)
		{
			int num3 = num / (int)Mathf.Pow(10f, (float)j);
			if (num3 > 10)
			{
				num3 %= 10;
			}
			if (num3 != 0 || flag)
			{
				flag = true;
				this.youFansCount[num2].active = true;
				this.youFansCount[num2].guiTexture.texture = this.fansCountTt[num3];
				num %= (int)Mathf.Pow(10f, (float)j);
				num2++;
			}
		}
		// A count of 0 shows no digit in the loop, so a single 0 is placed in the first slot.
		if (num2 == 0)
		{
			this.youFansCount[num2].active = true;
			this.youFansCount[num2].guiTexture.texture = this.fansCountTt[0];
		}
		// Coin balance from before the match reward; allCoinAdd later adds coinSum to this text.
		this.allCoin.guiText.text = string.Empty + GameData.coin;
	}

	/// <summary>
	/// Starts or restarts the fan animation for oldRank's segment. It is entered from a coin stage
	/// and again after each rank reward, so the bar range, the limits, the level label and the
	/// starting bar and marker positions are rebuilt from oldRank each time.
	/// </summary>
	private void toFansCount()
	{
		this.m_state = GUI_Result_Classical.state.Coin_fans_add;
		this.firstTime = true;
		if (this.oldRank > 0 && this.oldRank < GameData.FANS_RANK_SUM)
		{
			this.barMin = (float)GameData.getFansCount(this.oldRank);
			this.barMax = (float)GameData.getFansCount(this.oldRank + 1);
		}
		else if (this.oldRank == 0)
		{
			this.barMin = 0f;
			this.barMax = (float)GameData.getFansCount(this.oldRank + 1);
		}
		else
		{
			this.barMax = (float)GameData.MAX_PANS;
			this.barMin = (float)GameData.getFansCount(this.oldRank);
		}
		this.barAddCount = (float)(GameData.playFans - (int)this.oldFansCount) / (this.barMax - this.barMin) * (float)this.barPixelWidth / this.barTime;
		// The per-frame step spreads the whole match gain, measured from oldFansCountClone, over
		// barTime frames and is the same on every segment: a gain of 230 over 100 frames gives 2
		// per frame, and a gain below barTime gives 0, which the next check raises to 1.
		this.fansCountAdd = (int)(((float)GameData.playFans - this.oldFansCountClone) / this.barTime);
		this.count = 0f;
		if (this.fansCountAdd == 0 && (float)GameData.playFans > this.oldFansCountClone)
		{
			this.fansCountAdd = 1;
		}
		// The marker's looping clip and the progress sound run for as long as the segment
		// animates; Coin_fans_add stops both.
		this.fansProgressGay.animation.Stop();
		this.fansProgressGay.animation.wrapMode = WrapMode.Loop;
		this.fansProgressGay.animation.Play("progressGayMove");
		this.ct_audio.playSound(STATE_AUDIO_NAME.PROGRESS);
		// If no rank was crossed from oldRank, the segment runs to the new playFans; otherwise it
		// stops at the next rank's threshold, where Coin_fans_add hands over to fanLevel.
		if (this.oldRank == GameData.nowFansRank)
		{
			this.fansGoal = (float)GameData.playFans;
		}
		else
		{
			this.fansGoal = (float)GameData.getFansCount(this.oldRank + 1);
		}
		this.fansMinCount.guiText.text = string.Empty + this.barMin;
		this.fansMaxCount.guiText.text = string.Empty + this.barMax;
		this.fansLevel.guiText.text = "LEVEL:" + this.oldRank;
		this.barStart = (float)this.barPixelWidth * ((this.oldFansCount - this.barMin) / (this.barMax - this.barMin));
		this.fansProgressBar.guiTexture.pixelInset = new Rect(0f, 0f, this.barStart, (float)this.barPixelHeight);
		float num = (this.maxGay - this.minGay) * ((this.oldFansCount - this.barMin) / (this.barMax - this.barMin)) + this.minGay;
		// Past the segment's upper threshold the marker is pinned to maxGay.
		if (this.oldFansCount > this.barMax)
		{
			num = this.maxGay;
		}
		this.fansProgressGay.transform.position = new Vector3(num, this.fansProgressGay.transform.position.y, this.fansProgressGay.transform.position.z);
	}

	/// <summary>
	/// Counts one rank's coinReward onto the coin display. The step is reward / (2 × BASE_ADD), so
	/// a reward of 600 with 30 counts in steps of 10, and the target is the number shown in coinNum
	/// plus the reward. oldRank is raised so that the following toFansCount draws the next rank's
	/// segment, and the star loops until the count ends.
	/// </summary>
	private void toFansMoney()
	{
		this.m_state = GUI_Result_Classical.state.Coin_fansMoney_add;
		this.firstTime = true;
		this.coin_fans_sum = GameData.coinReward;
		this.coin_add = (int)((float)this.coin_fans_sum / (this.BASE_ADD * 2f));
		this.coin_fans_sum = (int)float.Parse(this.coinNum.guiText.text) + this.coin_fans_sum;
		this.ct_audio.playSound(STATE_AUDIO_NAME.COIN_INCREASE);
		this.star.active = true;
		this.star.animation.Stop();
		this.star.animation.wrapMode = WrapMode.Loop;
		this.star.animation.Play("star");
		this.oldRank++;
		this.firstTime = true;
	}

	/// <summary>
	/// Starts the doubling count. The step comes from coinSum before doubling, at least 1, and the
	/// target is the doubled sum: coinSum 1500 with BASE_ADD 30 counts from 1500 to 3000 in steps
	/// of 50.
	/// </summary>
	private void winToDoubleMoney()
	{
		this.m_state = GUI_Result_Classical.state.Coin_double_add;
		this.firstTime = true;
		this.coin_add = (int)((float)this.coinSum / this.BASE_ADD);
		if (this.coin_add <= 0)
		{
			this.coin_add = 1;
		}
		this.coinSum = 2 * this.coinSum;
		this.ct_audio.playSound(STATE_AUDIO_NAME.COIN_INCREASE);
	}

	/// <summary>
	/// Plays the one-shot win-money clip on the active layout's object; Update schedules it half a
	/// second before baseToWinMoney starts the count.
	/// </summary>
	private void winMoneyAniStart()
	{
		if (GameData.DIFF == 0)
		{
			this.winMoney.SetActiveRecursively(true);
			this.winMoney.animation.Stop();
			this.winMoney.animation.Play("winMoneyAni");
			this.winMoney.animation.wrapMode = WrapMode.Once;
		}
		else
		{
			this.winMoneyEasy.SetActiveRecursively(true);
			this.winMoneyEasy.animation.Stop();
			this.winMoneyEasy.animation.Play("winMoneyAniEasy");
			this.winMoneyEasy.animation.wrapMode = WrapMode.Once;
		}
	}

	/// <summary>
	/// Plays the one-shot doubling clip on the active layout's object, half a second before
	/// winToDoubleMoney starts the count.
	/// </summary>
	private void doubleMoneyAniStart()
	{
		if (GameData.DIFF == 0)
		{
			this.addMoney.SetActiveRecursively(true);
			this.addMoney.animation.Stop();
			this.addMoney.animation.Play("doubleMoneyAni");
			this.addMoney.animation.wrapMode = WrapMode.Once;
		}
		else
		{
			this.addMoneyEasy.SetActiveRecursively(true);
			this.addMoneyEasy.animation.Stop();
			this.addMoneyEasy.animation.Play("doubleMoneyAniEasy");
			this.addMoneyEasy.animation.wrapMode = WrapMode.Once;
		}
	}

	/// <summary>
	/// Adds coinSum to the coin balance text, caps it at GameData.COIN_MAX, hides the floating
	/// figure and ends the tally in Pause. It only updates the display, because GameData.coin was
	/// already credited in coin_Num_Sum or coin_Num_Sum_Easy.
	/// </summary>
	private void allCoinAdd()
	{
		if (GameData.DIFF == 0)
		{
			float num = float.Parse(this.allCoin.guiText.text);
			num += (float)this.coinSum;
			if (num > (float)GameData.COIN_MAX)
			{
				num = (float)GameData.COIN_MAX;
			}
			this.ct_audio.playSound(STATE_AUDIO_NAME.SCORE);
			this.coinNumClone.active = false;
			this.allCoin.guiText.text = num + string.Empty;
			this.m_state = GUI_Result_Classical.state.Pause;
		}
		else
		{
			float num2 = float.Parse(this.allCoinEasy.guiText.text);
			num2 += (float)this.coinSum;
			if (num2 > (float)GameData.COIN_MAX)
			{
				num2 = (float)GameData.COIN_MAX;
			}
			this.ct_audio.playSound(STATE_AUDIO_NAME.SCORE);
			this.coinNumCloneEasy.active = false;
			this.allCoinEasy.guiText.text = num2 + string.Empty;
			this.m_state = GUI_Result_Classical.state.Pause;
			// In the Easy layout a first play opens the rate dialog here, which moves the state on
			// from Pause to rate.
			if (this.lockFlag)
			{
				this.lockFlag = false;
				this.rateAppear();
			}
		}
	}

	/// <summary>
	/// Shows coinSum as a floating figure with its clip, then after one second allCoinAdd merges it
	/// into the balance; each finished counting stage ends here.
	/// </summary>
	private void setAllCoin()
	{
		if (GameData.DIFF == 0)
		{
			this.coinNumClone.active = true;
			this.coinNumClone.guiText.text = string.Empty + this.coinSum;
			this.coinNumClone.animation.Stop();
			this.coinNumClone.animation.Play("coinAdd");
			this.coinNumClone.animation.wrapMode = WrapMode.Once;
			base.Invoke("allCoinAdd", 1f);
		}
		else
		{
			this.coinNumCloneEasy.active = true;
			this.coinNumCloneEasy.guiText.text = string.Empty + this.coinSum;
			this.coinNumCloneEasy.animation.Stop();
			this.coinNumCloneEasy.animation.Play("coinAddEasy");
			this.coinNumCloneEasy.animation.wrapMode = WrapMode.Once;
			base.Invoke("allCoinAdd", 1f);
		}
	}

	/// <summary>
	/// Opens the rate dialog with the text s; in the Easy branch Update then serves its two buttons
	/// in the rate state instead of the end-screen buttons.
	/// </summary>
	private void rateAppear()
	{
		this.sign.text = this.s;
		this.rateAllBackground.SetActiveRecursively(true);
		this.m_state = GUI_Result_Classical.state.rate;
	}

	/// <summary>
	/// Advances the tally one step per frame. The DIFF 0 branch covers coins, fans and fan-rank
	/// rewards, and the other branch covers coins and the rate dialog. Each counting case follows
	/// one pattern: while below its target it adds coin_add, clamped on the last frame, and
	/// redraws; once there, the firstTime guard lets it stop the sound and Invoke the next stage
	/// only once.
	/// </summary>
	private void Update()
	{
		if (GameData.DIFF == 0)
		{
			switch (this.m_state)
			{
			// Base coins done: a win or a tie goes to the win bonus, since >= includes ties; a
			// loss goes to fans if any were gained, otherwise to doubling if doubleMoney is set,
			// otherwise straight to the final merge.
			case GUI_Result_Classical.state.Coin_base_add:
				if (this.coinOrg < this.coin_base_sum)
				{
					if (this.coinOrg + this.coin_add > this.coin_base_sum)
					{
						this.coin_add = this.coin_base_sum - this.coinOrg;
					}
					this.coinOrg += this.coin_add;
					this.coinNum.guiText.text = this.coinOrg + string.Empty;
				}
				else if (this.firstTime)
				{
					this.firstTime = false;
					this.ct_audio.stopCoin();
					if (this.gui_score.homeSumScore >= this.gui_score.awaySumScore)
					{
						base.Invoke("baseToWinMoney", 1f);
						base.Invoke("winMoneyAniStart", 0.5f);
					}
					else if (this.getFansFlag)
					{
						base.Invoke("toFansCount", 0.5f);
					}
					else if (GameData.doubleMoney == 1)
					{
						// doubleMoney is cleared as soon as doubling is scheduled, so it applies
						// to this result only; coin_Num_Sum has already credited the doubled
						// amount to GameData.coin.
						GameData.doubleMoney = 0;
						base.Invoke("winToDoubleMoney", 1f);
						base.Invoke("doubleMoneyAniStart", 0.5f);
					}
					else
					{
						base.Invoke("setAllCoin", 0.6f);
					}
				}
				break;
			// Win bonus done: fans come next if any were gained, then the same choice between
			// doubling and the merge.
			case GUI_Result_Classical.state.Coin_win_add:
				if (this.coinOrg < this.coin_win_sum)
				{
					if (this.coinOrg + this.coin_add > this.coin_win_sum)
					{
						this.coin_add = this.coin_win_sum - this.coinOrg;
					}
					this.coinOrg += this.coin_add;
					this.coinNum.guiText.text = this.coinOrg + string.Empty;
				}
				else if (this.firstTime)
				{
					this.firstTime = false;
					this.ct_audio.stopCoin();
					if (this.getFansFlag)
					{
						base.Invoke("toFansCount", 0.5f);
					}
					else if (GameData.doubleMoney == 1)
					{
						GameData.doubleMoney = 0;
						base.Invoke("winToDoubleMoney", 1f);
						base.Invoke("doubleMoneyAniStart", 0.5f);
					}
					else
					{
						base.Invoke("setAllCoin", 0.6f);
					}
				}
				break;
			// Steps the displayed fan count toward fansGoal, clamping the last step, and redraws
			// the digits, bar and marker with the same math as fansDisplay.
			case GUI_Result_Classical.state.Coin_fans_add:
				if (this.oldFansCount < this.fansGoal)
				{
					int num = this.fansCountAdd;
					if (this.oldFansCount + (float)num > this.fansGoal)
					{
						num = (int)(this.fansGoal - this.oldFansCount);
					}
					this.oldFansCount += (float)num;
					for (int i = 0; i < 6; i++)
					{
						this.youFansCount[i].active = false;
					}
					bool flag = false;
					int num2 = (int)this.oldFansCount;
					int num3 = 0;
					for (int j = 5; j >= 0; j--)
					{
						int num4 = num2 / (int)Mathf.Pow(10f, (float)j);
						if (num4 > 10)
						{
							num4 %= 10;
						}
						if (num4 != 0 || flag)
						{
							flag = true;
							this.youFansCount[num3].active = true;
							this.youFansCount[num3].guiTexture.texture = this.fansCountTt[num4];
							num2 %= (int)Mathf.Pow(10f, (float)j);
							num3++;
						}
					}
					if (num3 == 0)
					{
						this.youFansCount[num3].active = true;
						this.youFansCount[num3].guiTexture.texture = this.fansCountTt[0];
					}
					this.barStart = (float)this.barPixelWidth * ((this.oldFansCount - this.barMin) / (this.barMax - this.barMin));
					if (this.barStart > (float)this.barPixelWidth)
					{
						this.barStart = (float)this.barPixelWidth;
					}
					this.fansProgressBar.guiTexture.pixelInset = new Rect(0f, 0f, this.barStart, (float)this.barPixelHeight);
					float num5 = (this.maxGay - this.minGay) * ((this.oldFansCount - this.barMin) / (this.barMax - this.barMin)) + this.minGay;
					if (this.oldFansCount > this.barMax)
					{
						num5 = this.maxGay;
					}
					this.fansProgressGay.transform.position = new Vector3(num5, this.fansProgressGay.transform.position.y, this.fansProgressGay.transform.position.z);
				}
				else if (this.oldRank < GameData.nowFansRank)
				{
					this.fansProgressGay.animation.Stop();
					this.ct_audio.stopSound(STATE_AUDIO_NAME.PROGRESS);
					this.m_state = GUI_Result_Classical.state.fanLevel;
					this.firstTime = true;
				}
				else if (this.firstTime)
				{
					this.fansProgressGay.animation.Stop();
					this.ct_audio.stopSound(STATE_AUDIO_NAME.PROGRESS);
					this.firstTime = false;
					if (GameData.doubleMoney == 1)
					{
						GameData.doubleMoney = 0;
						base.Invoke("winToDoubleMoney", 1f);
						base.Invoke("doubleMoneyAniStart", 0.5f);
					}
					else
					{
						base.Invoke("setAllCoin", 0.6f);
					}
				}
				break;
			// Runs once per rank crossed; after toFansMoney the tally returns through toFansCount,
			// so each rank gained gets its own bar segment and reward count.
			case GUI_Result_Classical.state.fanLevel:
				if (this.firstTime)
				{
					this.firstTime = false;
					if (this.getFansMoneyFlag)
					{
						base.Invoke("toFansMoney", 0.3f);
					}
				}
				break;
			// Counts the rank reward; when done it hides the star and goes back to the fan bar for
			// the next segment.
			case GUI_Result_Classical.state.Coin_fansMoney_add:
				if (this.coinOrg < this.coin_fans_sum)
				{
					if (this.coinOrg + this.coin_add > this.coin_fans_sum)
					{
						this.coin_add = this.coin_fans_sum - this.coinOrg;
					}
					this.coinOrg += this.coin_add;
					this.coinNum.guiText.text = this.coinOrg + string.Empty;
				}
				else if (this.firstTime)
				{
					this.star.animation.Stop();
					this.star.active = false;
					this.firstTime = false;
					base.Invoke("toFansCount", 0.2f);
					this.ct_audio.stopCoin();
				}
				break;
			case GUI_Result_Classical.state.Coin_double_add:
				if (this.coinOrg < this.coinSum)
				{
					if (this.coinOrg + this.coin_add > this.coinSum)
					{
						this.coin_add = this.coinSum - this.coinOrg;
					}
					this.coinOrg += this.coin_add;
					this.coinNum.guiText.text = this.coinOrg + string.Empty;
				}
				else if (this.firstTime)
				{
					this.firstTime = false;
					this.ct_audio.stopCoin();
					base.Invoke("setAllCoin", 0.6f);
				}
				break;
			// Final state: Escape retries, and the first touch drives the retry and menu buttons.
			case GUI_Result_Classical.state.Pause:
				if (Input.GetKeyDown(KeyCode.Escape))
				{
					this.retryClick();
				}
				if (Input.touchCount > 0)
				{
					Touch touch = Input.touches[0];
					this.buttonBehaviour(touch, this.pauses[0], this.PausesArea[0], ref this.flag_pauses[0], new GUI_Result_Classical.PressMethod(this.pauseButtonPress), new GUI_Result_Classical.NormalMethod(this.pauseButtonUnpress), new GUI_Result_Classical.ClickMethod(this.retryClick));
					this.buttonBehaviour(touch, this.pauses[1], this.PausesArea[1], ref this.flag_pauses[1], new GUI_Result_Classical.PressMethod(this.pauseButtonPress), new GUI_Result_Classical.NormalMethod(this.pauseButtonUnpress), new GUI_Result_Classical.ClickMethod(this.menuClick));
				}
				break;
			}
		}
		else
		{
			// Easy layout: the same coin stages without any fan stage, plus the rate dialog.
			switch (this.m_state)
			{
			case GUI_Result_Classical.state.Coin_base_add:
				if (this.coinOrg < this.coin_base_sum)
				{
					if (this.coinOrg + this.coin_add > this.coin_base_sum)
					{
						this.coin_add = this.coin_base_sum - this.coinOrg;
					}
					this.coinOrg += this.coin_add;
					this.coinNumEasy.guiText.text = this.coinOrg + string.Empty;
				}
				else if (this.firstTime)
				{
					this.firstTime = false;
					this.ct_audio.stopCoin();
					// With no fan stage in this layout, a loss goes straight to doubling or the
					// merge.
					if (this.gui_score.homeSumScore >= this.gui_score.awaySumScore)
					{
						base.Invoke("baseToWinMoney", 1f);
						base.Invoke("winMoneyAniStart", 0.5f);
					}
					else if (GameData.doubleMoney == 1)
					{
						GameData.doubleMoney = 0;
						base.Invoke("winToDoubleMoney", 1f);
						base.Invoke("doubleMoneyAniStart", 0.5f);
					}
					else
					{
						base.Invoke("setAllCoin", 0.6f);
					}
				}
				break;
			case GUI_Result_Classical.state.Coin_win_add:
				if (this.coinOrg < this.coin_win_sum)
				{
					if (this.coinOrg + this.coin_add > this.coin_win_sum)
					{
						this.coin_add = this.coin_win_sum - this.coinOrg;
					}
					this.coinOrg += this.coin_add;
					this.coinNumEasy.guiText.text = this.coinOrg + string.Empty;
				}
				else if (this.firstTime)
				{
					this.firstTime = false;
					this.ct_audio.stopCoin();
					if (GameData.doubleMoney == 1)
					{
						GameData.doubleMoney = 0;
						base.Invoke("winToDoubleMoney", 1f);
						base.Invoke("doubleMoneyAniStart", 0.5f);
					}
					else
					{
						base.Invoke("setAllCoin", 0.6f);
					}
				}
				break;
			case GUI_Result_Classical.state.Coin_double_add:
				if (this.coinOrg < this.coinSum)
				{
					if (this.coinOrg + this.coin_add > this.coinSum)
					{
						this.coin_add = this.coinSum - this.coinOrg;
					}
					this.coinOrg += this.coin_add;
					this.coinNumEasy.guiText.text = this.coinOrg + string.Empty;
				}
				else if (this.firstTime)
				{
					this.firstTime = false;
					this.ct_audio.stopCoin();
					base.Invoke("setAllCoin", 0.6f);
				}
				break;
			// Rate dialog: each button is its own hit area; goClick opens the store page through
			// currentActivity and laterClick just closes the dialog, and both return to Pause.
			case GUI_Result_Classical.state.rate:
				if (Input.touchCount > 0)
				{
					Touch touch2 = Input.touches[0];
					this.buttonBehaviour(touch2, this.rateYes, this.rateYes, ref this.rateYesFlag, new GUI_Result_Classical.PressMethod(this.pauseButtonPress), new GUI_Result_Classical.NormalMethod(this.pauseButtonUnpress), new GUI_Result_Classical.ClickMethod(this.goClick));
					this.buttonBehaviour(touch2, this.rateNO, this.rateNO, ref this.rateNoFlag, new GUI_Result_Classical.PressMethod(this.pauseButtonPress), new GUI_Result_Classical.NormalMethod(this.pauseButtonUnpress), new GUI_Result_Classical.ClickMethod(this.laterClick));
				}
				break;
			case GUI_Result_Classical.state.Pause:
				if (Input.GetKeyDown(KeyCode.Escape))
				{
					this.retryClick();
				}
				if (Input.touchCount > 0)
				{
					Touch touch3 = Input.touches[0];
					this.buttonBehaviour(touch3, this.pausesEasy[0], this.PausesAreaEasy[0], ref this.flag_pauses[0], new GUI_Result_Classical.PressMethod(this.pauseButtonPress), new GUI_Result_Classical.NormalMethod(this.pauseButtonUnpress), new GUI_Result_Classical.ClickMethod(this.retryClick));
					this.buttonBehaviour(touch3, this.pausesEasy[1], this.PausesAreaEasy[1], ref this.flag_pauses[1], new GUI_Result_Classical.PressMethod(this.pauseButtonPress), new GUI_Result_Classical.NormalMethod(this.pauseButtonUnpress), new GUI_Result_Classical.ClickMethod(this.menuClick));
				}
				break;
			}
		}
	}

	/// <summary>
	/// Resets the tally, scales the bar size to the screen and destroys whichever background the
	/// current DIFF does not use. It sets the state to init, which Update ignores, until result()
	/// starts the screen.
	/// </summary>
	public void init()
	{
		this.coinOrg = 0;
		this.getFansFlag = false;
		this.lockFlag = false;
		this.barPixelWidth = (int)((float)this.barPixelWidth * GlobalDefine.ScreenScale.x);
		this.barPixelHeight = (int)((float)this.barPixelHeight * GlobalDefine.ScreenScale.y);
		this.m_state = GUI_Result_Classical.state.init;
		// Clears GameData.cpuLose, which coin_Num_Sum and coin_Num_Sum_Easy later read to double
		// the win bonus and, in the DIFF 0 layout, add 100 fans.
		GameData.cpuLose = false;
		if (GameData.DIFF == 0)
		{
			UnityEngine.Object.Destroy(this.allBackground_easy);
		}
		else
		{
			UnityEngine.Object.Destroy(this.allBackground);
		}
	}

	/// <summary>
	/// Slides in the top panel and the two buttons of the DIFF 0 layout; hide plays the matching
	/// move-out clips.
	/// </summary>
	private void appear()
	{
		this.above.animation.Play("result_above_part_move_in");
		this.pauses[0].animation.Play("result_retry_button_move_in");
		this.pauses[1].animation.Play("result_menu_button_move_in");
	}

	/// <summary>
	/// Slides in the Easy layout's top panel and buttons; hideEasy reverses them.
	/// </summary>
	private void appearEasy()
	{
		this.aboveEasy.animation.Play("result_above_part_move_in");
		this.pausesEasy[0].animation.Play("result_retry_button_move_in");
		this.pausesEasy[1].animation.Play("result_menu_button_move_in");
	}

	private void hideEasy()
	{
		this.pausesEasy[0].animation.Play("result_retry_button_move_out");
		this.pausesEasy[1].animation.Play("result_menu_button_move_out");
		this.aboveEasy.animation.Play("result_above_part_move_out");
	}

	private void hide()
	{
		this.pauses[0].animation.Play("result_retry_button_move_out");
		this.pauses[1].animation.Play("result_menu_button_move_out");
		this.above.animation.Play("result_above_part_move_out");
	}

	/// <summary>
	/// Entry point of the screen: unless isAddFree is set it asks currentActivity to run
	/// internalShowFeatureView, which retryClick and menuClick hide again, then it builds the
	/// layout for the current DIFF.
	/// </summary>
	public void result()
	{
		if (GameData.currentActivity != null && !GameData.isAddFree)
		{
			GameData.currentActivity.Call("internalShowFeatureView", new object[0]);
		}
		if (GameData.DIFF == 0)
		{
			this.normalResult();
		}
		else
		{
			this.easyResult();
		}
	}

	/// <summary>
	/// Builds the Easy layout: it shows the background, hides the reward objects that animate in
	/// later, switches gui_controler to result, draws both scores and the result banner, and half a
	/// second later starts coin_Num_Sum_Easy. It copies the first-play state into lockFlag before
	/// clearing it in GameData.
	/// </summary>
	private void easyResult()
	{
		// With voiceFlag 1 the fan time and the coin divisor both drop to a quarter, so coin steps
		// become four times larger: 300 base coins with BASE_ADD 7.5 count in steps of 40 instead
		// of 10.
		if (GameData.voiceFlag == 1)
		{
			this.barTime *= 0.25f;
			this.BASE_ADD *= 0.25f;
		}
		this.allBackground_easy.SetActiveRecursively(true);
		this.allScoreBackground.SetActiveRecursively(false);
		this.addMoneyEasy.SetActiveRecursively(false);
		this.winMoneyEasy.SetActiveRecursively(false);
		this.baseMoneyEasy.SetActiveRecursively(false);
		this.coinNumCloneEasy.active = false;
		this.bounsEasy.active = false;
		this.helpObj.gameObject.SetActiveRecursively(false);
		this.hidePauseObj.gameObject.SetActiveRecursively(false);
		this.gui_controler.state = GUI_Controler.GUI_State.result;
		this.appearEasy();
		// A score below 10 uses one slot; a larger one keeps its last two digits, so 123 shows as
		// 2 and 3.
		if (this.gui_score.homeSumScore < 10)
		{
			this.coinEasy[0].guiTexture.texture = this.textureScoreArray[this.gui_score.homeSumScore];
			this.coinEasy[1].SetActiveRecursively(false);
		}
		else
		{
			int num;
			if (this.gui_score.homeSumScore >= 100)
			{
				num = this.gui_score.homeSumScore % 100;
			}
			else
			{
				num = this.gui_score.homeSumScore;
			}
			int num2 = (int)((float)num / 10f);
			int num3 = num - num2 * 10;
			this.coinEasy[1].SetActiveRecursively(true);
			this.coinEasy[0].guiTexture.texture = this.textureScoreArray[num2];
			this.coinEasy[1].guiTexture.texture = this.textureScoreArray[num3];
		}
		if (this.gui_score.awaySumScore < 10)
		{
			this.coinEasy[2].guiTexture.texture = this.textureScoreArray[this.gui_score.awaySumScore];
			this.coinEasy[3].SetActiveRecursively(false);
		}
		else
		{
			int num4;
			if (this.gui_score.awaySumScore >= 100)
			{
				num4 = this.gui_score.awaySumScore % 100;
			}
			else
			{
				num4 = this.gui_score.awaySumScore;
			}
			int num5 = (int)((float)num4 / 10f);
			int num6 = num4 - num5 * 10;
			this.coinEasy[3].SetActiveRecursively(true);
			this.coinEasy[2].guiTexture.texture = this.textureScoreArray[num5];
			this.coinEasy[3].guiTexture.texture = this.textureScoreArray[num6];
		}
		// Banner texture: 0 when home leads, 1 when away leads, 2 for a tie.
		if (this.gui_score.awaySumScore < this.gui_score.homeSumScore)
		{
			this.ResultEasy.guiTexture.texture = this.textureResult[0];
		}
		else if (this.gui_score.awaySumScore > this.gui_score.homeSumScore)
		{
			this.ResultEasy.guiTexture.texture = this.textureResult[1];
		}
		else
		{
			this.ResultEasy.guiTexture.texture = this.textureResult[2];
		}
		this.bollonEasy.animation.Stop();
		this.bollonEasy.animation.Play("bolloon_buyiu_buyiu_buyiu");
		this.bollonEasy.animation.wrapMode = WrapMode.Loop;
		this.allCoinEasy.guiText.text = string.Empty + GameData.coin;
		if (GameData.firstTimePlay)
		{
			this.lockFlag = true;
		}
		GameData.setFirstTimePlay(false);
		base.Invoke("coin_Num_Sum_Easy", 0.5f);
	}

	/// <summary>
	/// Builds the DIFF 0 layout the same way as easyResult, then also records the match, draws the
	/// pre-match fan bar and schedules coin_Num_Sum.
	/// </summary>
	private void normalResult()
	{
		if (GameData.voiceFlag == 1)
		{
			this.barTime *= 0.25f;
			this.BASE_ADD *= 0.25f;
		}
		this.allBackground.SetActiveRecursively(true);
		this.allScoreBackground.SetActiveRecursively(false);
		this.addMoney.SetActiveRecursively(false);
		this.winMoney.SetActiveRecursively(false);
		this.baseMoney.SetActiveRecursively(false);
		this.coinNumClone.active = false;
		this.bouns.active = false;
		this.star.active = false;
		this.hidePauseObj.gameObject.SetActiveRecursively(false);
		this.helpObj.gameObject.SetActiveRecursively(false);
		this.gui_controler.state = GUI_Controler.GUI_State.result;
		this.appear();
		if (this.gui_score.homeSumScore < 10)
		{
			this.coin[0].guiTexture.texture = this.textureScoreArray[this.gui_score.homeSumScore];
			this.coin[1].SetActiveRecursively(false);
		}
		else
		{
			int num;
			if (this.gui_score.homeSumScore >= 100)
			{
				num = this.gui_score.homeSumScore % 100;
			}
			else
			{
				num = this.gui_score.homeSumScore;
			}
			int num2 = (int)((float)num / 10f);
			int num3 = num - num2 * 10;
			this.coin[1].SetActiveRecursively(true);
			this.coin[0].guiTexture.texture = this.textureScoreArray[num2];
			this.coin[1].guiTexture.texture = this.textureScoreArray[num3];
		}
		if (this.gui_score.awaySumScore < 10)
		{
			this.coin[2].guiTexture.texture = this.textureScoreArray[this.gui_score.awaySumScore];
			this.coin[3].SetActiveRecursively(false);
		}
		else
		{
			int num4;
			if (this.gui_score.awaySumScore >= 100)
			{
				num4 = this.gui_score.awaySumScore % 100;
			}
			else
			{
				num4 = this.gui_score.awaySumScore;
			}
			int num5 = (int)((float)num4 / 10f);
			int num6 = num4 - num5 * 10;
			this.coin[3].SetActiveRecursively(true);
			this.coin[2].guiTexture.texture = this.textureScoreArray[num5];
			this.coin[3].guiTexture.texture = this.textureScoreArray[num6];
		}
		if (this.gui_score.awaySumScore < this.gui_score.homeSumScore)
		{
			this.Result.guiTexture.texture = this.textureResult[0];
		}
		else if (this.gui_score.awaySumScore > this.gui_score.homeSumScore)
		{
			this.Result.guiTexture.texture = this.textureResult[1];
		}
		else
		{
			this.Result.guiTexture.texture = this.textureResult[2];
		}
		this.bollon.animation.Stop();
		this.bollon.animation.Play("bolloon_buyiu_buyiu_buyiu");
		this.bollon.animation.wrapMode = WrapMode.Loop;
		// recordMessage and fansDisplay run before coin_Num_Sum, so the history gets this match
		// while the fan bar still shows the old count.
		this.recordMessage();
		this.fansDisplay();
		base.Invoke("coin_Num_Sum", 0.5f);
	}

	/// <summary>
	/// Adds this match to the lifetime totals and saves them. It runs at the end of coin_Num_Sum,
	/// before Update clears doubleMoney, so a doubled reward is counted doubled; allWin counts
	/// strict wins only.
	/// </summary>
	private void allMessage()
	{
		if (GameData.doubleMoney == 1)
		{
			GameData.allCoin += 2 * this.coinSum;
		}
		else
		{
			GameData.allCoin += this.coinSum;
		}
		GameData.allHr += this.ct_score.youAllHr;
		if (this.gui_score.homeSumScore > this.gui_score.awaySumScore)
		{
			GameData.allWin++;
		}
		GameData.setAllMes();
	}

	/// <summary>
	/// Appends the match to GameData.recordRes with its home runs, a home:away score and a
	/// year/month/day date in which a single-digit month or day gets a leading zero, so 7 becomes
	/// 07. Once RECORD_NUM entries exist, each entry shifts one place down, dropping index 0, and
	/// the new one goes in the slot at NOW_RECORD_NUM - 1; setRec then saves the list.
	/// </summary>
	private void recordMessage()
	{
		if (GameData.NOW_RECORD_NUM < GameData.RECORD_NUM)
		{
			GameData.recordRes[GameData.NOW_RECORD_NUM].HRNum = this.ct_score.youAllHr;
			GameData.recordRes[GameData.NOW_RECORD_NUM].score = this.gui_score.homeSumScore + ":" + this.gui_score.awaySumScore;
			string text = System.DateTime.Now.Year + string.Empty;
			string text2;
			if (System.DateTime.Now.Month < 10)
			{
				text2 = "0" + System.DateTime.Now.Month;
			}
			else
			{
				text2 = System.DateTime.Now.Month + string.Empty;
			}
			string text3;
			if (System.DateTime.Now.Day < 10)
			{
				text3 = "0" + System.DateTime.Now.Day;
			}
			else
			{
				text3 = System.DateTime.Now.Day + string.Empty;
			}
			GameData.recordRes[GameData.NOW_RECORD_NUM].time = string.Concat(new string[]
			{
				text,
				"/",
				text2,
				"/",
				text3
			});
			GameData.NOW_RECORD_NUM++;
		}
		else
		{
			// Each entry takes the values of the one after it, which frees the last slot for this
			// match.
			for (int i = 0; i < GameData.RECORD_NUM - 1; i++)
			{
				GameData.recordRes[i].HRNum = GameData.recordRes[i + 1].HRNum;
				GameData.recordRes[i].score = GameData.recordRes[i + 1].score;
				GameData.recordRes[i].time = GameData.recordRes[i + 1].time;
			}
			GameData.recordRes[GameData.NOW_RECORD_NUM - 1].HRNum = this.ct_score.youAllHr;
			GameData.recordRes[GameData.NOW_RECORD_NUM - 1].score = this.gui_score.homeSumScore + ":" + this.gui_score.awaySumScore;
			string text4 = System.DateTime.Now.Year + string.Empty;
			string text5;
			if (System.DateTime.Now.Month < 10)
			{
				text5 = "0" + System.DateTime.Now.Month;
			}
			else
			{
				text5 = System.DateTime.Now.Month + string.Empty;
			}
			string text6;
			if (System.DateTime.Now.Day < 10)
			{
				text6 = "0" + System.DateTime.Now.Day;
			}
			else
			{
				text6 = System.DateTime.Now.Day + string.Empty;
			}
			GameData.recordRes[GameData.NOW_RECORD_NUM - 1].time = string.Concat(new string[]
			{
				text4,
				"/",
				text5,
				"/",
				text6
			});
		}
		GameData.setRec();
	}

	/// <summary>
	/// Computes the Easy-layout reward: a win bonus that cpuLose doubles, a tie bonus or nothing on
	/// a loss, plus the home score times getOneBallScore. The total goes into GameData.coin at
	/// once, doubled when doubleMoney is 1, and is saved; the animation that follows only shows it.
	/// </summary>
	private void coin_Num_Sum_Easy()
	{
		// DIFF 1 pays 1000 for a win and 400 for a tie, any other DIFF 3000 and 1200; cpuLose adds
		// the same win amount again, so a DIFF 1 win with cpuLose is 2000.
		if (GameData.DIFF == 1)
		{
			if (this.gui_score.homeSumScore > this.gui_score.awaySumScore)
			{
				this.coin_win_sum = 1000;
				this.winMoneyEasy.guiTexture.texture = this.textureResult[0];
				if (GameData.cpuLose)
				{
					this.coin_win_sum += 1000;
				}
			}
			else if (this.gui_score.homeSumScore == this.gui_score.awaySumScore)
			{
				this.coin_win_sum = 400;
				this.winMoneyEasy.guiTexture.texture = this.textureResult[2];
			}
			else
			{
				this.coin_win_sum = 0;
			}
			this.coin_base_sum = this.gui_score.homeSumScore * GameData.getOneBallScore();
		}
		else
		{
			if (this.gui_score.homeSumScore > this.gui_score.awaySumScore)
			{
				this.winMoneyEasy.guiTexture.texture = this.textureResult[0];
				this.coin_win_sum = 3000;
				if (GameData.cpuLose)
				{
					this.coin_win_sum += 3000;
				}
			}
			else if (this.gui_score.homeSumScore == this.gui_score.awaySumScore)
			{
				this.coin_win_sum = 1200;
				this.winMoneyEasy.guiTexture.texture = this.textureResult[2];
			}
			else
			{
				this.coin_win_sum = 0;
			}
			this.coin_base_sum = this.gui_score.homeSumScore * GameData.getOneBallScore();
		}
		this.coinSum = this.coin_base_sum + this.coin_win_sum;
		if (GameData.doubleMoney == 1)
		{
			GameData.coin += 2 * this.coinSum;
		}
		else
		{
			GameData.coin += this.coinSum;
		}
		GameData.setCoin();
		// Start of the tally: base coins are counted first if there are any; with none and a tie
		// it goes straight to the bonus; otherwise it shows 0 and stops in Pause, opening the rate
		// dialog on a first play.
		if (this.coin_base_sum > 0)
		{
			base.Invoke("startBaseMoney", 0.5f);
			this.baseMoneyEasy.SetActiveRecursively(true);
			this.bounsEasy.active = true;
			this.baseMoneyEasy.animation.Stop();
			this.baseMoneyEasy.animation.Play("baseMoneyAniEasy");
			this.bounsEasy.animation.Play("baseMoneyBounsEasy");
			this.baseMoneyEasy.animation.wrapMode = WrapMode.Once;
		}
		else if (this.gui_score.homeSumScore == this.gui_score.awaySumScore)
		{
			base.Invoke("baseToWinMoney", 0.5f);
			this.winMoneyAniStart();
		}
		else
		{
			this.coinNumCloneEasy.guiText.text = "0";
			this.m_state = GUI_Result_Classical.state.Pause;
			if (this.lockFlag)
			{
				this.lockFlag = false;
				this.rateAppear();
			}
		}
	}

	/// <summary>
	/// DIFF 0 reward: the same coin bonus as the Easy version plus fans and fan-rank rewards. Fans
	/// gained are 100 for a win, 10 per home point and 100 more with cpuLose, so a 5:3 win without
	/// cpuLose gives 150. Everything is credited and saved at once, and the tally then starts as in
	/// coin_Num_Sum_Easy.
	/// </summary>
	private void coin_Num_Sum()
	{
		if (GameData.DIFF == 1)
		{
			if (this.gui_score.homeSumScore > this.gui_score.awaySumScore)
			{
				this.coin_win_sum = 1000;
				this.winMoney.guiTexture.texture = this.textureResult[0];
				if (GameData.cpuLose)
				{
					this.coin_win_sum += 1000;
				}
			}
			else if (this.gui_score.homeSumScore == this.gui_score.awaySumScore)
			{
				this.coin_win_sum = 400;
				this.winMoney.guiTexture.texture = this.textureResult[2];
			}
			else
			{
				this.coin_win_sum = 0;
			}
			this.coin_base_sum = this.gui_score.homeSumScore * GameData.getOneBallScore();
		}
		else
		{
			if (this.gui_score.homeSumScore > this.gui_score.awaySumScore)
			{
				this.winMoney.guiTexture.texture = this.textureResult[0];
				this.coin_win_sum = 3000;
				if (GameData.cpuLose)
				{
					this.coin_win_sum += 3000;
				}
			}
			else if (this.gui_score.homeSumScore == this.gui_score.awaySumScore)
			{
				this.coin_win_sum = 1200;
				this.winMoney.guiTexture.texture = this.textureResult[2];
			}
			else
			{
				this.coin_win_sum = 0;
			}
			this.coin_base_sum = this.gui_score.homeSumScore * GameData.getOneBallScore();
		}
		this.newFansAdd = 0;
		if (this.gui_score.homeSumScore > this.gui_score.awaySumScore)
		{
			this.newFansAdd += 100;
		}
		this.newFansAdd += this.gui_score.homeSumScore * 10;
		if (GameData.cpuLose)
		{
			this.newFansAdd += 100;
		}
		// The old count and rank are captured before GameData changes, so the animation can replay
		// the gain from where it started.
		this.oldFansCount = (float)GameData.playFans;
		this.oldFansCountClone = this.oldFansCount;
		this.oldRank = GameData.nowFansRank;
		this.coin_fans_sum = 0;
		// Below the top rank's threshold, fans are added and each rank crossed adds coinReward and
		// raises nowFansRank, stopping at FANS_RANK_SUM, so crossing two thresholds adds 2 ×
		// coinReward. At or above that threshold fans still grow but no reward is paid.
		if (GameData.playFans < GameData.getFansCount(GameData.FANS_RANK_SUM))
		{
			GameData.playFans += this.newFansAdd;
			if (GameData.playFans >= GameData.getFansCount(GameData.nowFansRank + 1))
			{
				while (GameData.nowFansRank < GameData.FANS_RANK_SUM && GameData.playFans >= GameData.getFansCount(GameData.nowFansRank + 1))
				{
					this.coin_fans_sum += GameData.coinReward;
					this.getFansMoneyFlag = true;
					if (GameData.nowFansRank < GameData.FANS_RANK_SUM)
					{
						GameData.nowFansRank++;
					}
				}
			}
			else
			{
				this.getFansMoneyFlag = false;
				this.coin_fans_sum = 0;
			}
		}
		else
		{
			this.getFansMoneyFlag = false;
			GameData.playFans += this.newFansAdd;
			this.coin_fans_sum = 0;
		}
		// getFansFlag reflects whether playFans moved; with no new fans the tally skips the fan
		// stage.
		if ((float)GameData.playFans == this.oldFansCount)
		{
			this.getFansFlag = false;
		}
		else
		{
			this.getFansFlag = true;
		}
		GameData.setPlayFans();
		// coinSum includes the rank rewards and GameData.coin is credited now; the toFansMoney
		// stage only replays them on screen.
		this.coinSum = this.coin_base_sum + this.coin_win_sum + this.coin_fans_sum;
		if (GameData.doubleMoney == 1)
		{
			GameData.coin += 2 * this.coinSum;
		}
		else
		{
			GameData.coin += this.coinSum;
		}
		GameData.setCoin();
		if (this.coin_base_sum > 0)
		{
			base.Invoke("startBaseMoney", 0.5f);
			this.baseMoney.SetActiveRecursively(true);
			this.bouns.active = true;
			this.baseMoney.animation.Stop();
			this.baseMoney.animation.Play("baseMoneyAni");
			this.bouns.animation.Play("baseMoneyBouns");
			this.baseMoney.animation.wrapMode = WrapMode.Once;
		}
		else if (this.gui_score.homeSumScore == this.gui_score.awaySumScore)
		{
			base.Invoke("baseToWinMoney", 0.5f);
			this.winMoneyAniStart();
		}
		else
		{
			// With no base coins and no tie the coin display shows 0 and the tally stops in Pause
			// without any fan stage.
			this.coinNum.guiText.text = "0";
			this.m_state = GUI_Result_Classical.state.Pause;
		}
		this.allMessage();
	}

	/// <summary>
	/// Plays the pressed sound and clip unless that clip is already running, and returns whether it
	/// started; buttonBehaviour uses it for each button on this screen.
	/// </summary>
	public virtual bool pauseButtonPress(GameObject button)
	{
		if (!button.animation.IsPlaying("pause_button_pressed_2"))
		{
			this.ct_audio.playSound(STATE_AUDIO_NAME.GUI_BUTTON_PRESSED);
			button.animation.Play("pause_button_pressed_2");
			return true;
		}
		return false;
	}

	/// <summary>
	/// The release counterpart of pauseButtonPress, used when a touch slides off a pressed button.
	/// </summary>
	public virtual bool pauseButtonUnpress(GameObject button)
	{
		if (!button.animation.IsPlaying("pause_button_unpressed_2"))
		{
			this.ct_audio.playSound(STATE_AUDIO_NAME.GUI_BUTTON_UNPRESSED);
			button.animation.Play("pause_button_unpressed_2");
			return true;
		}
		return false;
	}

	/// <summary>
	/// Closes the rate dialog, returns to Pause and, when currentActivity exists, asks it to run
	/// internalDirectToMarket.
	/// </summary>
	public virtual bool goClick()
	{
		this.rateAllBackground.SetActiveRecursively(false);
		this.ct_audio.playSound(STATE_AUDIO_NAME.GUI_BUTTON_UNPRESSED);
		this.m_state = GUI_Result_Classical.state.Pause;
		if (GameData.currentActivity != null)
		{
			GameData.currentActivity.Call("internalDirectToMarket", new object[0]);
		}
		return true;
	}

	/// <summary>
	/// Closes the rate dialog and returns to Pause with no other effect.
	/// </summary>
	public virtual bool laterClick()
	{
		this.rateAllBackground.SetActiveRecursively(false);
		this.ct_audio.playSound(STATE_AUDIO_NAME.GUI_BUTTON_UNPRESSED);
		this.m_state = GUI_Result_Classical.state.Pause;
		return true;
	}

	/// <summary>
	/// Leaves the screen to play again: hides the feature view unless isAddFree is set, resumes
	/// ct_game, plays the exit clips, stops all sound and shows the loading screen. DIFF 0 loads
	/// level 1 at once; the other layout reloads the current level one second later through
	/// retryEasy.
	/// </summary>
	public virtual bool retryClick()
	{
		if (GameData.currentActivity != null && !GameData.isAddFree)
		{
			GameData.currentActivity.Call("internalHideFeatureView", new object[0]);
		}
		if (GameData.DIFF == 0)
		{
			this.ct_audio.playSound(STATE_AUDIO_NAME.GUI_BUTTON_UNPRESSED);
			this.pauses[0].animation.Play("pause_button_unpressed_2");
			this.ct_game.resume();
			this.hide();
			this.ct_audio.stopSound(STATE_AUDIO_NAME.ALL_SOUND);
			this.allBackground.SetActiveRecursively(false);
			this.allScoreBackground.SetActiveRecursively(false);
			this.loadingGround.SetActiveRecursively(true);
			Application.LoadLevel(1);
			return true;
		}
		this.ct_audio.playSound(STATE_AUDIO_NAME.GUI_BUTTON_UNPRESSED);
		this.pausesEasy[0].animation.Play("pause_button_unpressed_2");
		this.ct_game.resume();
		this.hideEasy();
		this.ct_audio.stopSound(STATE_AUDIO_NAME.ALL_SOUND);
		this.allBackground_easy.SetActiveRecursively(false);
		this.allScoreBackground.SetActiveRecursively(false);
		this.loadingGround.SetActiveRecursively(true);
		base.Invoke("retryEasy", 1f);
		return true;
	}

	private void retryEasy()
	{
		Application.LoadLevel(Application.loadedLevel);
	}

	/// <summary>
	/// Leaves for the menu the same way; the level loaded is 0, or 6 with yLoadingIndex reset to 0
	/// when currentActivity exists and its boolean device check returns true.
	/// </summary>
	public virtual bool menuClick()
	{
		if (GameData.currentActivity != null && !GameData.isAddFree)
		{
			GameData.currentActivity.Call("internalHideFeatureView", new object[0]);
		}
		if (GameData.DIFF == 0)
		{
			this.ct_audio.playSound(STATE_AUDIO_NAME.GUI_BUTTON_UNPRESSED);
			this.pauses[1].animation.Play("pause_button_unpressed_2");
			this.ct_game.resume();
			this.hide();
			this.ct_audio.stopSound(STATE_AUDIO_NAME.ALL_SOUND);
			this.allBackground.SetActiveRecursively(false);
			this.loadingGround.SetActiveRecursively(true);
			if (GameData.currentActivity != null)
			{
				if (GameData.currentActivity.Call<bool>("internalCheckIsGalaxyY", new object[0]))
				{
					Debug.Log("IS Y");
					GameData.yLoadingIndex = 0;
					Application.LoadLevel(6);
				}
				else
				{
					Application.LoadLevel(0);
				}
			}
			else
			{
				Application.LoadLevel(0);
			}
			return true;
		}
		this.ct_audio.playSound(STATE_AUDIO_NAME.GUI_BUTTON_UNPRESSED);
		this.pausesEasy[1].animation.Play("pause_button_unpressed_2");
		this.ct_game.resume();
		this.hideEasy();
		this.ct_audio.stopSound(STATE_AUDIO_NAME.ALL_SOUND);
		this.allBackground_easy.SetActiveRecursively(false);
		this.loadingGround.SetActiveRecursively(true);
		if (GameData.currentActivity != null)
		{
			if (GameData.currentActivity.Call<bool>("internalCheckIsGalaxyY", new object[0]))
			{
				Debug.Log("IS Y");
				GameData.yLoadingIndex = 0;
				Application.LoadLevel(6);
			}
			else
			{
				Application.LoadLevel(0);
			}
		}
		else
		{
			Application.LoadLevel(0);
		}
		return true;
	}

	/// <summary>
	/// Turns one touch into button events. Began or Moved inside the area presses once, Ended
	/// inside after a press clicks, and leaving the area while pressed releases without a click.
	/// pressedFlag is passed by ref so the state lives in the caller's field between frames; other
	/// phases inside the area change nothing.
	/// </summary>
	protected void buttonBehaviour(Touch touch, GameObject button, GameObject buttonArea, ref bool pressedFlag, GUI_Result_Classical.PressMethod press, GUI_Result_Classical.NormalMethod normal, GUI_Result_Classical.ClickMethod click)
	{
		if (this.inArea(touch, buttonArea))
		{
			switch (touch.phase)
			{
			case TouchPhase.Began:
				if (!pressedFlag)
				{
					pressedFlag = true;
					press(button);
				}
				break;
			case TouchPhase.Moved:
				if (!pressedFlag)
				{
					pressedFlag = true;
					press(button);
				}
				break;
			case TouchPhase.Ended:
				if (pressedFlag)
				{
					pressedFlag = false;
					click();
				}
				break;
			}
		}
		else if (pressedFlag)
		{
			pressedFlag = false;
			normal(button);
		}
	}

	/// <summary>
	/// True only when the touch is strictly inside the GUITexture's screen rectangle, so points on
	/// the edge count as outside.
	/// </summary>
	protected bool inArea(Touch touch, GameObject mArea)
	{
		return touch.position.x > mArea.guiTexture.GetScreenRect().xMin && touch.position.x < mArea.guiTexture.GetScreenRect().xMax && touch.position.y > mArea.guiTexture.GetScreenRect().yMin && touch.position.y < mArea.guiTexture.GetScreenRect().yMax;
	}

	/// <summary>
	/// Callback shapes for buttonBehaviour, matching pauseButtonPress, pauseButtonUnpress and the
	/// click handlers.
	/// </summary>
	protected delegate bool PressMethod(GameObject button);

	protected delegate bool NormalMethod(GameObject button);

	protected delegate bool ClickMethod();

	/// <summary>
	/// Stages of the tally; Update has cases for only some of them and leaves the others idle.
	/// </summary>
	public enum state
	{
		init,
		Coin_win_add,
		Coin_fans_display,
		Coin_base_add,
		Coin_double_add,
		Coin_fans_add,
		Coin_fansMoney_add,
		Pause,
		Coin_pause,
		fanLevel,
		rate
	}
}
