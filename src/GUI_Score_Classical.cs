/*
 * Drives a baseball scoreboard overlay built from Unity GUITexture objects: per-inning and total
 * run digits, strike and out lamps, hit banners, an inning marker and two modal panels. init
 * resets the board, then scoreDisplay and appearScore record each run, strikeDisplay and
 * outDisplay light the count, and showEveryInner or showCpuLose open a panel. Numbers are drawn as
 * two digit sprites picked from texture arrays, with the tens sprite shown only once a value
 * reaches 10. While a panel is open, Update feeds the first touch each frame to buttonBehaviour,
 * whose click callbacks close the panel and hand control to CT_Game_Classical or
 * CT_Score_Classical.
 */
using UnityEngine;

public class GUI_Score_Classical : MonoBehaviour
{
	/// <summary>
	/// Digit textures cover 0 to 9, so every value indexed into scoreTexture or everyInnerScore
	/// must stay in that range; the two-digit splitting below keeps it there.
	/// </summary>
	private const int SCORE_COUNT = 10;
	/// <summary>
	/// Slots come in tens/units pairs, with even indices as tens digits: away inning pairs start at
	/// 0, home inning pairs at 8, the away total uses 6–7 and the home total 14–15.
	/// </summary>
	private const int SCORE_DISPLAY_COUNT = 16;
	/// <summary>
	/// Slots 0–1 are the strike lamps and 2–3 the out lamps.
	/// </summary>
	private const int STRIKE_DISPLAY_COUNT = 4;

	public Texture TT_homerun;
	public Texture TT_foul;
	public Texture TT_strike;
	public Texture TT_hit;
	public Texture TT_changePlayer;
	public Texture TT_change;
	
	public Texture[] scoreTexture = new Texture[SCORE_COUNT];
	public GameObject[] score_display = new GameObject[SCORE_DISPLAY_COUNT];
	public GameObject[] strike_display = new GameObject[STRIKE_DISPLAY_COUNT];
	/// <summary>
	/// Marker positions, one per inning index 0–2; showInner indexes straight into this array.
	/// </summary>
	public Vector3[] innerPosition = new Vector3[3];

	public GameObject backGround;
	
	/// <summary>
	/// Running totals that scoreDisplay raises by one per call; only init resets them.
	/// </summary>
	public int homeSumScore;
	public int awaySumScore;

	/// <summary>
	/// Inning index of each side's most recent run; when scoreDisplay gets a different index, a new
	/// per-inning counter starts.
	/// </summary>
	private int innerHomeCount;
	private int innerAwayCount;
	/// <summary>
	/// Runs scored by each side in the current inning, used directly as the digit value to draw.
	/// </summary>
	private int textureHomeIndex;
	private int textureAwayIndex;
	
	public GameObject obj_change;
	public GameObject changePlayerObj;

	public GameObject nowInner;
	
	public GameObject everyInnerBackground;
	public GameObject everyInnerUp;
	public GameObject everyInnerRight;
	/// <summary>
	/// True while the between-innings panel is up; Update polls BT_Go only while it is set.
	/// </summary>
	public bool everyInner;
	public GameObject[] score = new GameObject[4];
	public GameObject[] hr = new GameObject[4];
	public GameObject[] inner_obj = new GameObject[2];
	public Texture[] everyInnerScore = new Texture[SCORE_COUNT];
	public GameObject BT_Go;
	
	/// <summary>
	/// Pressed state of BT_Go, passed by reference to buttonBehaviour so it persists between
	/// frames.
	/// </summary>
	public bool flag_pause;

	public CT_Audio ct_audio;
	public CT_Game_Classical ct_game;
	public GUI_Controler gui_controler;
	public CT_Fielder_Classical ct_fielder;

	public GameObject gray;
	public GameObject maohao;
	
	/// <summary>
	/// Counts that appearScore raises per run; the old copies feed showScoreAni, and scoreDisplay
	/// also writes oldHomeScore when a new inning starts.
	/// </summary>
	private int newHomeScore;
	private int newAwaySocre;
	private int oldAwayScore;
	private int oldHomeScore;
	/// <summary>
	/// Digit slots of the two-sided readout: 0 and 1 are home tens and units, 2 and 3 away tens and
	/// units.
	/// </summary>
	public GameObject[] scoreShowOldScore = new GameObject[4];
	public GameObject[] scoreShowNewScore = new GameObject[4];
	
	
	
	/// <summary>
	/// Base-count textures; showScore reads entry baseCount - 1.
	/// </summary>
	public Texture[] baseTt = new Texture[3];
	
