/*
 * Runs a menu screen that slides banner and icon buttons in, routes single touches to them, and
 * loads a scene or calls into the Android activity when one is tapped. Awake fetches the Android
 * activity, initializes shared GameData, and waits out the remainder of a 6000 ms Android loading
 * window before the staggered move-in starts. The StartState field gates input: buttons react only
 * in display, any touch closes the lock message in lockSign, and loading stops the star twinkle.
 * Each frame the first touch goes through buttonBehaviour once per button, which keeps that
 * button's pressed flag and fires its click delegate on release inside it. Click handlers write
 * static GameData fields, stop background audio and load a scene by build index.
 */
using UnityEngine;
using System.Collections;
using System;

public class Starter : MonoBehaviour
{
	/// <summary>
	/// Press and normal handlers return bool, but buttonBehaviour ignores the result.
	/// </summary>
	private delegate bool PressMethod(GameObject button);
	private delegate bool NormalMethod(GameObject button);
	private delegate void ClickMethod();
	
	private const int BUTTON_BANNER_COUNT = 4;
	private const int BUTTON_ICON_COUNT = 3;
	public const int STAR_COUNT = 13;
	/// <summary>
	/// Seconds between successive buttons in both the move-in and move-out sequences.
	/// </summary>
	private const float BUTTON_MOVE_IN_STEP = 0.05f;
	
	public CT_Audio ct_audio;
	public Texture TT_sound_on;
	public Texture TT_sound_off;
	public Texture TT_expert_lock;
	public Texture TT_expert_unlock;
	public GameObject background;
	public GameObject[] bannerButtons = new GameObject[BUTTON_BANNER_COUNT];
	/// <summary>
	/// Parallel to bannerButtons; buttonBehaviour sets and clears each entry through a ref
	/// parameter, so a press survives across frames until release or exit.
	/// </summary>
	public bool[] bannerButtonPressed = new bool[BUTTON_BANNER_COUNT];
	public GameObject[] iconButtons = new GameObject[BUTTON_ICON_COUNT];
	public bool[] iconButtonPressed = new bool[BUTTON_ICON_COUNT];
	public GameObject[] starArray = new GameObject[STAR_COUNT];
	
	private int index;
	/// <summary>
	/// Star twinkle timing: a new star is tried once Time.time passes starStartTime +
	/// starDuringTime.
	/// </summary>
	private float starStartTime;
	private float starDuringTime;
	
	private enum StartState
	{
		wait,
		moveIn,
		display,
		moveOut,
		lockSign,
		loading
	}
	/// <summary>
	/// Only display lets touches reach the buttons; wait and moveIn ignore input entirely.
	/// </summary>
	private StartState state;
	
	
	public GameObject gray;
	public GameObject lockSignAll; 
	public GameObject lockSignTitle;
	public GameObject lockSignSign;
	private string title = "MESSAGE";
    private string sign = "You must first play a full\ngame in QUICKPLAY to\nunlock CAREER.";
	

	void Awake()
	{
		state = StartState.wait;
		GameData.jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
		GameData.currentActivity = GameData.jc.GetStatic<AndroidJavaObject>("currentActivity");
		GameData.init(0);
		GlobalDefine.init();
		init();
		StartCoroutine(responseInit());
	}
	
	IEnumerator responseInit()
	{
		if (GameData.currentActivity != null)
		{
			// The returned value is treated as milliseconds against a 6000 ms window: a return of
			// 4500 gives 1.5 s of waiting, while 6000 or more hides the loading view at once.
			float tmpLeftTime = 6000 - GameData.currentActivity.Call<float>("internalLoadingOK");
			tmpLeftTime = tmpLeftTime / 1000;

			if (tmpLeftTime <= 0)
			{
				GameData.currentActivity.Call("internalHideFakeLoading");
			}
			else
			{
				yield return new WaitForSeconds(tmpLeftTime > 0 ? tmpLeftTime : 0);
				GameData.currentActivity.Call("internalHideFakeLoading");
			}
		}
		// Runs whether or not an activity was found, so the buttons still slide in without one.
		totalInit();
	}
	
