/*
 * Runs a scripted baseball tutorial: the player first bats against a fast ball and a curve ball,
 * then switches sides and pitches a fast ball and a curve ball, and a final touch loads the next
 * scene. Progress is an integer step in state, advanced partly by polling in Update (touches,
 * finished gestures, the ball's z position) and partly by statePrepare, usually reached through
 * delayed Invoke calls to waitPrepare. Ball motion is frozen by pauseBall and restored by hit, so
 * while batting they must run in that order. A pause overlay slows Time.timeScale and stops the
 * state machine until resume or quit, and on-screen buttons are polled through buttonBehaviour
 * with delegate callbacks. The enums at the top are shared types; this class uses GestureType,
 * HitResult, BallHitResult and STATE_AUDIO_NAME.
 */
using System;
using UnityEngine;

#region Enums
public enum PITCH_TYPE
{
    fast,       //快速球
    curve,      //曲球
    changeUp,
    knucle,
    screw,
    sinker,
    slider,
    hard            // hard level
}
public enum HitResult
{
    NOT_HIT,
    hit,
    foul,
    strike,
    qte
}
public enum BallHitResult
{
    /// <summary>
    /// The explicit values fix foul through crash at 0 to 4, with NO_HIT below them at -1.
    /// </summary>
    NO_HIT = -1,
    foul = 0,
    strike = 1,
    hit = 2,
    HR = 3,
    crash = 4
}
public enum GestureType
{
    gesture_null = 0,   //開始的時候一筆都沒劃
    SlowLine = 1,       //慢速線
    Fastline = 2,       //快速線
    left_curve = 3,     //左旋曲球區
    right_curve = 4,    //右旋曲球區
	reverse = 5
}
public enum STATE_AUDIO_NAME
{
    ALL_SOUND,
    BACKGROUND,
    STARTGROUND,
    GAMEOVER,
    ENVIRONMENT,
	COIN_INCREASE,
    HIT_BALL,
    HIT_BALL_STRIKE,
    HIT_BALL_NORMAL,
    HIT_BALL_HOMERUN,
    HIT_BALL_CRASH,
    CHEERS_HOMERUN,
    CHEERS_HIT,
    CHEERS_OUT,
    CHEERS_FAIL,
    CHEERS_CRASH,
    GUI_SOUND,
    GUI_PAUSE,
    GUI_QUIT,
    GUI_RESTART,
    GUI_START,
    GUI_BUTTON_PRESSED,
    GUI_BUTTON_UNPRESSED,
    BALL_FLY,
    SCORE,
    CATCH_BALL,
    GUI_BUTTON_CLICK,
    CHANGEPLAYER,
    CHANGESIDE,
    QTE,
    INTERVAL,
    EXCHANGE,
    PROGRESS,
	NULL_VOICE
}
#endregion
public class CT_Game_Tutorials : MonoBehaviour {
	
	#region Public variables
	/// <summary>
	/// Current tutorial step. Start seeds it with 10000 so the first statePrepare shows the welcome
	/// hint. Values with no case in either switch, such as 17 and -2, leave the tutorial idle until
	/// another method changes state.
	/// </summary>
	public int state;
	/// <summary>
	/// Index into gameState used by setState, which increments it before reading, so it must be
	/// below STEP_NUM - 1 before each call.
	/// </summary>
	public int count;
	/// <summary>
	/// Start fills this with 1 to STEP_NUM, so gameState[i] is i + 1; ballCreateDelay compares
	/// state with gameState[1] (2) and gameState[4] (5) to choose the batting pitch.
	/// </summary>
	public int[] gameState = new int[STEP_NUM];
	public GameObject state_sign, state2_finger,gray;
	public CT_Fielder_Classical ct_fielder;
	public CT_Balls_Classical ct_balls;
	public GestureChecker gc;
	public CT_Hitter_Classical ct_hitter;
	public CT_Camera ct_camera;
	public CT_Time_Classical ct_time;
	/// <summary>
	/// Result of the last batting hit; hit() always stores HitResult.hit here.
	/// </summary>
	public HitResult hitterHitResult;
	public CT_Audio ct_audio;
	public GameObject catcher, hitter;
	public CT_Cloth ct_cloth;
	public GUI_Score_Classical gui_score;
	public CT_Player ct_player;
	public CT_Result_Classical ct_result;
	public CT_Score_Classical ct_score;			//分數計算系統.
	public GameObject[] circle = new GameObject[3];
	public Texture[] tt_Circle = new Texture[2];
	public bool[] qteFlag = new bool[3];
	public bool[] checkBool = new bool[3];
		
	#endregion
	
	#region Private variables
	/// <summary>
	/// Passed with offenceIndex to ct_cloth.prepare; init sets it to 1 and step 19 sets it to 0, so
	/// it is always the opposite of offenceIndex.
	/// </summary>
	private int defenceIndex = 1;
	/// <summary>
	/// Velocity and spin saved by pauseBall and put back by hit, so a batted ball resumes the
	/// frozen pitch; before any pauseBall they are zero vectors.
	/// </summary>
	private Vector3 oldVel=  new Vector3();
	private Vector3 oldAngular = new Vector3();
	/// <summary>
	/// Fixed launch velocity given to every batted ball in hitBall: 18 upward and 19 toward
	/// negative z.
	/// </summary>
	private Vector3 VELOITY = new Vector3(0f, 18f, -19f);
	/// <summary>
	/// 0 while the player bats and 1 after the side change at step 19. It picks the pitch delay,
	/// which ball is created, the camera setup, catcher visibility and what hit() does.
	/// </summary>
	private int offenceIndex = 0;
	public const int STEP_NUM = 10;
	/// <summary>
	/// z a pitched ball must reach before the batting steps freeze it; prepare parks the ball at z
	/// -10, below this and below the -5 threshold used while pitching.
	/// </summary>
	public const float BALL_PAUSE = -0.8f;
	#endregion
	