	public GameObject baseSign;
	public GameObject baseNum;
	
	public CT_Score_Classical ct_score;
	
	public GameObject cpuLoseAllBackGround;
	public GUIText cpuSign;

	public GameObject comfirm;
	/// <summary>
	/// Pressed state of the comfirm button, kept across frames like flag_pause.
	/// </summary>
	public bool comfirmFlag;
	
	private  string cpuLoseSign = "What a tremendous play!\nThe rivals gave up, you won\nand got extra fans!";
	
	/// <summary>
	/// Set by showCpuLose and cleared by clickComfirm; gates polling of the comfirm button in
	/// Update.
	/// </summary>
	private bool isComfirm;
	
	/// <summary>
	/// Callbacks for buttonBehaviour: press and normal receive the button and report whether they
	/// started an animation, click runs the action; buttonBehaviour never reads these results.
	/// </summary>
	protected delegate bool PressMethod(GameObject button);
	
	protected delegate bool NormalMethod(GameObject button);
	
	protected delegate bool ClickMethod();

	/// <summary>
	/// Puts the board into its starting state: banner cleared, each score slot showing a single 0,
	/// all lamps off and every counter back to zero.
	/// </summary>
	public void init ()
	{
		// These values overwrite whatever was set on the component, so showInner always uses these
		// three positions.
		innerPosition [0] = new Vector3 (0.172f, 0.861f, 6f);
		innerPosition [1] = new Vector3 (0.239f, 0.861f, 6f);
		innerPosition [2] = new Vector3 (0.300f, 0.861f, 6f);
		
		guiTexture.texture = null;
		
		backGround.SetActiveRecursively(true);
		
		// Each units slot (odd index) gets the 0 texture and stays visible; each tens slot (even
		// index) is hidden until its value reaches 10.
		for (int i = 0; i < SCORE_DISPLAY_COUNT; i++) {
			score_display [i].guiTexture.texture = scoreTexture [0];
			if (i % 2 == 0) {
				score_display [i].SetActiveRecursively (false);
			}
		}
		
		for (int i = 0; i < STRIKE_DISPLAY_COUNT; i++) {
			strike_display [i].gameObject.SetActiveRecursively (false);
		}
		
		// The marker returns to the first inning unless both isFirstTime and courseStart are true,
		// in which case its position is left as it was.
		if (!GameData.isFirstTime || !GameData.courseStart) {
			nowInner.transform.position = innerPosition [0];
		}

		homeSumScore = 0;
		awaySumScore = 0;

		innerHomeCount = 0;
		innerAwayCount = 0;
		textureHomeIndex = 0;
		textureAwayIndex = 0;
		
		this.oldHomeScore = this.oldAwayScore = this.newHomeScore = this.newAwaySocre = 0;
	}
	
	/// <summary>
	/// Opens the panel shown when the computer side gives up; setting isComfirm makes Update start
	/// polling the comfirm button, and the GUI state switches just as for the between-innings
	/// panel.
	/// </summary>
	public void showCpuLose ()
	{
		cpuSign.guiText.text = cpuLoseSign;
		this.cpuLoseAllBackGround.SetActiveRecursively (true);
		
		this.gui_controler.state = GUI_Controler.GUI_State.everyInner;
		
		
		this.isComfirm = true;
	}

	/// <summary>
	/// Plays the banner for a pitch or hit result; HR and crash share the home-run banner. A hit
	/// shows the base readout only when baseCount is positive, reading baseTt[baseCount - 1], so
	/// baseCount must be 1 to 3. Any other result returns without changing anything.
	/// </summary>
	public void showScore (BallHitResult score, int baseCount)
	{
		switch (score)
		{
		case BallHitResult.HR:
			
			guiTexture.texture = TT_homerun;
			animation.Play ("show_homerun");

			break;

		case BallHitResult.crash:
			
			guiTexture.texture = TT_homerun;
			animation.Play ("show_homerun");

			break;

		case BallHitResult.hit:
			if (baseCount > 0)
			{
				baseNum.gameObject.active = true;
				baseSign.gameObject.active = true;
				baseNum.guiTexture.texture = baseTt [baseCount - 1];
				baseNum.animation.Play ("oneBase");
				baseSign.animation.Play ("onBase");
			}
			break;

		case BallHitResult.foul:
			
			guiTexture.texture = TT_foul;
			animation.Play ("show_foul");

			break;

		case BallHitResult.strike:
			
			guiTexture.texture = TT_strike;
			animation.Play ("show_strike");

			break;

		default:
			return;
		}
	}
	