	void totalInit()
	{
		// Only Input.touches[0] is read in Update, so extra fingers are switched off.
		Input.multiTouchEnabled = false;
		// Started by name, so StopCoroutine("buttonMoveIn") could stop it.
		StartCoroutine("buttonMoveIn");
	}

	// Use this for initialization
	void Start ()
	{
		
	}
	
	void init()
	{
		// Update's star twinkle runs only while voiceFlag is not 2; this resets it.
		GameData.voiceFlag = 0;
		setSoundButton(GameData.isSound);
		ct_audio.playSound(STATE_AUDIO_NAME.STARTGROUND);
		// The same flag makes careerPlayClick show the lock message instead of loading.
		if (GameData.firstTimePlay)
		{
			bannerButtons[1].guiTexture.texture = TT_expert_lock;
		}
		else
		{
			bannerButtons[1].guiTexture.texture = TT_expert_unlock;
		}
	}
	
	// Update is called once per frame
	void Update ()
	{
		
		// Random.Range with int bounds excludes the top, giving indexes 0 to 12. If the chosen
		// star is already animating, starStartTime is not updated, so a new star and duration are
		// tried on the next frame.
		if (GameData.voiceFlag != 2 && state != StartState.loading && starDuringTime + starStartTime < Time.time)
		{
			index = UnityEngine.Random.Range(0, STAR_COUNT);
			starDuringTime = UnityEngine.Random.Range(0.0f, 0.4f);
			if (!starArray[index].animation.isPlaying)
			{
				starArray[index].animation.Play();
				starStartTime = Time.time;
			}
		}
		if (state == StartState.display)
		{
			if (Input.touchCount > 0)
			{
				Touch touch;
				touch = Input.touches[0];
				
				// [Banner Buttons]
				buttonBehaviour(touch, 
				                bannerButtons[1], ref bannerButtonPressed[1], 
				                new PressMethod(bannerButtonPress), 
				                new NormalMethod(bannerButtonUnpressed), 
				                new ClickMethod(this.careerPlayClick));
				                
				// Each button is checked on its own against the same touch, so the order here only
				// matters when areas overlap.
				buttonBehaviour(touch, 
				                bannerButtons[0], ref bannerButtonPressed[0], 
				                new PressMethod(bannerButtonPress), 
				                new NormalMethod(bannerButtonUnpressed), 
				                new ClickMethod(this.quickPlayClick));

				buttonBehaviour(touch, 
				                bannerButtons[2], ref bannerButtonPressed[2], 
				                new PressMethod(bannerButtonPress), 
				                new NormalMethod(bannerButtonUnpressed), 
				                new ClickMethod(this.practiceClick));
				
				buttonBehaviour(touch, 
				                bannerButtons[3], ref bannerButtonPressed[3], 
				                new PressMethod(bannerButtonPress), 
				                new NormalMethod(bannerButtonUnpressed), 
				                new ClickMethod(this.moreGameClick));
				
				// [Icon Buttons]
				buttonBehaviour(touch, 
				                iconButtons[0], ref iconButtonPressed[0], 
				                new PressMethod(iconButtonPress), 
				                new NormalMethod(iconButtonUnpressed), 
				                new ClickMethod(this.helpClick));
				
				buttonBehaviour(touch, 
				                iconButtons[1], ref iconButtonPressed[1], 
				                new PressMethod(iconButtonPress), 
				                new NormalMethod(iconButtonUnpressed), 
				                new ClickMethod(this.soundClick));
				
				buttonBehaviour(touch, 
				                iconButtons[2], ref iconButtonPressed[2], 
				                new PressMethod(iconButtonPress), 
				                new NormalMethod(iconButtonUnpressed), 
				                new ClickMethod(this.achivmentClick));
			}
			
			if (Input.GetKeyDown(KeyCode.Escape))
			{
				// The billing service is unbound only when GameData reports billing support (value
				// 1), before quitting.
				if (GameData.isBillingSupported == 1)
				{
					GoogleIAB.unbindService();
				}
				state = StartState.loading;
				ct_audio.stopSound(STATE_AUDIO_NAME.ALL_SOUND);
				Application.Quit();
			}
		}
		else if (state == StartState.lockSign)
		{
			if (Input.touchCount > 0)
			{
				// State is held at wait for 0.3 s before display returns, so the touch that closed
				// the message cannot press a button behind it.
				state = StartState.wait;
				gray.active = false;
				Invoke("setDisplayState", 0.3f);
				lockSignAll.SetActiveRecursively(false);
			}
		}
	}
	
