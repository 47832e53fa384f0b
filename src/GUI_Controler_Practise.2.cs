/*
 * Touch- and key-driven pause menu for practice play. Update branches on state: in display it
 * watches the pause button and Escape; in paused it drives the resume, retry and menu buttons; in
 * retry it drives the menu button and the yes/no buttons. Every button goes through
 * buttonBehaviour, which keeps a per-button pressed flag and calls the press, normal or click
 * delegate depending on the touch phase. The click handlers pause or resume CT_Game, the camera
 * and the GestureChecker input flag together, toggle the black background, and the retry and menu
 * choices load a scene.
 */
using UnityEngine;

public class GUI_Controler_Practise : MonoBehaviour 
{
	/// <summary>
	/// Selects which buttons Update listens to; selectPitchType and result fall to the default
	/// branch and ignore all input.
	/// </summary>
	public enum GUI_State{
		display,
		paused,
		selectPitchType,
		result,
		retry
	}

	/// <summary>
	/// Indices shared by BT_pauses, AREA_pauses and flag_pauses, so the same index always refers to
	/// one logical button.
	/// </summary>
	public const int PAUSE_BUTTON_COUNT = 3;
	public const int PAUSE_BUTTON_RESUME = 0;
	public const int PAUSE_BUTTON_RETRY = 1;
	public const int PAUSE_BUTTON_MENU = 2;

	/// <summary>
	/// BT_ entries are the animated visuals and AREA_ entries are the GUITextures whose screen
	/// rects are hit-tested, matched by index.
	/// </summary>
	public GameObject[] BT_pauses = new GameObject[PAUSE_BUTTON_COUNT];
	public GameObject[] AREA_pauses = new GameObject[PAUSE_BUTTON_COUNT];
	/// <summary>
	/// Pressed state per button, kept across frames so a press and its later release or click can
	/// happen in different frames.
	/// </summary>
	public bool[] flag_pauses = new bool[PAUSE_BUTTON_COUNT];

	public const int RETRY_BUTTON_COUNT = 3;
	/// <summary>
	/// Update uses the pause-menu button for Menu in the retry state, so slot 0 of the retry arrays
	/// is not polled.
	/// </summary>
	public const int RETRY_MENU = 0;
	public const int RETRY_BUTTON_YES = 1;
	public const int RETRY_BUTTON_NO = 2;
	public GameObject retryButtons;
	public GameObject menuButtons;
	public GameObject[] BT_retry = new GameObject[RETRY_BUTTON_COUNT];
	public GameObject[] AREA_retry = new GameObject[RETRY_BUTTON_COUNT];
	public bool[] flag_retry = new bool[RETRY_BUTTON_COUNT];
	private string retry_sign_string = "You will lose the boosts that\nyou have brought.  Are  you\nsure to retry ?";
	public GameObject retry_sign;

	public CT_Game ct_game;
	public CT_Audio ct_audio;
	public GameObject BT_pause;
	public bool flag_pause;
	public GameObject blackBackground;//以下が停止中表示される
	public GameObject pauseButtons;
	public CT_Camera ct_camera;

	public GameObject loadingGround;
	public GameObject scoreBackGround;
	
	private bool pausePressed;
	public GUI_State state = GUI_State.display;
	/// <summary>
	/// clickPause clears gc._isInputing and the resume paths set it again, so gestures are ignored
	/// while a menu is open.
	/// </summary>
	public GestureChecker gc;
	/// <summary>
	/// The loading screen starts hidden; the retry and menu handlers turn it on just before loading
	/// a scene.
	/// </summary>
	void Start(){
		loadingGround.SetActiveRecursively(false);
	}

    /// <summary>
    /// On Android losing focus during play opens the pause menu; other states are left alone.
    /// </summary>
    public void OnApplicationFocus(bool flag)
    {
        if(Application.platform == RuntimePlatform.Android && !flag && state == GUI_State.display)
        {
            clickPause();
        }
    }

	/// <summary>
	/// Press and normal receive the button to animate, and click takes no argument; buttonBehaviour
	/// ignores all their return values.
	/// </summary>
	protected delegate bool PressMethod(GameObject button);//関数ポインターっす
	protected delegate bool NormalMethod(GameObject button);//関数ポインターっす
	protected delegate bool ClickMethod();//関数ポインターっす
	