	public void showChange ()
	{
		obj_change.active = true;
		obj_change.animation.Play ("exchange");
	}
	
	public void hideChange ()
	{
		obj_change.active = false;
	}
	
	public void showInner (int inner)
	{
		nowInner.transform.position = innerPosition [inner];
	}
	
	/// <summary>
	/// Records one run: index 0 is home, anything else away. innerCount is the inning index and
	/// must stay below 3 so that pair innerCount*2 (plus 8 for home) stays clear of the total
	/// slots. Each call adds exactly one run to both the inning counter and the side's total.
	/// </summary>
	public void scoreDisplay (int index, int innerCount)
	{
		if (index == 0) {
			// Same inning as the last home run: bump the counter and redraw that inning's pair.
			if (this.innerHomeCount == innerCount) {
				this.textureHomeIndex++;
				
				if (textureHomeIndex < 10) {
					score_display [this.innerHomeCount * 2 + 8 + 1].guiTexture.texture = scoreTexture [textureHomeIndex];
				} else if (textureHomeIndex >= 10 && textureHomeIndex < 100) {
					// Example: 23 runs gives x = 2 and y = 3, so the tens slot is switched on
					// showing 2 and the units slot shows 3.
					int x = textureHomeIndex / ((int) 10f);
					int y = textureHomeIndex - x * ((int) 10f);
					score_display [this.innerHomeCount * 2 + 8].SetActiveRecursively (true);
					score_display [this.innerHomeCount * 2 + 8 + 1].guiTexture.texture = scoreTexture [y];
					score_display [this.innerHomeCount * 2 + 8].guiTexture.texture = scoreTexture [x];
				} else {
					// From 100 on only the last two digits are drawn: 137 becomes 37, showing 3
					// and 7.
					int ttmp = textureHomeIndex % 100;
					int x = ttmp / ((int) 10f);
					int y = ttmp - x * ((int) 10f);
					score_display [this.innerHomeCount * 2 + 8].SetActiveRecursively (true);
					score_display [this.innerHomeCount * 2 + 8 + 1].guiTexture.texture = scoreTexture [y];
					score_display [this.innerHomeCount * 2 + 8].guiTexture.texture = scoreTexture [x];
				}
				
			} else {
				// First home run in a new inning: the finished inning's count is saved to
				// oldHomeScore before the counter restarts at 1. The new inning's tens slot stays
				// as init left it, hidden.
				this.innerHomeCount = innerCount;
				this.oldHomeScore = this.textureHomeIndex;
				
				this.textureHomeIndex = 0;
				this.textureHomeIndex++;
				score_display [this.innerHomeCount * 2 + 8 + 1].guiTexture.texture = scoreTexture [textureHomeIndex];
			}
			
			//total home team score add
			this.homeSumScore++;
			// The total uses fixed slots 14–15 with the same digit split, so 137 total runs also
			// shows 3 and 7.
			if (homeSumScore < 10) {
				score_display [15].guiTexture.texture = scoreTexture [homeSumScore];
			} else if (homeSumScore >= 10 && homeSumScore < 100) {
				int x = this.homeSumScore / ((int) 10f);
				int y = this.homeSumScore - x * ((int) 10f);
				score_display [14].SetActiveRecursively (true);
				score_display [15].guiTexture.texture = scoreTexture [y];
				score_display [14].guiTexture.texture = scoreTexture [x];
			} else {
				int ttmp = this.homeSumScore % 100;
				int x = ttmp / ((int) 10f);
				int y = ttmp - x * ((int) 10f);
				score_display [14].SetActiveRecursively (true);
				score_display [15].guiTexture.texture = scoreTexture [y];
				score_display [14].guiTexture.texture = scoreTexture [x];
			}
		} else {
			// The away side mirrors the home logic with pairs starting at slot 0 and total slots
			// 6–7; unlike the home branch it does not save the finished inning's count.
			if (this.innerAwayCount == innerCount) {
				this.textureAwayIndex++;
				if (textureAwayIndex < 10) {
					score_display [this.innerAwayCount * 2 + 1].guiTexture.texture = scoreTexture [textureAwayIndex];
				} else if (textureAwayIndex >= 10 && textureAwayIndex < 100) {
					int x = textureAwayIndex / ((int) 10f);
					int y = textureAwayIndex - x * ((int) 10f);
					score_display [this.innerAwayCount * 2].SetActiveRecursively (true);
					score_display [this.innerAwayCount * 2 + 1].guiTexture.texture = scoreTexture [y];
					score_display [this.innerAwayCount * 2].guiTexture.texture = scoreTexture [x];
				} else {
					int ttmp = textureAwayIndex % 100;
					int x = ttmp / ((int) 10f);
					int y = ttmp - x * ((int) 10f);
					score_display [this.innerAwayCount * 2].SetActiveRecursively (true);
					score_display [this.innerAwayCount * 2 + 1].guiTexture.texture = scoreTexture [y];
					score_display [this.innerAwayCount * 2].guiTexture.texture = scoreTexture [x];
				}
			} else {
				this.innerAwayCount = innerCount;
				this.textureAwayIndex = 0;
				this.textureAwayIndex++;
				score_display [this.innerAwayCount * 2 + 1].guiTexture.texture = scoreTexture [textureAwayIndex];
			}

			//total away team score add
			this.awaySumScore++;
			if (awaySumScore < 10) {
				score_display [7].guiTexture.texture = scoreTexture [awaySumScore];
			} else if (awaySumScore >= 10 && awaySumScore < 100) {
				int x = this.awaySumScore / ((int) 10f);
				int y = this.awaySumScore - x * ((int) 10f);
				score_display [6].SetActiveRecursively (true);
				score_display [7].guiTexture.texture = scoreTexture [y];
				score_display [6].guiTexture.texture = scoreTexture [x];
			} else {
				int ttmp = this.awaySumScore % 100;
				int x = ttmp / ((int) 10f);
				int y = ttmp - x * ((int) 10f);
				score_display [6].SetActiveRecursively (true);
				score_display [7].guiTexture.texture = scoreTexture [y];
				score_display [6].guiTexture.texture = scoreTexture [x];
			}
		}
	}
	