	void setDisplayState()
	{
		state = StartState.display;
	}


	public IEnumerator buttonMoveIn ()
	{
		// Total move-in time is 0.05 s plus 7 steps of 0.05 s, so display starts about 0.4 s after
		// this begins.
		yield return new WaitForSeconds(BUTTON_MOVE_IN_STEP);
		
		state = StartState.moveIn;
		
		
		
		// Buttons are activated one at a time here, each starting its move-in animation one step
		// after the previous.
		for (int i=0; i<BUTTON_BANNER_COUNT; i++)
		{
			bannerButtons[i].gameObject.gameObject.active = true;
			bannerButtons[i].animation.Stop();
			bannerButtons[i].animation.Play("button_banner_move_in");
			bannerButtons[i].animation.wrapMode = WrapMode.Once;
			
			yield return new WaitForSeconds(BUTTON_MOVE_IN_STEP);
		}
		
		for (int i=0; i<BUTTON_ICON_COUNT; i++)
		{
			iconButtons[i].gameObject.active = true;
			iconButtons[i].animation.Stop();
			iconButtons[i].animation.Play("button_icon_move_in");
						
			yield return new WaitForSeconds(BUTTON_MOVE_IN_STEP);
		}
		state = StartState.display;
		
		// The feature view is requested 0.3 s after buttons become touchable.
		Invoke("featureShow", 0.3f);
	}
	
	void featureShow()
	{
		if (GameData.currentActivity != null && !GameData.isAddFree)
		{
			GameData.currentActivity.Call("internalShowFeatureView");
		}
	}

	public IEnumerator buttonMoveOut ()
	{
		// Leaves state at moveOut when finished; nothing here sets it back.
		state = StartState.moveOut;
		
		
		
		for (int i=0; i<BUTTON_BANNER_COUNT; i++)
		{
			bannerButtons[i].animation.Stop();
			bannerButtons[i].animation.Play("button_banner_move_out");
			
			yield return new WaitForSeconds(BUTTON_MOVE_IN_STEP);
		}
		
		for (int i=0; i<BUTTON_ICON_COUNT; i++)
		{
			iconButtons[i].animation.Stop();
			iconButtons[i].animation.Play("button_icon_move_out");
						
			yield return new WaitForSeconds(BUTTON_MOVE_IN_STEP);
		}
	}
	
	bool bannerButtonPress(GameObject button)
	{
		// A new press is refused while the release animation is still playing, but buttonBehaviour
		// has already marked the button pressed.
		if (!button.animation.IsPlaying("button_banner_unpressed"))
		{
			ct_audio.playSound(STATE_AUDIO_NAME.GUI_BUTTON_PRESSED);
			button.animation.Play("button_banner_pressed");
			return true;
		}
		else
		{
			return false;
		}
	}
	
	bool iconButtonPress(GameObject button)
	{
		if (!button.animation.IsPlaying("button_icon_unpressed"))
		{
			ct_audio.playSound(STATE_AUDIO_NAME.GUI_BUTTON_PRESSED);
			button.animation.Play("button_icon_pressed");
			return true;
		}
		else
		{
			return false;
		}
	}
	
	bool bannerButtonUnpressed(GameObject button)
	{
		ct_audio.playSound(STATE_AUDIO_NAME.GUI_BUTTON_UNPRESSED);
		button.animation.Play("button_banner_unpressed");
		
		return true;
	}
	
	bool iconButtonUnpressed(GameObject button)
	{
		ct_audio.playSound(STATE_AUDIO_NAME.GUI_BUTTON_UNPRESSED);
		button.animation.Play("button_icon_unpressed");
		
		return true;
	}
	