	#region GUI
	public GameObject loadingBackground;
	/// <summary>
	/// Lets steps 11 and 14 call hit() once per pitch; it is cleared after the swing and set again
	/// by changeBall and step 13.
	/// </summary>
	private bool hitFlag = true;
	//Pause Menu
	public GameObject menuButton;
	public GameObject grayBackGround;
	/// <summary>
	/// Gesture input state saved by clickPause so reumseClick reopens input only if it was open
	/// when pausing.
	/// </summary>
	public bool oldGCInput;
	public GameObject[] BT_menu = new GameObject[2];
	public bool[] flag_menu = new bool[2];
	public GameObject sign;
	/// <summary>
	/// Quit prompt written into sign at Start.
	/// </summary>
	private string note="Are you sure to quit the\n\ntutorial ?";
	/// <summary>
	/// Trail-removal counter: 0 means off. Once set to 1, Update counts it up to 6 and calls
	/// ballDestribe on the next frame, six Updates after it was set, then resets it to 0.
	/// </summary>
	private int ballDesFps;
	/// <summary>
	/// Time scale while paused; clickPause raises menu animation speed about 1000 times to offset
	/// it.
	/// </summary>
	public const float PAUSE_TIME_SCALE_VALUE = 0.001f;
	public const float NORMAL_TIME_SCALE_VALUE = 1f;
	//New Tutorial
	public GameObject skipBack;
	/// <summary>
	/// Kept across frames by buttonBehaviour so pressSkip fires once per touch and clickPause only
	/// on release.
	/// </summary>
	public bool skipFlag;		//dispear button flag.
	#endregion;
	
	//設定狀態列
    private string[] STATE = new string[] { 
        "\n\nWelcome to Baseball Hero!  \n\n\n\n\n\n                                              tap continue ",
		"The pitcher can pitch 5 different\n\nroutes of balls. Use the gesture\n\nbelow to hit the FAST ball.",
		"The number of base running is\n\ndetermined by the time that the\n\nball flying in the air until it be\n\ncaught.\n\n                                              tap continue",
		"The player will be changed if he\n\nis killed or on base.\n\n\n\n\n\n                                             tap continue",
		"The pitcher now pitches a\n\nCURVE ball.  Please use the\n\ngesture below to hit the ball.",
		"The accuracy of hitting is\n\naffected by completion speed,\n\ngesture type,  hitting timing and\n\nplayer’s abilities.\n\n                                              tap continue",
		"Pitching line will correspond to\n\nhitting line. Now, let's try to\n\npitch a  FAST ball.",
		"It's more easier for your rival\n\nto catch two continuous same\n\ntypes of ball. So, let's try to\n\npitch a CURVE ball.\n\n",
		"The END of the Baseball game\n\ntutorial.\n\n\n\n\n                                               tap continue",
		"END, please tap continue",
		"When the killed players\n\naccumulate more than 3,\n\noffensive and defensive will\n\nexchange.\n\n                                             tap continue",
		"The faster you slide, the more\n\npowerful batter hit ball. Let's\n\nconvert to the defensive side.\n\n                                             tap continue",
		"It will produce QTE in a certain\n\nchance. QTE produces special\n\neffects. You need to click those circles."
	};
	
	
	#region Enums
	public enum stateEnum
	{
		pause,
	    display
	}
	#endregion;

	/// <summary>
	/// pause blocks the tutorial switch in Update and lets only the menu buttons and Escape act;
	/// display runs the tutorial and the skip button.
	/// </summary>
	private stateEnum m_state;