	/// <summary>
	/// Redraws the saved old scores into scoreShowOldScore and shows maohao between them. Negative
	/// values are clamped to 0 so they can still index everyInnerScore. Tens slots are only
	/// switched on here, never off, so one left on earlier stays visible until hideScore runs.
	/// </summary>
	public void showScoreAni ()
	{
		if (this.oldHomeScore < 0)
		{
			this.oldHomeScore = 0;
		}
		if (this.oldAwayScore < 0)
		{
			this.oldAwayScore = 0;
		}

		//the before home inning score
		if (this.oldHomeScore < 10)
		{
			scoreShowOldScore [1].active = true;
			scoreShowOldScore [1].guiTexture.texture = everyInnerScore [this.oldHomeScore];
		}
		else if (this.oldHomeScore >= 10 && this.oldHomeScore < 100)
		{
			int x = (int) this.oldHomeScore / ((int) 10f);
			int y = this.oldHomeScore - x * ((int) 10f);
			scoreShowOldScore [0].active = true;
			scoreShowOldScore [1].active = true;
			scoreShowOldScore [1].guiTexture.texture = everyInnerScore [y];
			scoreShowOldScore [0].guiTexture.texture = everyInnerScore [x];
		}
		else
		{
			// Same two-digit split as scoreDisplay; values of 100 and above show only their last
			// two digits.
			int ttmp = this.oldHomeScore % 100;
			int x = ((int) (ttmp / 10f));
			int y = ttmp - x * ((int) 10f);

			scoreShowOldScore [0].active = true;
			scoreShowOldScore [1].active = true;
			scoreShowOldScore [1].guiTexture.texture = everyInnerScore [y];
			scoreShowOldScore [0].guiTexture.texture = everyInnerScore [x];
		}
		

		
		
		if (this.oldAwayScore < 10)
		{
			scoreShowOldScore [3].active = true;
			scoreShowOldScore [3].guiTexture.texture = everyInnerScore [this.oldAwayScore];
		}
		else if (this.oldAwayScore >= 10 && this.oldAwayScore < 100)
		{
			int x = this.oldAwayScore / ((int) 10f);
			int y = this.oldAwayScore - x * ((int) 10f);
			scoreShowOldScore [2].active = true;
			scoreShowOldScore [3].active = true;
			scoreShowOldScore [3].guiTexture.texture = everyInnerScore [y];
			scoreShowOldScore [2].guiTexture.texture = everyInnerScore [x];
		}
		else
		{
			int ttmp = this.oldAwayScore % 100;
			int x = ttmp / ((int) 10f);
			int y = ttmp - x * ((int) 10f);
			scoreShowOldScore [2].active = true;
			scoreShowOldScore [3].active = true;
			scoreShowOldScore [3].guiTexture.texture = everyInnerScore [y];
			scoreShowOldScore [2].guiTexture.texture = everyInnerScore [x];
		}
		
		
		maohao.active = true;
	}
	