	/// <summary>
	/// Career is refused with the lock message while firstTimePlay is set. Otherwise, if
	/// isFirstTime is already true it loads scene 1 with DIFF 0; if not, it sets isFirstTime and
	/// courseStart and loads scene 3 instead.
	/// </summary>
	void careerPlayClick()
	{
		GameData.helpIndex = 1;
		if (!GameData.firstTimePlay)
		{
			ct_audio.playSound(STATE_AUDIO_NAME.GUI_BUTTON_PRESSED);
			bannerButtons[1].animation.Play("button_banner_pressed");
			if (GameData.isFirstTime)
			{
				GameData.DIFF = 0;
				GameData.courseStart = false;
				GameData.setCourse();
				background.active = true;
				GameData.isPractise = false;
				GameData.isHelp = false;
				ct_audio.stopSound(STATE_AUDIO_NAME.BACKGROUND);
				state = StartState.loading;
				Application.LoadLevel(1);
			}
			else
			{
				GameData.isFirstTime = true;
				GameData.courseStart = true;
				GameData.setCourse();
				background.active = true;
				ct_audio.stopSound(STATE_AUDIO_NAME.BACKGROUND);
				state = StartState.loading;
				Application.LoadLevel(3);
			}
			// The feature view is hidden only when a scene is being loaded, not when the lock
			// message is shown.
			if (GameData.currentActivity != null && !GameData.isAddFree)
			{
				GameData.currentActivity.Call("internalHideFeatureView");
			}
		}
		else
		{
			state = StartState.lockSign;
			gray.active = true;
			lockSignTitle.guiText.text = title;
			lockSignSign.guiText.text = sign;
			lockSignAll.SetActiveRecursively(true);
		}
	}
	
	/// <summary>
	/// Quick play is bannerButtons[0].
	/// </summary>
	void quickPlayClick()
	{
		// Follows the same pattern as career with DIFF 1 and scene 2. The scene 3 branch stores 2
		// in GameData.index, the scene the other branch would have loaded. extraDataInit runs only
		// on the direct path.
		GameData.helpIndex = 1;
		ct_audio.playSound(STATE_AUDIO_NAME.GUI_BUTTON_PRESSED);
		bannerButtons[0].animation.Play("button_banner_pressed");
		if (GameData.currentActivity != null && !GameData.isAddFree)
		{
			GameData.currentActivity.Call("internalHideFeatureView");
		}
		if (GameData.isFirstTime)
		{
			GameData.DIFF = 1;
			GameData.courseStart = false;
			GameData.setCourse();
			background.active = true;
			GameData.isPractise = false;
			ct_audio.stopSound(STATE_AUDIO_NAME.BACKGROUND);
			GameData.extraDataInit();
			state = StartState.loading;
			Application.LoadLevel(2);
		}
		else
		{
			GameData.isFirstTime = true;
			GameData.courseStart = true;
			GameData.setCourse();
			background.active = true;
			ct_audio.stopSound(STATE_AUDIO_NAME.BACKGROUND);
			state = StartState.loading;
			GameData.index = 2;
			Application.LoadLevel(3);
		}
	}
	
	void practiceClick()
	{
		ct_audio.playSound(STATE_AUDIO_NAME.GUI_BUTTON_PRESSED);
		bannerButtons[2].animation.Play("button_banner_pressed");
		if (GameData.currentActivity != null && !GameData.isAddFree)
		{
			GameData.currentActivity.Call("internalHideFeatureView");
		}
		// Direct path loads scene 4 with DIFF 0 and isPractise set; the scene 3 path stores 4 in
		// GameData.index, matching that scene.
		if (GameData.isFirstTime)
		{
			GameData.DIFF = 0;
			GameData.courseStart = false;
			GameData.setCourse();
			background.active = true;
			GameData.isPractise = true;
			ct_audio.stopSound(STATE_AUDIO_NAME.BACKGROUND);
			state = StartState.loading;
			Application.LoadLevel(4);
		}
		else
		{
			GameData.isFirstTime = true;
			GameData.courseStart = true;
			GameData.setCourse();
			background.active = true;
			ct_audio.stopSound(STATE_AUDIO_NAME.BACKGROUND);
			state = StartState.loading;
			GameData.index = 4;
			Application.LoadLevel(3);
		}
	}
	