	// Update is called once per frame
	void Update ()
	{
		switch(state){
		case GUI_State.display:
            // Escape opens the pause menu except while the game is in the resulting state.
            if (Input.GetKeyDown(KeyCode.Escape) && ct_game.state != CT_Game.GameState.resulting)
            {
                clickPause();
            }
			if(Input.touchCount>0)
			{
				// Only the first touch is read, and the pause button serves as its own hit area
				// through the single-object overload.
				Touch touch = Input.touches[0];
				//pause行動だけに関連付く
				buttonBehaviour(touch, BT_pause, ref flag_pause,
					pressPause, unpressPause, clickPause);
			}
			break;
		case GUI_State.paused:
			if(Input.GetKeyDown(KeyCode.Escape)){
				resumeClick();
			}
			if(Input.touchCount>0)
			{
				// All three buttons test the same touch each frame, and each keeps its own pressed
				// flag.
				Touch touch = Input.touches[0];
				//pauseメニュのさまざまな行動に関連付く
				buttonBehaviour(touch, BT_pauses[PAUSE_BUTTON_RESUME], 
					AREA_pauses[PAUSE_BUTTON_RESUME], ref flag_pauses[PAUSE_BUTTON_RESUME],
					pauseButtonPress, pauseButtonUnpress, resumeClick);
				
				buttonBehaviour(touch, BT_pauses[PAUSE_BUTTON_RETRY], 
					AREA_pauses[PAUSE_BUTTON_RETRY], ref flag_pauses[PAUSE_BUTTON_RETRY],
					pauseButtonPress, pauseButtonUnpress, retryClick);
				
				buttonBehaviour(touch, BT_pauses[PAUSE_BUTTON_MENU], 
					AREA_pauses[PAUSE_BUTTON_MENU], ref flag_pauses[PAUSE_BUTTON_MENU],
					pauseButtonPress, pauseButtonUnpress, menuClick);
			}
			break;
		case GUI_State.retry:
			// Escape in the retry state acts like Resume, closing every menu and resuming play.
			if(Input.GetKeyDown(KeyCode.Escape)){
                resumeClick();
			}
			if(Input.touchCount>0)
			{
				Touch touch = Input.touches[0];
				//メニュ行動に関連付く
				buttonBehaviour(touch, BT_pauses[PAUSE_BUTTON_MENU], 
					AREA_pauses[PAUSE_BUTTON_MENU], ref flag_pauses[PAUSE_BUTTON_MENU],
					pauseButtonPress, pauseButtonUnpress, menuClick);
				
				buttonBehaviour(touch, BT_retry[RETRY_BUTTON_YES], 
					AREA_retry[RETRY_BUTTON_YES], ref flag_retry[RETRY_BUTTON_YES],
					retryButtonPress, retryButtonUnpress, retryClickYes);
				
				buttonBehaviour(touch, BT_retry[RETRY_BUTTON_NO], 
					AREA_retry[RETRY_BUTTON_NO], ref flag_retry[RETRY_BUTTON_NO],
					retryButtonPress, retryButtonUnpress, retryClickNo);
			}
			break;
		default:
			break;
		}
	}
	
	/// <summary>
	/// Inits this instance.
	/// </summary>
	public virtual void init(){
		// SetActiveRecursively(true) also activates the menus, so hidePause and retryButtonHide
		// must run after it to leave only the pause button showing.
		gameObject.SetActiveRecursively(true);
		BT_pause.SetActiveRecursively(true);
		blackBackground.animation.Play("black_background_move_out");
		
		hidePause();
		retryButtonHide();

        state = GUI_State.display;
	}

	public virtual void hideGUI(){
        // Deactivates every child, then reactivates only the root so this component keeps running,
        // and finally shows the gray overlay, which re-enables blackBackground.
        gameObject.SetActiveRecursively(false);
        gameObject.active = true;
		showBackgroundGray();

	}

	public virtual void showGUI(){
		gameObject.SetActiveRecursively(true);
        blackBackground.animation.Play("black_background_move_out");
	}

	public virtual void showPause(){
		state = GUI_State.paused;
		pauseButtons.SetActiveRecursively(true);
	}
	