	/// <summary>
	/// Switches off all four digit slots and maohao; within this class this is the only place they
	/// are hidden.
	/// </summary>
	public void hideScore ()
	{
		for (int i = 0; i < 4; i++)
		{
			this.scoreShowOldScore [i].active = false;
		}

		maohao.active = false;
	}
	
	
	/// <summary>
	/// Adds one run for index 0 (home) or any other index (away) to both the local counter and
	/// ct_score, then copies both counts into the old fields so a later showScoreAni shows the same
	/// figures. Every visible digit and maohao replays scoreAppear once.
	/// </summary>
	public void appearScore (int index)
	{
		if (index == 0)
		{
			this.newHomeScore++;
			ct_score.youScore++;
		}
		else
		{
			ct_score.rivalScore++;
			this.newAwaySocre++;
		}
		
		this.oldHomeScore = this.newHomeScore;
		this.oldAwayScore = this.newAwaySocre;
		
		if (this.newHomeScore < 10) {
			
			this.scoreShowOldScore [1].active = true;
			this.scoreShowOldScore [1].guiTexture.texture = this.everyInnerScore [this.newHomeScore];
			// Stopping first makes scoreAppear restart from its beginning if it is still running
			// from an earlier run.
			this.scoreShowOldScore [1].animation.Stop ();
			this.scoreShowOldScore [1].animation.Play ("scoreAppear");
			this.scoreShowOldScore [1].animation.wrapMode = WrapMode.Once;
		} else if (this.newHomeScore >= 10 && this.newHomeScore < 100) {
			int x = (int)this.newHomeScore / ((int)10f);
			int y = this.newHomeScore - x * ((int)10f);
			this.scoreShowOldScore [0].active = true;
			this.scoreShowOldScore [1].active = true;
			this.scoreShowOldScore [1].guiTexture.texture = this.everyInnerScore [y];
			this.scoreShowOldScore [0].guiTexture.texture = this.everyInnerScore [x];
			this.scoreShowOldScore [0].animation.Stop ();
			this.scoreShowOldScore [0].animation.Play ("scoreAppear");
			this.scoreShowOldScore [0].animation.wrapMode = WrapMode.Once;
			
			this.scoreShowOldScore [1].animation.Stop ();
			this.scoreShowOldScore [1].animation.Play ("scoreAppear");
			this.scoreShowOldScore [1].animation.wrapMode = WrapMode.Once;

		} else {
			
			
			int ttmp = this.newHomeScore % 100;
			int x = ((int) (ttmp / 10f));
			int y = ttmp - x * ((int) 10f);
			this.scoreShowOldScore [0].active = true;
			this.scoreShowOldScore [1].active = true;
			this.scoreShowOldScore [1].guiTexture.texture = this.everyInnerScore [y];
			this.scoreShowOldScore [0].guiTexture.texture = this.everyInnerScore [x];
			this.scoreShowOldScore [0].animation.Stop ();
			this.scoreShowOldScore [0].animation.Play ("scoreAppear");
			this.scoreShowOldScore [0].animation.wrapMode = WrapMode.Once;
			
			
			this.scoreShowOldScore [1].animation.Stop ();
			this.scoreShowOldScore [1].animation.Play ("scoreAppear");
			this.scoreShowOldScore [1].animation.wrapMode = WrapMode.Once;

		}
		
		// Away digits follow the same split into slots 2 and 3; for example 14 shows 1 in slot 2
		// and 4 in slot 3.
		if (this.newAwaySocre < 10) {
			
			this.scoreShowOldScore [3].active = true;
			this.scoreShowOldScore [3].guiTexture.texture = this.everyInnerScore [this.newAwaySocre];
			this.scoreShowOldScore [3].animation.Stop ();
			this.scoreShowOldScore [3].animation.Play ("scoreAppear");
			this.scoreShowOldScore [3].animation.wrapMode = WrapMode.Once;
		} else if (this.newAwaySocre >= 10 && this.newAwaySocre < 100) {
			
			int x = (int)this.newAwaySocre / ((int)10f);
			int y = this.newAwaySocre - x * ((int)10f);
			this.scoreShowOldScore [2].active = true;
			this.scoreShowOldScore [3].active = true;
			this.scoreShowOldScore [3].guiTexture.texture = this.everyInnerScore [y];
			this.scoreShowOldScore [2].guiTexture.texture = this.everyInnerScore [x];
			this.scoreShowOldScore [2].animation.Stop ();
			this.scoreShowOldScore [2].animation.Play ("scoreAppear");
			this.scoreShowOldScore [2].animation.wrapMode = WrapMode.Once;
			
			this.scoreShowOldScore [3].animation.Stop ();
			this.scoreShowOldScore [3].animation.Play ("scoreAppear");
			this.scoreShowOldScore [3].animation.wrapMode = WrapMode.Once;

		} else {
			
			
			int ttmp = this.newAwaySocre % 100;
			int x = ttmp / ((int) 10f);
			int y = ttmp - x * ((int) 10f);
			
			this.scoreShowOldScore [2].active = true;
			this.scoreShowOldScore [3].active = true;
			this.scoreShowOldScore [3].guiTexture.texture = this.everyInnerScore [y];
			this.scoreShowOldScore [2].guiTexture.texture = this.everyInnerScore [x];
			this.scoreShowOldScore [2].animation.Stop ();
			this.scoreShowOldScore [2].animation.Play ("scoreAppear");
			this.scoreShowOldScore [2].animation.wrapMode = WrapMode.Once;
			
			
			this.scoreShowOldScore [3].animation.Stop ();
			this.scoreShowOldScore [3].animation.Play ("scoreAppear");
			this.scoreShowOldScore [3].animation.wrapMode = WrapMode.Once;
		}
		
		this.maohao.animation.Stop ();
		this.maohao.animation.Play ("scoreAppear");
		this.maohao.animation.wrapMode = WrapMode.Once;
		
	}
	
	
	