    /// <summary>
    /// Seeds gameState, sets the 10000 sentinel and builds the scene with init; the welcome hint
    /// appears two seconds later when waitPrepare runs statePrepare case 10000.
    /// </summary>
    private void Start()
    {
        for (int i = 0; i < STEP_NUM; i++)
        {
			gameState[i] = i+1;
        }
		hitFlag = true;
        state = 10000;
		m_state = stateEnum.display;
		sign.guiText.text = note;
        init();
        Invoke("waitPrepare", 2f);
    }
    #region Update
    /// <summary>
    /// Per frame: the paused or tutorial branch, then the trail counter, then the skip button.
    /// </summary>
    private void Update()
    {
		// While paused, only the two menu buttons and the Escape key are handled, and the tutorial
		// state machine does not advance. The skip button check below runs only while not paused.
		if(m_state == stateEnum.pause)
		{
			//按返回鍵關閉對話
			if(Input.GetKeyDown(KeyCode.Escape))
			{
				reumseClick();
			}
			//Pressed button.
			if (Input.touchCount > 0)
			{
				Touch touch = Input.touches[0];
				// Touching and releasing BT_menu[0] quits through skipClick; BT_menu[1] resumes.
				// Each button has its own flag in flag_menu.
				buttonBehaviour(touch, BT_menu[0], ref flag_menu[0], new PressMethod(pressPause), new NormalMethod(unpressPause), new ClickMethod(skipClick));
				buttonBehaviour(touch, BT_menu[1], ref flag_menu[1], new PressMethod(pressPause), new NormalMethod(unpressPause), new ClickMethod(reumseClick));
			}
		}
		else switch (state)
		{
			// Any touch dismisses the welcome hint; the first pitch follows a second later through
			// statePrepare case 2.
			case 1:			//和居中對話
				if(Input.touchCount > 0)
				{
					state = 2;
					state_sign.active = false;
                    gray.active = false;
					Invoke("waitPrepare", 1f);
				}
				break;
			case 2:			//和居中對話
				// Waits for the fast ball created by ballCreateDelay to cross BALL_PAUSE, then
				// freezes it and shows the fast-ball hint; gesture input opens a second later in
				// fastFingerSign.
				if(ct_balls.ball.transform.position.z >= BALL_PAUSE)
				{
					state = 3;
					pauseBall();
                    state_sign.active = true;
                    gray.active = true;
                    state_sign.guiText.text = STATE[1];
					Invoke("fastFingerSign", 1f);
				}
				break;
			case 3:			//是否可以滑
				if (GestureChecker.isEnd)
				{
                    // Either straight-line gesture is accepted here; the later steps accept only
                    // Fastline or right_curve.
                    if (GestureChecker.gestureType == GestureType.Fastline || GestureChecker.gestureType == GestureType.SlowLine)//劃出快速球
					{
                        state_sign.active = false;
                         gray.active = false;
						state2_finger.animation.Stop();
						state2_finger.active = false;
						gc._isInputing = false;
                        gc.setRightGes();
                        gc.setBallState();  //要把gesture中的ball state改變
                        // Clearing the static isEnd flag matters because state stays 3 after the
                        // hit, so otherwise the same gesture would call hit() again next frame.
                        // setState, scheduled by catchBall, is what moves state on in this class.
                        GestureChecker.isEnd = false;
						hit();
					}
				}
				break;
			case 4:			//跑
				// Runs the hitter to base once and parks state at 17, which no switch handles,
				// until changePlayerNow sets 5.
				runBase();
				state = 17;
				break;
			case 5:			//回到出球狀態
				// State 5 is first a short wait set by changePlayerNow that statePrepare turns
				// into 16, then 0, then 18; step 18 pitches the curve ball and sets 5 again, and
				// this check then freezes it for the curve hint.
				if(ct_balls.ball.transform.position.z >= BALL_PAUSE)
				{
					state = 6;
					pauseBall();
		            state_sign.active = true;
                    gray.active = true;
                    state_sign.guiText.text = STATE[4];
					Invoke("curveFingerSign", 1f);
				}
				break;
			case 6:			//曲球指示
		        // Only a right-hand curve is accepted. changeSide runs two seconds after this hit
		        // and then stops the ball and hides the field.
		        if (GestureChecker.isEnd && GestureChecker.gestureType == GestureType.right_curve)
				{
                    state_sign.active = false;
                    gray.active = false;
					state2_finger.animation.Stop();
					state2_finger.active = false;
					gc._isInputing = false;
                    gc.setRightGes();
                    gc.setBallState();
                    GestureChecker.isEnd = false;
                    Invoke("changeSide", 2f);
					hit();
				}
				break;
			// 7 and 8 take one frame each: 8 shows the side-change hint and waits in -1 until
			// statePrepare moves it to 19, where a touch completes the switch.
			case 7:		//換邊
				state = 8;
				break;
			case 8:
                gray.active = true;
                state_sign.active = true;
                state_sign.guiText.text = STATE[11];
				state = -1;
				Invoke("waitPrepare", 0.2f);
				break;
			case 9:
				state = STEP_NUM;
				break;
			case 10:			//投球快速球
		        if (GestureChecker.isEnd && GestureChecker.gestureType == GestureType.Fastline)
				{
					state2_finger.animation.Stop();
					state2_finger.active = false;
                    state_sign.active = false;
                    gray.active = false;
					gc._isInputing = false;
                    gc.setRightGes();
                    gc.setBallState();  //要把gesture中的ball state改變
					pitch();
                    GestureChecker.isEnd = false;
					// Must be set in this frame: ballCreateDelay runs 0.75 s later and creates the
					// fast ball only when state is 11.
					state = 11;
				}
				break;
			case 11:			//回復快速球
				if (ct_balls.ct_ball != null)
				{
					// Once the pitched ball passes z -5 the batter swings through hit(), which
					// with offenceIndex 1 calls ct_hitter.hit(). State stays 11 until statePrepare
					// case 11 runs changeBall.
					if (ct_balls.ball.transform.position.z > -5f && hitFlag)
					{
						hit();
						hitFlag = false;
					}
				}
				break;
			// Idle while the curve hint shows; wait() moves on to 13 after half a second.
			case 12:			//等待三顆球投完
				
				break;
			case 13:			//畫曲球
				// The curve gesture does not pitch directly: it goes to 20, whose QTE step only
				// sets 21, then 22 next frame, which pitches and sets 14.
				if (GestureChecker.isEnd && GestureChecker.gestureType == GestureType.right_curve)
				{
					state2_finger.animation.Stop();
					state2_finger.active = false;
                    state_sign.active = false;
                    gray.active = false;
					gc._isInputing = false;
                    gc.setRightGes();
                    gc.setBallState();  //要把gesture中的ball state改變
					hitFlag = true;
                    GestureChecker.isEnd = false;
                    state = 20;
                    waitPrepare();
				}
				break;
			case 15:
				// A touch on the final hint ends the tutorial; -2 has no case, so nothing else
				// runs while the scene loads.
				if(Input.touchCount > 0)
				{
		            over();
		            state = -2;
				}
				break;
			case 16:
				state = 0;
				Invoke("waitPrepare", 1f);
				break;
			case 18:			//捕手投球
				prepare();
                pitch();
                state = 5;
				break;
			case 19:
				// A touch on the side-change hint makes the player the pitcher: indices swap, the
				// hitter changes sides and prepare rebuilds the field. State 9 becomes 10 on the
				// next frame, before the 0.5 s waitPrepare, so that call shows the fast-pitch
				// hint.
				if(Input.touchCount > 0)
				{
					offenceIndex = 1;
					defenceIndex = 0;
                    ct_camera.init(offenceIndex);
                    ct_hitter.changeSides();
					prepare();
					state = 9;
					state_sign.active = false;
					gray.active = false;
					Invoke("waitPrepare", 0.5f);
				}
				break;
			case 14:			//等待快速球受killed
				// Same single swing as step 11, for the curve ball; statePrepare case 14 then
				// shows the end hint and sets 15.
				if (ct_balls.ct_ball != null)
				{
					if (ct_balls.ball.transform.position.z > -5f && hitFlag)
					{
						hit();
						hitFlag = false;
					}
				}
				break;
			case 21:
				state = 22;
				waitPrepare();
				break;
		}
		if (ballDesFps >= 1)		//後面球軌去背景化
		{
			if (ballDesFps < 6)
			{
				ballDesFps++;
			}
			else
			{
				ballDesFps = 0;
				ct_balls.ballDestribe();
			}
		}

        // The skip button opens the pause menu; checking m_state keeps it inactive while the menu
        // is up.
        if (Input.touchCount > 0 && m_state == stateEnum.display)
        {
            Touch touch = Input.touches[0];
            buttonBehaviour(touch, skipBack, ref skipFlag, new PressMethod(pressSkip), new NormalMethod(unpressSkip), new ClickMethod(clickPause));
        }
    }
    #endregion
	