	public virtual void hidePause(){
		state = GUI_State.display;
		pauseButtons.SetActiveRecursively(false);
	}

	/// <summary>
	/// 停止ボタンを押しました。
	/// </summary>
	public virtual bool pressPause(GameObject button){
		// Returns false and plays nothing while the pressed clip is still running, so a repeated
		// press does not restart it.
		if(!BT_pause.animation.IsPlaying ("pause_button_pressed"))
		{
			ct_audio.playSound(STATE_AUDIO_NAME.GUI_BUTTON_PRESSED);
			BT_pause.animation.Play ("pause_button_pressed");
			return true;
		}
		return false;
	}

	/// <summary>
	/// 停止ボタンを卸しました。
	/// </summary>
	public virtual bool unpressPause(GameObject button){
		if(!BT_pause.animation.IsPlaying ("pause_button_unpressed"))
		{
			ct_audio.playSound(STATE_AUDIO_NAME.GUI_BUTTON_UNPRESSED);
			BT_pause.animation.Play ("pause_button_unpressed");
			return true;
		}
		return false;
	}
	
	/// <summary>
	/// 停止ボタンをクリックします。
	/// </summary>
	public virtual bool clickPause(){
		// Reached from the pause button, from Escape and from the Android focus handler. It pauses
		// the game, opens the menu over the gray background, stops gesture input and hides the
		// camera.
		ct_game.pause();
		ct_audio.playSound(STATE_AUDIO_NAME.GUI_BUTTON_UNPRESSED);
		
		state = GUI_State.paused;
		showBackgroundGray();
		showPause();	
        gc._isInputing = false;
		// At speed 1000000, the unpressed clip played below jumps straight to its end pose;
		// resumeClick, retryClickNo and menuClick set the speed back to 1.
		foreach(AnimationState state in BT_pause.animation){
			state.speed = 1000000;
		}

		BT_pause.animation.Play("pause_button_unpressed");
		ct_camera.hideCamera();
		return true;
	}
	
	/// <summary>
	/// The background is activated before move_in plays, and the huge speed makes the overlay
	/// appear fully almost at once.
	/// </summary>
	public void showBackgroundGray(){
		foreach(AnimationState state in blackBackground.animation){
			state.speed = 1000000;
		}
		blackBackground.active = true;
		blackBackground.animation.Play("black_background_move_in");
	}
	
	/// <summary>
	/// Leaves blackBackground active and only plays the move-out clip, instantly because of the
	/// raised speed.
	/// </summary>
	public void hideBackgroundGray(){
		foreach(AnimationState state in blackBackground.animation){
			state.speed = 1000000;
		}
        blackBackground.animation.Play("black_background_move_out");
	}
	
	/// <summary>
	/// pause中のmenuのボタンを押しました。
	/// </summary>
	public virtual bool pauseButtonPress(GameObject button){
		// Uses the same guard as pressPause but animates whichever menu button was passed in.
		if(!button.animation.IsPlaying ("pause_button_pressed_2"))
		{
			
			ct_audio.playSound(STATE_AUDIO_NAME.GUI_BUTTON_PRESSED);
			button.animation.Play ("pause_button_pressed_2");
			return true;
		}
		return false;
	}
	
	/// <summary>
	/// pause中のmenuのボタンを卸しました。
	/// </summary>
	public virtual bool pauseButtonUnpress(GameObject button){
		if(!button.animation.IsPlaying ("pause_button_unpressed_2"))
		{
			ct_audio.playSound(STATE_AUDIO_NAME.GUI_BUTTON_UNPRESSED);
			button.animation.Play ("pause_button_unpressed_2");
			return true;
		}
		return false;
	}
	
	/// <summary>
	/// retryボタンを押しました。
	/// </summary>
	public virtual bool retryButtonPress(GameObject button){
		// Same guard pattern for the retry dialog buttons, using their own press clip.
		if(!button.animation.IsPlaying ("retryButtonPress"))
		{
			
			ct_audio.playSound(STATE_AUDIO_NAME.GUI_BUTTON_PRESSED);
			button.animation.Play ("retryButtonPress");
			return true;
		}
		return false;
	}