	/// <summary>
	/// Lights strike lamp count - 1; count must be 1 or 2 to match the two strike lamps, and 0
	/// would index -1 and throw.
	/// </summary>
	public void strikeDisplay (int count)
	{
		strike_display [count - 1].SetActiveRecursively (true);
	}
	
	/// <summary>
	/// Turns off both strike lamps and leaves the out lamps as they are.
	/// </summary>
	public void clearStrike ()
	{
		strike_display [0].SetActiveRecursively (false);
		strike_display [1].SetActiveRecursively (false);
	}
	
	/// <summary>
	/// Lights out lamp count + 1, so 1 maps to slot 2 and 2 to slot 3; counts above 2 change
	/// nothing.
	/// </summary>
	public void outDisplay (int count)
	{
		if (count <= 2) {
			strike_display [count - 1 + 2].SetActiveRecursively (true);
		}
	}
	
	/// <summary>
	/// Turns off both out lamps only.
	/// </summary>
	public void clearOut ()
	{
		strike_display [2].SetActiveRecursively (false);
		strike_display [3].SetActiveRecursively (false);
	}
	
	
	
	/// <summary>
	/// Switches the change-player object on and plays its animation.
	/// </summary>
	public void changePlayer ()
	{
		changePlayerObj.active = true;
		changePlayerObj.animation.Play ("changePlayer");
	}
	