	#region Gesture Method
	
	/// <summary>
	/// Plays the finger hint and holds its last frame with ClampForever, then opens gesture input.
	/// </summary>
	private void fastFingerSign()
	{
		state2_finger.active = true;
		state2_finger.animation.Play("fast_finger");
    	state2_finger.animation.wrapMode = WrapMode.ClampForever;
		gc_input();
	}
	
	private void curveFingerSign()
	{
	    state2_finger.active = true;
	    state2_finger.animation.Play("curve_finger");
	    state2_finger.animation.wrapMode = WrapMode.ClampForever;
	    gc_input();
	}
	/// <summary>
	/// The variants ending in 1 play the pitching hints, used from statePrepare case 10 and wait().
	/// </summary>
	private void fastFingerSign1()
	{
	    state2_finger.active = true;
	    state2_finger.animation.Play("fast_finger1");
	    state2_finger.animation.wrapMode = WrapMode.ClampForever;
	    gc_input();
	}
	private void curveFingerSign1()
	{
	    state2_finger.active = true;
	    state2_finger.animation.Play("curve_finger1");
	    state2_finger.animation.wrapMode = WrapMode.ClampForever;
	    gc_input();
	}
    #endregion

    #region 按鈕解析處理
    /// <summary>
    /// Returns false without replaying while the press animation is already running, so the sound
    /// is not repeated mid-animation.
    /// </summary>
    public virtual bool pressSkip(GameObject button)
    {
        if (!button.animation.IsPlaying("pause_button_pressed"))
        {
            ct_audio.playSound(STATE_AUDIO_NAME.GUI_BUTTON_PRESSED);
            button.animation.Play("pause_button_pressed");
            return true;
        }
        return false;
    }