	public virtual bool retryButtonUnpress(GameObject button){
		if(!button.animation.IsPlaying ("retryButtonUnpress"))
		{
			ct_audio.playSound(STATE_AUDIO_NAME.GUI_BUTTON_UNPRESSED);
			button.animation.Play ("retryButtonUnpress");
			return true;
		}
		return false;
	}

	/// <summary>
	/// pauseメニュを出ます。
	/// </summary>
	public virtual bool resumeClick(){
		// Undoes clickPause: input is back on, both menus are hidden, and the game and camera
		// resume.
		state = GUI_State.display;
        gc._isInputing = true;
		ct_audio.playSound(STATE_AUDIO_NAME.GUI_BUTTON_UNPRESSED);
		BT_pauses[PAUSE_BUTTON_RESUME].animation.Play ("pause_button_unpressed_2");
		
		hidePause();
		retryButtonHide();
		ct_game.resume();
		ct_camera.resumeCamera();
		
		// Pause button clips return to normal speed, while the background keeps its high speed so
		// the overlay clears immediately.
		foreach(AnimationState state in BT_pause.animation){
			state.speed = 1;
		}
		
		foreach(AnimationState state in blackBackground.animation){
			state.speed = 1000000;
		}

		blackBackground.animation.Play("black_background_move_out");
		
		return true;
	}
	
	/// <summary>
	/// retryボタンをクリックします
	/// </summary>
	public virtual bool retryClick(){
		// Closes the menus, resumes CT_Game, swaps the score panel for the loading screen and
		// reloads the currently loaded scene by its index.
		state = GUI_State.display;
		
		retryButtonHide();
		hidePause();
		ct_game.resume();
		
		scoreBackGround.SetActiveRecursively(false);
		
		loadingGround.SetActiveRecursively(true);
		Application.LoadLevel(Application.loadedLevel);
		return true;
	}

	private void retryButtonDisplay(){
		retryButtons.SetActiveRecursively(true);
	}
	
	private void retryButtonHide(){
		retryButtons.SetActiveRecursively(false);
	}
	
	/// <summary>
	/// retryメニュから出ます。
	/// </summary>
	public virtual bool retryClickNo(){
		// Closes the retry dialog and returns straight to play rather than to the pause menu, with
		// the same restores as resumeClick.
		state = GUI_State.display;
		
		ct_audio.playSound(STATE_AUDIO_NAME.GUI_BUTTON_UNPRESSED);
		BT_retry[RETRY_BUTTON_NO].animation.Play ("retryButtonUnpress");//ok
		blackBackground.animation.Play ("black_background_move_out");
		
		foreach(AnimationState state in BT_pause.animation){
			state.speed = 1;
		}
		
		foreach(AnimationState state in blackBackground.animation){
			state.speed = 1000000;
		}
		
		// The yes/no clips are also set to near-instant speed, so their next animation snaps to
		// its end pose.
		foreach(AnimationState state in BT_retry[RETRY_BUTTON_YES].animation){
			state.speed = 1000000;
		}
		
		foreach(AnimationState state in BT_retry[RETRY_BUTTON_NO].animation){
			state.speed = 1000000;
		}
		retryButtonHide();
		hidePause();
        gc._isInputing = true;
		ct_game.resume();
		ct_camera.resumeCamera();	
		
		return true;
	}
	
	/// <summary>
	/// retryメニュから出すypes。
	/// </summary>
	public virtual bool retryClickYes(){
		
		// Same teardown as retryClick, but it loads scene index 1 instead of reloading the current
		// scene.
		state = GUI_State.display;
		retryButtonHide();
		hidePause();
		ct_game.resume();

		scoreBackGround.SetActiveRecursively(false);
		
		loadingGround.SetActiveRecursively(true);
        Application.LoadLevel(1);
		return true;
	}
	