	/// <summary>
	/// Opens the between-innings panel: sets the GUI state, shows gray and the panel, fills the
	/// two-digit score and home-run readouts, picks one of the two inner_obj markers and starts the
	/// slide-in that also enables BT_Go polling. When currentActivity exists and isAddFree is
	/// false, internalShowFeatureView is called on it; clickGo makes the matching hide call.
	/// </summary>
	public void showEveryInner (int youScore, int youHR, int rivalScore, int rivalHR, int inner)
	{
		gui_controler.state = GUI_Controler.GUI_State.everyInner;
		
		if( GameData.currentActivity != null && ! GameData.isAddFree ) {
			GameData.currentActivity.Call("internalShowFeatureView" );
		}
		
		this.gray.SetActiveRecursively (true);
		everyInnerBackground.SetActiveRecursively (true);
		// BT_Go is scaled to zero here, so it is invisible when the panel opens.
		BT_Go.transform.localScale = Vector3.zero;
		// Below 10 the tens slot is hidden; otherwise both digits come from the value mod 100, so
		// 12 shows 1 and 2, and 112 shows 1 and 2 as well.
		if (youScore < 10) {
			this.score [0].SetActiveRecursively (false);
			this.score [1].SetActiveRecursively (true);
			score [1].guiTexture.texture = everyInnerScore [youScore];
		} else {
			int tmp = youScore % 100;
			int x = tmp / (int)10f;
			int y = tmp % (int)10f;
			this.score [0].SetActiveRecursively (true);
			score [0].guiTexture.texture = everyInnerScore [x];
			this.score [1].SetActiveRecursively (true);
			score [1].guiTexture.texture = everyInnerScore [y];
		}
		
		if (rivalScore < 10) {
			this.score [2].SetActiveRecursively (false);
			this.score [3].SetActiveRecursively (true);
			score [3].guiTexture.texture = everyInnerScore [rivalScore];
		} else {
			int tmp = rivalScore % 100;
			int x = tmp / (int)10f;
			int y = tmp % (int)10f;
			this.score [2].SetActiveRecursively (true);
			score [2].guiTexture.texture = everyInnerScore [x];
			score [3].SetActiveRecursively (true);
			score [3].guiTexture.texture = everyInnerScore [y];
		}
		
		if (youHR < 10) {
			this.hr [0].SetActiveRecursively (false);
			this.hr [1].SetActiveRecursively (true);
			hr [1].guiTexture.texture = everyInnerScore [youHR];
		} else {
			int tmp = youHR % 100;
			int x = tmp / (int)10f;
			int y = tmp % (int)10f;
			this.hr [0].SetActiveRecursively (true);
			hr [0].guiTexture.texture = everyInnerScore [x];
			this.hr [1].SetActiveRecursively (true);
			hr [1].guiTexture.texture = everyInnerScore [y];
		}
		
		if (rivalHR < 10) {
			this.hr [2].SetActiveRecursively (false);
			this.hr [3].SetActiveRecursively (true);
			hr [3].guiTexture.texture = everyInnerScore [rivalHR];
		} else {
			int tmp = rivalHR % 100;
			int x = tmp / (int)10f;
			int y = tmp % (int)10f;
			this.hr [2].SetActiveRecursively (true);
			hr [2].guiTexture.texture = everyInnerScore [x];
			this.hr [3].SetActiveRecursively (true);
			hr [3].guiTexture.texture = everyInnerScore [y];
		}
		
		// Inning 1 shows inner_obj[0]; any other value shows inner_obj[1].
		if (inner == 1) {
			inner_obj [0].active = true;
			inner_obj [1].active = false;
		} else {
			inner_obj [0].active = false;
			inner_obj [1].active = true;
		}

		everyInnerAni ();
	}
	
	/// <summary>
	/// Slides the panel parts in and sets everyInner, which makes Update start handling touches on
	/// BT_Go.
	/// </summary>
	private void everyInnerAni ()
	{
		this.everyInnerUp.animation.Play ("result_above_part_move_in");
		this.everyInnerUp.animation.wrapMode = WrapMode.Once;
		this.everyInnerRight.animation.Play ("everyInner_button_move_in");
		this.everyInnerRight.animation.wrapMode = WrapMode.Once;
		this.everyInner = true;
	}
	
	/// <summary>
	/// Plays the slide-out animations only; clearing everyInner and hiding gray happen in clickGo
	/// around this call.
	/// </summary>
	public void hideEveryInner ()
	{
		this.everyInnerUp.animation.Stop ();
		this.everyInnerUp.animation.Play ("result_above_part_move_out");
		this.everyInnerUp.animation.wrapMode = WrapMode.Once;
		this.everyInnerRight.animation.Stop ();
		this.everyInnerRight.animation.Play ("everyInner_button_move_out");
		this.everyInnerRight.animation.wrapMode = WrapMode.Once;
	}
	
	/// <summary>
	/// Only the first touch is checked. If both flags are set, both buttons are polled in the same
	/// frame, each with its own pressed flag.
	/// </summary>
	void Update ()
	{
		if (everyInner && Input.touchCount > 0)
		{
			Touch touch = Input.touches [0];
			buttonBehaviour (touch, this.BT_Go, ref this.flag_pause, new PressMethod (pressPause), new NormalMethod (unpressPause), new ClickMethod (clickGo));
		}
		
		if (this.isComfirm && Input.touchCount > 0)
		{
			Touch touch = Input.touches [0];
			buttonBehaviour (touch, this.comfirm, ref this.comfirmFlag, new PressMethod (pressPause1), new NormalMethod (unpressPause1), new ClickMethod (clickComfirm));
		}
	}
	
	/// <summary>
	/// Plays the press sound and animation unless that animation is already running, so repeated
	/// calls do not restart it; returns whether it started.
	/// </summary>
	public virtual bool pressPause (GameObject button)
	{
		if (!button.animation.IsPlaying ("pause_button_pressed"))
		{
			ct_audio.playSound (STATE_AUDIO_NAME.GUI_BUTTON_PRESSED);
			button.animation.Play ("pause_button_pressed");
			return true;
		}
		return false;
	}