    public virtual bool unpressSkip(GameObject button)
    {
        if (!button.animation.IsPlaying("pause_button_unpressed"))
        {
            ct_audio.playSound(STATE_AUDIO_NAME.GUI_BUTTON_UNPRESSED);
            button.animation.Play("pause_button_unpressed");
            return true;
        }
        return false;
    }
    /// <summary>
    /// Same pattern for the pause menu buttons, using the retry animations.
    /// </summary>
    public virtual bool pressPause(GameObject button)
    {
    	if(!button.animation.IsPlaying("retryButtonPress"))
    	{
    		ct_audio.playSound(STATE_AUDIO_NAME.GUI_BUTTON_PRESSED);
    		button.animation.Play("retryButtonPress");
		    return true;
    	}
        return false;
    }
    public virtual bool unpressPause(GameObject button)
    {
    	if(!button.animation.IsPlaying("retryButtonUnpress"))
    	{
    		ct_audio.playSound(STATE_AUDIO_NAME.GUI_BUTTON_UNPRESSED);
    		button.animation.Play("retryButtonUnpress");
    		return true;
    	}
    	return false;
    }
    /// <summary>
    /// Undoes clickPause: reopens input only if it was open before, hides the overlay, restores the
    /// camera and sets time scale and menu animation speed back to 1.
    /// </summary>
    public bool reumseClick()
    {
		m_state = stateEnum.display;
		if(oldGCInput)
		{
			gc._isInputing = true;
		}
		ct_audio.playSound(STATE_AUDIO_NAME.GUI_BUTTON_UNPRESSED);
		hideBackGroundGray();
		hideMenuButton();
		ct_camera.resumeCamera();
    	Time.timeScale = NORMAL_TIME_SCALE_VALUE;
    	foreach (AnimationState state in BT_menu[0].animation)
        {
            state.speed = NORMAL_TIME_SCALE_VALUE;
        }
        foreach (AnimationState state in BT_menu[1].animation)
        {
            state.speed = NORMAL_TIME_SCALE_VALUE;
        }
	    return true;	    	
    }
	/// <summary>
	/// Leaves the tutorial from the pause menu; the time scale is reset first because
	/// Time.timeScale carries over into the loaded scene.
	/// </summary>
	public bool skipClick()
	{
		Time.timeScale = NORMAL_TIME_SCALE_VALUE;
		hideBackGroundGray();
		hideMenuButton();
		loadingBackground.active = true;
		//DIFF==1 DOUBLEPLAY  DIFF == 0 TUTORIAL

		if (GameData.index == 2)
		{
			//DOUBLEPLAY
			GameData.DIFF = 1;
			
			// Both branches clear courseStart and apply it with setCourse before their
			// mode-specific settings.
			GameData.courseStart = false;
			GameData.setCourse();

			GameData.isPractise = false;
			GameData.extraDataInit();
		}
		else
		{
			//TUTORIAL
			GameData.DIFF = 0;
			
			GameData.courseStart = false;
			GameData.setCourse();

			GameData.isPractise = true;
		}
		
		// When an Android activity is present and its check returns true, the target index goes
		// into yLoadingIndex and scene 6 loads instead; otherwise GameData.index loads directly.
		if (GameData.currentActivity != null)
		{
			if (GameData.currentActivity.Call<bool>("internalCheckIsGalaxyY"))
			{
				GameData.yLoadingIndex = GameData.index;
				Application.LoadLevel(6);
			}
			else
			{
				Application.LoadLevel(GameData.index);
			}
		}
		else
		{
			Application.LoadLevel(GameData.index);
		}

		return true;
    }

    /// <summary>
    /// Pauses by cutting Time.timeScale to 0.001 rather than 0, opens the gray overlay and menu,
    /// closes gesture input and hides the camera; menu buttons start at scale zero.
    /// </summary>
    public bool clickPause()
    {
    	Time.timeScale = PAUSE_TIME_SCALE_VALUE;
    	ct_audio.playSound(STATE_AUDIO_NAME.GUI_BUTTON_UNPRESSED);
		m_state = stateEnum.pause;
		
		showBackGroundGray();
		showMenuButton();

		oldGCInput = gc._isInputing;
		gc._isInputing = false;
        foreach (AnimationState state in BT_menu[0].animation)
        {
            // 999.99994 times the 0.001 time scale is about 1, so the menu animations run at
            // normal speed while the game is slowed.
            state.speed = 999.99994f;
        }
        foreach (AnimationState state in BT_menu[1].animation)
        {
            state.speed = 999.99994f;
        }
        BT_menu[0].transform.localScale = new Vector3(0f,0f,0f);
        BT_menu[1].transform.localScale = new Vector3(0f,0f,0f);
        ct_camera.hideCamera();
        return true;
    }
    #endregion;
    #region Pause Method
    private void showBackGroundGray()
    {
      grayBackGround.SetActiveRecursively(true);
    }
    private void showMenuButton()
    {
    	menuButton.SetActiveRecursively(true);
    }
    private void hideBackGroundGray()
    {
        grayBackGround.SetActiveRecursively(false);
    }
    private void hideMenuButton()
    {
    	menuButton.SetActiveRecursively(false);
    }
    #endregion
    
    #region 分狀態初始化
    private void gc_input()
    {
        gc._isInputing = true;
    }
    
    #region Voids
    /// <summary>
    /// Parameterless wrapper so statePrepare can be scheduled by name with Invoke.
    /// </summary>
    private void waitPrepare()
    {
        statePrepare();
    }
	