	void moreGameClick()
	{
		ct_audio.playSound(STATE_AUDIO_NAME.GUI_BUTTON_PRESSED);
		bannerButtons[3].animation.Play("button_banner_pressed");
		
		// Only plays the press feedback and asks the activity for its more-games view; state stays
		// display.
		if (GameData.currentActivity != null)
		{
			GameData.currentActivity.Call("internalShowMoreGame");
		}
	}
	
	void helpClick()
	{
		// helpIndex 0 here versus 1 from the play buttons; scene 5 is loaded with isHelp set.
		GameData.helpIndex = 0;
		ct_audio.playSound(STATE_AUDIO_NAME.GUI_BUTTON_UNPRESSED);
		iconButtons[0].animation.Play("button_icon_unpressed");
		
		if (GameData.currentActivity != null && !GameData.isAddFree)
		{
			GameData.currentActivity.Call("internalHideFeatureView");
		}
		background.active = true;
		GameData.isHelp = true;
		ct_audio.stopSound(STATE_AUDIO_NAME.BACKGROUND);
		state = StartState.loading;
		Application.LoadLevel(5);
	}
	
	void soundClick()
	{
		ct_audio.playSound(STATE_AUDIO_NAME.GUI_BUTTON_UNPRESSED);
		iconButtons[1].animation.Play("button_icon_unpressed");
		
		// The flag is toggled first, then the icon texture and the stored setting follow it, and
		// music restarts or all sound stops to match.
		GameData.isSound = !GameData.isSound;
		
		setSoundButton(GameData.isSound);
		
		GameData.setSound(GameData.isSound);
		
		
		if (GameData.isSound)
		{
			ct_audio.playSound(STATE_AUDIO_NAME.STARTGROUND);
		}
		else
		{
			ct_audio.stopSound(STATE_AUDIO_NAME.ALL_SOUND);
		}
	}
	
	void achivmentClick()
	{
		ct_audio.playSound(STATE_AUDIO_NAME.GUI_BUTTON_UNPRESSED);
		iconButtons[2].animation.Play("button_icon_unpressed");
		
		if (GameData.currentActivity != null)
		{
			GameData.currentActivity.Call("internalDirectToMarket");
		}
	}
	
	bool rateClick()
	{
		
		return true;
	}
	
	void setSoundButton(bool flag)
	{
		// The same texture swap is used at startup so the icon reflects the saved setting.
		iconButtons[1].guiTexture.texture = (flag) ? TT_sound_on : TT_sound_off;
	}
	
	/// <summary>
	/// A press starts when a touch begins or moves into the button's rectangle while it is not
	/// pressed. A click fires only if the touch ends inside it while pressed. Leaving the rectangle
	/// while pressed clears the flag and plays the release animation without a click.
	/// </summary>
	void buttonBehaviour(Touch touch, GameObject button, ref bool pressedFlag, PressMethod press, NormalMethod normal, ClickMethod click)
	{
		if (inArea(touch, button))
		{
			switch(touch.phase)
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
			// Ended outside the rectangle takes the else branch below, so lifting off elsewhere
			// cancels rather than clicks. Stationary and Canceled phases change nothing.
			case TouchPhase.Ended:
				if (pressedFlag)
				{
					pressedFlag = false;	
					click();
				}
				break;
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
	
	bool inArea(Touch touch, GameObject mArea)
	{
		// Comparisons are strict, so a touch exactly on an edge of the screen rectangle counts as
		// outside.
		return (touch.position.x > mArea.guiTexture.GetScreenRect().xMin && touch.position.x <  mArea.guiTexture.GetScreenRect().xMax &&
		   touch.position.y > mArea.guiTexture.GetScreenRect().yMin && touch.position.y <  mArea.guiTexture.GetScreenRect().yMax);
	}
	
	public void OnApplicationFocus(bool flag)
	{
		// Runs on both gaining and losing focus, since flag is not checked.
		if (Application.platform == RuntimePlatform.Android)
		{
			if (GameData.currentActivity != null && !GameData.isAddFree)
			{
				GameData.currentActivity.Call("internalShowFeatureView");
			}
		}
	}
}