	/// <summary>
	/// Release counterpart of pressPause, with the same guard against restarting the animation.
	/// </summary>
	public virtual bool unpressPause (GameObject button)
	{
		if (!button.animation.IsPlaying ("pause_button_unpressed"))
		{
			ct_audio.playSound (STATE_AUDIO_NAME.GUI_BUTTON_UNPRESSED);
			button.animation.Play ("pause_button_unpressed");
			return true;
		}
		return false;
	}

	/// <summary>
	/// Same as pressPause but with the comfirm button's animation names.
	/// </summary>
	public virtual bool pressPause1 (GameObject button)
	{
		if (!button.animation.IsPlaying ("retryButtonPress"))
		{
			ct_audio.playSound (STATE_AUDIO_NAME.GUI_BUTTON_PRESSED);
			button.animation.Play ("retryButtonPress");
			return true;
		}
		return false;
	}
	
	/// <summary>
	/// Release counterpart of pressPause1.
	/// </summary>
	public virtual bool unpressPause1 (GameObject button)
	{
		if (!button.animation.IsPlaying ("retryButtonUnpress"))
		{
			ct_audio.playSound (STATE_AUDIO_NAME.GUI_BUTTON_UNPRESSED);
			button.animation.Play ("retryButtonUnpress");
			return true;
		}
		return false;
	}

	/// <summary>
	/// Closes the between-innings panel. everyInner is cleared first so Update stops polling BT_Go,
	/// then the panel slides out, ct_game.result continues the game, the INTERVAL sound stops, the
	/// gray layer is hidden and the GUI state returns to display. Always returns true.
	/// </summary>
	public virtual bool clickGo ()
	{
		this.everyInner = false;
		ct_audio.playSound (STATE_AUDIO_NAME.GUI_BUTTON_PRESSED);
		hideEveryInner ();
		ct_game.result ();
		ct_audio.stopSound (STATE_AUDIO_NAME.INTERVAL);
		gray.SetActiveRecursively (false);
		gui_controler.state = GUI_Controler.GUI_State.display;
		
		if( GameData.currentActivity != null && ! GameData.isAddFree ) {
			GameData.currentActivity.Call("internalHideFeatureView" );
		}
		return true;
	}

	/// <summary>
	/// Closes the give-up panel: clears isComfirm so the comfirm button is no longer polled, hides
	/// the panel and passes control to ct_score.lastResult.
	/// </summary>
	public virtual bool clickComfirm ()
	{
		this.isComfirm = false;
		ct_audio.playSound (STATE_AUDIO_NAME.GUI_BUTTON_PRESSED);
		this.cpuLoseAllBackGround.SetActiveRecursively (false);
		
		this.ct_score.lastResult ();
		
		return true;
	}

	/// <summary>
	/// Tracks one button across frames, with pressedFlag held by the caller. A touch that begins or
	/// moves onto the button presses it once; lifting or cancelling while pressed runs click.
	/// Sliding off while pressed calls normal and clears the flag, so a later release outside fires
	/// no click.
	/// </summary>
	protected void buttonBehaviour (Touch touch, GameObject button, ref bool pressedFlag, PressMethod press, NormalMethod normal, ClickMethod click)
	{
		if (inArea (touch, button))
		{
			//finger on the button
			switch (touch.phase)
			{
			//press the button
			case TouchPhase.Began:
				
				if (!pressedFlag)
				{
					pressedFlag = true;
					press (button);
				}
				
				break;
			
			//moving on the button
			case TouchPhase.Moved:
				
				if (!pressedFlag)
				{
					pressedFlag = true;
					press (button);
				}
				
				break;
			
			//release or cancel
			case TouchPhase.Ended:
				
				if (pressedFlag)
				{
					pressedFlag = false;
					click ();
				}
				
				break;
			
			// A cancelled touch still counts as a click if the button was pressed.
			case TouchPhase.Canceled:
				
				if (pressedFlag)
				{
					pressedFlag = false;
					click ();
				}

				break;
				
			default:
				break;
			}
		} 
		else
		{
			//finger not on the button
			if (pressedFlag)
			{
				pressedFlag = false;
				normal (button);
			}
		}
	}

	/// <summary>
	/// True only when the touch lies strictly inside the GUITexture's screen rectangle; a touch
	/// exactly on an edge counts as outside.
	/// </summary>
	protected bool inArea (Touch touch, GameObject mArea)
	{
		return (touch.position.x > mArea.guiTexture.GetScreenRect ().xMin && 
            touch.position.x < mArea.guiTexture.GetScreenRect ().xMax && 
            touch.position.y > mArea.guiTexture.GetScreenRect ().yMin && 
            touch.position.y < mArea.guiTexture.GetScreenRect ().yMax);
	}
}