    /// <summary>
    /// Does the timed half of each step: it reads state when called and either shows a hint,
    /// pitches, or just changes the number; steps 3 and 4 do nothing here.
    /// </summary>
    public void statePrepare()
    {
        switch (state)
        {
            case 10000:         // Tutorial-Hint-1 提示畫面--
                state_sign.active = true;
                state_sign.guiText.text = STATE[0];
                gray.active = true;
                state = 1;
                break;
            case 2:             //投球
                pitch(); 		
                break;
            case 3:             //輸入狀態--等待玩家輸入
                break;
            case 4:             //打到球的狀態
                 break;
            case 5:             //跑壘狀態
					// Turns the player-change wait into 16; Update then goes 16, 0 (through a
					// one-second waitPrepare), 18, which pitches the curve.
					state = 16;
            break;
        case 10:            // Tutorial-Hint-6 快速球提示--進度條
            state_sign.active = true;
			gray.active = true;
            state_sign.guiText.text = STATE[6];
			// The pitching hint's finger animation starts a second later and opens input for step
			// 10.
			Invoke("fastFingerSign1", 1f);
            break;
        case 11:            //Next void pitch
            // After the defensive fast ball, changeBall moves to 12 and re-enters statePrepare at
            // once.
            changeBall();
            break;
        case 12:            // Tutorial-Hint-7 改投曲球--strike:1
            state_sign.active = true;
			gray.active = true;
            state_sign.guiText.text = STATE[7];
            // wait() runs half a second later, resets the field and moves to 13 for the curve
            // gesture; the strike count shows 1 meanwhile.
            Invoke("wait", 0.5f);
            gui_score.strikeDisplay(1);
            break;
        case 14:            // 12 的void 等待快速球受killed
            state_sign.active = true;
			gray.active = true;
			state_sign.guiText.text = STATE[8];
			gui_score.strikeDisplay(2);
            // Stops the curve ball where it is and shows 2 strikes with the end hint; a touch in
            // step 15 then finishes.
            ct_balls.ball.rigidbody.velocity = Vector3.zero;
            state = 15;
            break;
        case 0:            //投球
            state = 18;
            break;
        case -1:            //防守邊輸入狀態
            state = 19;
            break;
        case 20:            //QTE 
            createQTE();
            break;
		case 22:
			state_sign.active = false;
			gray.active = false;
			// ballCreateDelay reads state 0.75 s later, finds 14 and creates the curve ball.
			pitch();
			state = 14;
			break;
        }
    }

    //產生QTE
    public void createQTE()
    {
        // The QTE step only passes through: Update turns 21 into 22 next frame, which pitches the
        // curve ball.
        state = 21;
    }
		
    //結束教學
    public void over()
    {
		// Ends the tutorial like skipClick, apart from time scale and the menu overlay, and hides
		// the hint first.
		state_sign.active = false;
		gray.active = false;
		
		GameData.courseStart = false;
		GameData.setCourse();
		loadingBackground.SetActiveRecursively(true);
		if(GameData.index == 2)
		{
			//DOUBLEPLAY
			GameData.DIFF = 1;

			GameData.isPractise = false;
			GameData.extraDataInit();
		}
		else
		{
			//TUTORIAL
			GameData.DIFF = 0;

			GameData.isPractise = true;
		}

		if(GameData.currentActivity != null)
		{
			if(GameData.currentActivity.Call<bool>("internalCheckIsGalaxyY")){
				GameData.yLoadingIndex = GameData.index;
				Application.LoadLevel(6);
			}
			else
			{
				Application.LoadLevel(GameData.index);
			}
		}
		else
		{
			Application.LoadLevel(GameData.index);
		}
    }
    public void wait()
    {
        // Set before prepare so prepare leaves the curve hint visible; the curve finger hint opens
        // input a second later.
        state = 13;
        prepare();
		Invoke("curveFingerSign1", 1f);
    }
    public void changeBall()
    {
        // Re-arms hitFlag for the next pitch and runs statePrepare case 12 directly.
        state = 12;
		hitFlag = true;
        statePrepare();
    }
    #endregion
    #endregion

    #region 初始化遊戲
    //初始化遊戲
	
    public void init()
    {
    	// Builds the batting setup: player on offence, subsystems initialised, score in mode 1,
    	// catcher hidden, then prepare.
    	offenceIndex = 0; 
    	defenceIndex = 1;
        ct_cloth.init();
        ct_fielder.init();
        ct_balls.init();
        ct_camera.init(offenceIndex);
        
        int gameMode = 1;
        
        ct_score.init(gameMode);
        catcher.SetActiveRecursively(false);
        prepare();
    }