	/// <summary>
	/// pauseメニュからメニュを出ます
	/// </summary>
	public virtual bool menuClick(){
		// Restores the pause button clip speed, resumes the game and loads scene index 0.
		state = GUI_State.display;
		
		ct_audio.playSound(STATE_AUDIO_NAME.GUI_BUTTON_UNPRESSED);
		BT_pauses[PAUSE_BUTTON_MENU].animation.Play ("pause_button_unpressed_2");
		
		foreach(AnimationState state in BT_pause.animation){
			state.speed = 1;
		}
		foreach(AnimationState state in blackBackground.animation){
			state.speed = 1000000;
		}
		
		hidePause();
		retryButtonHide();
		ct_game.resume();
		
		scoreBackGround.SetActiveRecursively(false);
		
		loadingGround.SetActiveRecursively(true);
		Application.LoadLevel(0);
		return true;
	}
	

	
	/// <summary>
	/// 3つ種類解釈です
	/// </summary>
	/// <param name='touch'>
	/// touch信息
	/// </param>
	/// <param name='button'>
	/// ボタン
	/// </param>
	/// <param name='pressedFlag'>
	/// 押しかどうか
	/// </param>
	/// <param name='press'>
	/// 押す解釈を呼び
	/// </param>
	/// <param name='normal'>
	/// 通常状態解釈を呼び
	/// </param>
	/// <param name='click'>
	/// クリックするかどうか
	/// </param>
	protected void buttonBehaviour(Touch touch, GameObject button, 
		ref bool pressedFlag, PressMethod press, 
		NormalMethod normal, ClickMethod click)
	{
		
		// Per-frame handling for one button. Began or Moved inside the area presses once. Ended
		// inside clicks and clears the flag. Any touch outside while pressed releases through
		// normal without clicking. For example, press Resume and slide off: Moved outside calls
		// pauseButtonUnpress, and lifting afterwards does nothing. Stationary inside changes
		// nothing.
		if(inArea(touch, button)){
			switch(touch.phase){
			case TouchPhase.Began:
				if(!pressedFlag){
					pressedFlag = true;
					press(button);
				}
				break;
			case TouchPhase.Moved:
				if(!pressedFlag){
					pressedFlag = true;
					press(button);
				}
				break;
			case TouchPhase.Ended:
				if(pressedFlag){
					pressedFlag = false;
					click.Invoke();
				}
				break;
			}
		}
		else{
			if(pressedFlag){
				pressedFlag = false;
				normal(button);
			}
		}
	}
	
	/// <summary>
	/// 3つ種類解釈です
	/// </summary>
	/// <param name='touch'>
	/// touch信息
	/// </param>
	/// <param name='button'>
	/// ボタン
	/// </param>
	/// <param name='pressedFlag'>
	/// 押しかどうか
	/// </param>
	/// <param name='press'>
	/// 押す解釈を呼び
	/// </param>
	/// <param name='normal'>
	/// 通常状態解釈を呼び
	/// </param>
	/// <param name='click'>
	/// クリックするかどうか
	/// </param>
	protected void buttonBehaviour(Touch touch, GameObject button, GameObject buttonArea,
		ref bool pressedFlag, PressMethod press, 
		NormalMethod normal, ClickMethod click)
	{
		
		// Hit-tests buttonArea but animates button, so the touch target can differ in size or
		// place from the visual.
		if(inArea(touch, buttonArea)){
			switch(touch.phase){
			case TouchPhase.Began:
				if(!pressedFlag){
					pressedFlag = true;
					press(button);
				}
				break;
			case TouchPhase.Moved:
				if(!pressedFlag){
					pressedFlag = true;
					press(button);
				}
				break;
			case TouchPhase.Ended:
				if(pressedFlag){
					pressedFlag = false;
					click.Invoke();
				}
				break;
			}
		}
		else{
			if(pressedFlag){
				pressedFlag = false;
				normal(button);
			}
		}
	}
	
	/// <summary>
	/// 座標がある領域から分かる
	/// </summary>
	/// <param name='touch'>
	/// Touch座標
	/// </param>
	/// <param name='mArea'>
	/// 領域
	/// </param>
	protected bool inArea(Touch touch, GameObject mArea){
		// The bounds are strict, so a touch exactly on an edge counts as outside; both the rect
		// and touch.position are in screen pixels.
		if(touch.position.x > mArea.guiTexture.GetScreenRect().xMin 
			&& touch.position.x < mArea.guiTexture.GetScreenRect().xMax
			&& touch.position.y > mArea.guiTexture.GetScreenRect().yMin
			&& touch.position.y < mArea.guiTexture.GetScreenRect().yMax){
			return true;
		}

		return false;
	}

}