    //投手換邊
    public void changeSide()
    {
        // Freezes the hit ball, hides its trail, the camera and the fielders, and sets 7 so Update
        // starts the side-change hint.
        state = 7;
        ct_balls.ball.rigidbody.useGravity = false;
        ct_balls.ball.rigidbody.angularVelocity = Vector3.zero;
        ct_balls.ball.rigidbody.velocity = Vector3.zero;
        ct_balls.ball.GetComponent<TrailRenderer>().enabled = false;
        ct_camera.mCamera.animation.Stop();
        ct_camera.hideCamera();
        ct_fielder.hide();
        ct_fielder.isReachGoal = false;
        ct_fielder.isSaveBall = false;
    }
    #endregion
    #region Balls pitched
    public void pitch()
    {//播動畫
        // The pitch animation starts now and the ball is created later in ballCreateDelay, 1.1 s
        // when batting and 0.75 s when pitching; the ball type is chosen from state at that later
        // moment.
        ct_fielder.pitchBall(offenceIndex);     //玩家人物也會揮棒
		if (offenceIndex == 0)
		{
            Invoke("ballCreateDelay", 1.1f);
		}
		else
		{
            Invoke("ballCreateDelay", 0.75f);
		}
    }
	private void ballCreateDelay()
	{
		// Creates nothing unless state matches: batting uses steps 2 and 5 (fast, curve), pitching
		// uses 11 and 14 (fast, curve). While pitching it also sets up the catcher for the new
		// ball, starts the trail counter and plays the flight sound.
		if (offenceIndex == 0)			//打擊模式
		{
            if (state == gameState[1])
			{
                ct_balls.pitch("Ball_Fast", offenceIndex);
			}
            if (state == gameState[4])
            {
                ct_balls.pitch("Ball_Curve", offenceIndex);
            }
		}
		else //防守
		{
            if (state == 11)
            {
                ct_balls.pitch("Ball_Fast", offenceIndex);
                ct_camera.init(offenceIndex);
                ct_fielder.catcher_Ball(ct_balls.ct_ball);
                ct_fielder.setDeltaCoordinateIndex(ct_balls.index);
                ct_fielder.catcherPlay(ct_balls.index);
                ballDesFps = 1;
                ct_audio.playSound(STATE_AUDIO_NAME.BALL_FLY);
            }
            if (state == 14)
			{
				ct_balls.pitch("Ball_Curve", offenceIndex);
				ct_camera.init(offenceIndex);
				ct_fielder.catcher_Ball(ct_balls.ct_ball);
				ct_fielder.setDeltaCoordinateIndex(ct_balls.index);
				ct_fielder.catcherPlay(ct_balls.index);
				ballDesFps = 1;
                ct_audio.playSound(STATE_AUDIO_NAME.BALL_FLY);
			}
		}
	}
    #endregion
    #region 輸入判定
    //handle use input
    private void pauseBall()    //球有8m時暫停
    {
        // Marks the ball as hitted, then saves and zeroes its motion; hit() restores the saved
        // values.
        ct_balls.ct_ball.state = Ball.BallState.hitted;
        oldVel = ct_balls.ball.rigidbody.velocity;
        oldAngular = ct_balls.ball.rigidbody.angularVelocity;
        ct_balls.ball.rigidbody.velocity = Vector3.zero;
        ct_balls.ball.rigidbody.angularVelocity = Vector3.zero;
    }
    public void hit()
    {
		// While batting, resumes the frozen pitch, records the result as hit regardless of hit1's
		// return, and launches it with hitBall; while pitching, only the batter swings.
		if (offenceIndex == 0)
		{
			ct_camera.curBall = ct_balls.ball.transform;
            ct_balls.ball.rigidbody.velocity = oldVel;
			ct_balls.ball.rigidbody.angularVelocity= oldAngular;
			hitterHitResult = ct_balls.hit1();
			hitterHitResult = HitResult.hit;
			hitBall();
		}
		else
		{
			ct_hitter.hit();
		}
    }
    
    #region Hit判定
    private void hitBall()//and character run//確定球的類型＋去哪
    {

        ct_balls.ct_ball.hitBall();
        // Replaces the ball's velocity with the fixed VELOITY after its own hitBall, so every
        // tutorial hit flies the same way; fielder 0 then goes for it and the camera follows.
        ct_balls.ct_ball.GetComponent<Rigidbody>().velocity = VELOITY;
        ct_balls.ct_ball.hitVelocity = VELOITY;
        ct_fielder.pickBall(ct_balls.ct_ball, 0);
        ct_camera.setState(CT_Camera.CameraState.lookAtBall);
        if(offenceIndex == 0)
        {
        	ct_balls.ballDestribe();
        }
        // good and normal both use the home-run sound, the two foul types share the normal sound,
        // and any other hit type plays nothing.
        switch(ct_balls.ct_ball.hitType)
        {
        case Ball.HitType.good:
        	ct_audio.playSound(STATE_AUDIO_NAME.HIT_BALL_HOMERUN);
        	break;
        case Ball.HitType.normal:
        	ct_audio.playSound(STATE_AUDIO_NAME.HIT_BALL_HOMERUN);
        	break;
        case Ball.HitType.good_foul:
        case Ball.HitType.normal_foul:
        	ct_audio.playSound(STATE_AUDIO_NAME.HIT_BALL_NORMAL);
        	break;
        case Ball.HitType.strike:
        	ct_audio.playSound(STATE_AUDIO_NAME.HIT_BALL_STRIKE);
        	break;
        }
    }
    #endregion
    #region Catcher broken
    public void catchBall()//protect , change player gesture
    {
        // Advances one step two seconds later through setState.
        Invoke("setState", 2f);
    }
    private void setState()
    {
		// count is incremented first: with count 2 it becomes 3 and state becomes gameState[3],
		// which is 4, the run step.
		state = gameState[count+=1];
    }
    #endregion
    #region Hitter run
    public void runBase()
    {//ball hide ,show shadow ,hide the runner cloth ,fielder reset
		// Clears the play for the run: shadows, hint and ball hidden, camera to the runner,
		// fielders reset, then the hitter runs.
		ct_fielder.shadow.active = false;
		ct_player.shadow.active = false;
		state_sign.active = false;
		gray.active = false;
        ct_balls.ct_ball.gameObject.SetActiveRecursively(false);
        ct_camera.Runner();
        ct_fielder.hide();
        ct_fielder.runBase();
        catcher.SetActiveRecursively(false);
        hitterRun();
    }
    private void hitterRun()
    {
        ct_score.scoreSound(BallHitResult.hit);
        // Moves the hitter one base for the current side after playing the score sound for a hit.
        ct_hitter.run(1, offenceIndex);
        System.GC.Collect();
    }
    #endregion
    #region Change player
    public void changePlayer()
    {
        // changePlayerNow runs a second later.
        Invoke("changePlayerNow", 1f);
    }
    public void changePlayerNow()
    {
        // Sets 5 and schedules statePrepare, which turns it into 16 and starts the path to the
        // curve pitch; the new hitter plays its prepare animation once and the player-change sign
        // follows after half a second.
        state = 5;
        ct_audio.playSound(STATE_AUDIO_NAME.CHANGEPLAYER);
        Invoke("waitPrepare", 1f);
        ct_balls.ball.SetActiveRecursively(false);
        catcher.SetActiveRecursively(false);
        hitter.SetActiveRecursively(true);
        hitter.animation.Play("prepare");
        hitter.animation.wrapMode = WrapMode.Once;
        ct_camera.changePlayer();
        Invoke("changePlayerSign", 0.5f);
    }
    private void changePlayerSign()
    {
        gui_score.changePlayer();
    }
    #endregion
    #endregion

    #region 準備工作
    //打準備工作
    public void prepare()
    {
		// Resets the field for the current offenceIndex: catcher shown only when pitching, ball
		// hidden at z -10, gesture checker cleared, and input closed at the end.
		ct_hitter.hideRunners();
        ct_camera.init(offenceIndex);		
        if (offenceIndex == 1)
        {
            catcher.SetActiveRecursively(true);
        }
        else
        {
            catcher.SetActiveRecursively(false);
        }
        hitter.SetActiveRecursively(true);
        ct_cloth.prepare(defenceIndex, offenceIndex);
        ct_fielder.prepare(offenceIndex);
        gc.prepare(offenceIndex);
        gc.clear();
        ct_player.hitterPrepare();
        ct_balls.ball.SetActiveRecursively(false);
        ct_balls.ball.transform.position = new Vector3(0f, 0f, -10f);
        ct_balls.ballShadow.SetActiveRecursively(false);
        

        // wait() sets 13 before calling prepare, so the curve hint stays visible there; every
        // other call hides the hint.
        if (state!= 13)
		{
            state_sign.active = false;
			gray.active = false;
		}
        if (offenceIndex == 1)
        {
            ct_fielder.preparePitch();
        }
		//開始換邊的準備的時候要關掉捕球的方向indicator
		gc._isInputing = false;
    }
    #endregion

    #region 暫停按鈕空方法
    /// <summary>
    /// Always returns false.
    /// </summary>
    public bool click()
    {
        return false;
    }
    #endregion
    #region 2011/09/26 新版button method
    /// 新版Button觸發.
    protected delegate bool ClickMethod();
    /// 新版Button觸發.
    protected delegate bool NormalMethod(GameObject button);

    /// 新版Button觸發.
    protected delegate bool PressMethod(GameObject button);
    /**
     * @brief  表示觸碰身分。
     */
    protected bool buttonBehaviour(Touch touch, GameObject button, ref bool pressedFlag, ClickMethod click)
    {
    	// Circle-button variant: a touch inside the area in any phase swaps the texture to
    	// tt_Circle[1], plays circle_dispear once and returns true.
    	bool isPressed = false;
        if (inArea(touch, button))
        {
		    isPressed = true;
			button.guiTexture.texture = tt_Circle[1];
            button.animation.wrapMode = WrapMode.Once;
            button.animation.Play("circle_dispear");
        }
        return isPressed;
    }
    
    /**
     * @brief 判斷Button是否被觸發
     * @param touch 觸碰事件資訊
     * @param button 觸碰到的Button的GameObject
     * @param pressedFlag 是否已經有進行觸發動作了
     * @param press 按下觸碰所進行的動作
     * @param normal Button彈起後要進行的動作
     * @param click 按下按鈕所要進行的動作
     * @return 沒有回傳值
     */
    protected void buttonBehaviour(Touch touch, GameObject button, ref bool pressedFlag, PressMethod press, NormalMethod normal, ClickMethod click)
    {

		
        // A press counts on Began or Stationary inside the button and fires press once; release
        // inside with Ended or Canceled fires click; sliding out while pressed fires normal
        // instead, so no click follows.
        if (inArea(touch, button))
        {//如果按在按鈕上
            
			if (touch.phase == TouchPhase.Began)
			{
				if (!pressedFlag)
				{
					pressedFlag = true;
					press(button);//按下按鈕觸發 note:按下通常都只動一次
				}
			}
			else if (touch.phase == TouchPhase.Stationary)
			{
				if (!pressedFlag)
				{
					pressedFlag = true;
					press(button);
				}
			}
			else if (touch.phase == TouchPhase.Ended)
			{
				//按下按鈕後彈起來
				if (pressedFlag)
				{
					pressedFlag = false;
					click();
				}
			}
			else if (touch.phase == TouchPhase.Canceled)
			{
				//按下按鈕後彈起來
				if (pressedFlag)
				{
					// Canceled is treated like Ended, so a cancelled touch over a pressed button
					// still clicks.
					pressedFlag = false;
					click();
				}
			}
        }
        else
        {
			if (pressedFlag)
			{
				pressedFlag = false;
				normal(button);
			}
        }
    }

    /**
     * @brief 判斷觸碰到的位置是否在目標GameObject上
     * @param touch 觸碰事件資訊
     * @param mArea 目標GameObject
     * @return 回傳是否在範圍內,bool
     */
    protected bool inArea(Touch touch, GameObject mArea)
    {
		// GetScreenRect is in screen pixels like touch.position; the comparisons are strict, so a
		// touch exactly on an edge misses.
		Rect area = mArea.guiTexture.GetScreenRect();
		return (touch.position.x > area.xMin && touch.position.x < area.xMax && (touch.position.y > area.yMin && touch.position.y < area.yMax));
    }
    #endregion
}
