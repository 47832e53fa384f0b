/*
 * Drives the in-game overlay as a small state machine. Each frame, Update takes the first touch
 * and, depending on state, routes it through buttonBehaviour to the press, unpress and click
 * handlers of the pause, help, pause-menu and retry buttons. Pausing or opening help freezes the
 * game through ct_game, saves the jump setting and the gesture-input flag, grays the screen and
 * hides the camera; resumeClick and retryClickNo put them back. Retry, menu and a confirmed retry
 * end by loading a scene. When an Android activity exists and GameData.isAddFree is false, a
 * feature view is shown on pause or help and hidden on leaving.
 */
using UnityEngine;

public class GUI_Controler : MonoBehaviour {
	/// <summary>
	/// Sizes BT_pauses, AREA_pauses and flag_pauses; the three indices below select the resume,
	/// retry and menu slots.
	/// </summary>
	public const int PAUSE_BUTTON_COUNT = 3;
	
	public const int PAUSE_BUTTON_RESUME = 0;
	public const int PAUSE_BUTTON_RETRY = 1;
	public const int PAUSE_BUTTON_MENU = 2;
	
	// Retry pop-up button
	public const int RETRY_BUTTON_COUNT = 3;
	
	/// <summary>
	/// Indexes into BT_retry, AREA_retry and flag_retry; Update's retry state reads only the YES
	/// and NO slots and takes its menu button from the pause arrays.
	/// </summary>
	public const int RETRY_MENU = 0;
	public const int RETRY_BUTTON_YES = 1;
	public const int RETRY_BUTTON_NO = 2;
	
	/// <summary>
	/// BT_pauses holds the objects that animate, AREA_pauses the GUITextures whose screen rects are
	/// hit-tested, and flag_pauses whether a press is in progress for each button (passed by ref to
	/// buttonBehaviour).
	/// </summary>
	public GameObject[] BT_pauses = new GameObject[PAUSE_BUTTON_COUNT];
	public GameObject[] AREA_pauses = new GameObject[PAUSE_BUTTON_COUNT];
	public bool[] flag_pauses = new bool[PAUSE_BUTTON_COUNT];
	
	// Retry pop-up button
	public GameObject[] BT_retry = new GameObject[RETRY_BUTTON_COUNT];
	public GameObject[] AREA_retry = new GameObject[RETRY_BUTTON_COUNT];
	public bool[] flag_retry = new bool[RETRY_BUTTON_COUNT];
	
	public CT_Game ct_game;
	public CT_Game_Classical ct_game_classical;
	public CT_Audio ct_audio;
	
	public GameObject BT_pause;
	/// <summary>
	/// Press-in-progress flag for BT_pause, which is hit-tested on its own rect through the
	/// single-object overload.
	/// </summary>
	public bool flag_pause;
	
	public GameObject blackBackground;
	public GameObject pauseButtons;
	
	public CT_Camera ct_camera;
	
	public GameObject loadingGround;
	public GameObject scoreBackGround;
	public GameObject retryButtons;
	
	public GameObject menuButtons;
	
	public GestureChecker gc;
	
	public GameObject retry_sign;
	
	/// <summary>
	/// Update reacts only in display, paused and retry; in any other state, such as help or
	/// everyInner, no touches are routed here.
	/// </summary>
	public enum GUI_State{
		display=0, paused, selectPitchType, result, retry, everyInner, help
	}
	
	
	/// <summary>
	/// Value of ct_game.exchangeJump captured by clickPause or helpClick, written back by
	/// resumeGameState.
	/// </summary>
	private int oldGameState;
	
	
	public GameObject helpButton;
	public bool helpFlag;
	public GUI_Help gui_help;
	
	private GUI_State helpOldState;
	
	/// <summary>
	/// Put into retry_sign only when retryClick takes the confirmation path.
	/// </summary>
	private string retry_sign_string = "You will lose the boosts that\nyou have brought.  Are  you\nsure to retry ?";
	
	public GUI_State state;
	
	private bool pausePressed;
	
	/// <summary>
	/// gc._isInputing as it was when pause or help opened; resume paths set input back to true only
	/// if this is true.
	/// </summary>
	public bool oldGCInput;
	
	void Start () {
		// The loading screen stays hidden until a retry or menu action turns it on just before a
		// scene load.
		loadingGround.SetActiveRecursively(false);
	}
	
	public void OnApplicationPause(bool flag){
		// Only from display, so an already open pause, help or retry screen is not reset when the
		// app is backgrounded.
		if(flag && state == GUI_State.display){
				clickPause();
		}
	}
	
	public void OnApplicationFocus(bool flag){
		// Losing focus during play opens the pause menu the same way.
		if(!flag && state == GUI_State.display){
			clickPause();
		}	
	}
	
	#region Update
	// Update is called once per frame
	void Update () {
		switch(this.state){
		case GUI_State.display:
			if(Input.GetKeyDown(KeyCode.Escape)){
				clickPause();
			}
			// Only the first touch is read; extra fingers are ignored.
			if(Input.touchCount > 0){
			
				Touch touch = Input.touches[0];
				
				buttonBehaviour(touch, helpButton, ref helpFlag, new PressMethod(pressHelp), new NormalMethod(unpressHelp), new ClickMethod(helpClick));
			
			
				buttonBehaviour(touch, BT_pause, ref flag_pause, new PressMethod(pressPause), new NormalMethod(unpressPause), new ClickMethod(clickPause));
			}
		
			
			break;
		
		case GUI_State.paused:
			if(Input.GetKeyDown(KeyCode.Escape)){
				resumeClick();
			}
			if(Input.touchCount > 0){
			// if there is any touch on the screen
				Touch touch = Input.touches[0];
		
		        // The AREA object is hit-tested while the BT object plays the press animation.
		        buttonBehaviour(touch, BT_pauses[PAUSE_BUTTON_RESUME], AREA_pauses[PAUSE_BUTTON_RESUME], ref flag_pauses[PAUSE_BUTTON_RESUME], new PressMethod(pauseButtonPress), new NormalMethod(pauseButtonUnpress), new ClickMethod(resumeClick));
				
				buttonBehaviour(touch, BT_pauses[PAUSE_BUTTON_RETRY], AREA_pauses[PAUSE_BUTTON_RETRY], ref flag_pauses[PAUSE_BUTTON_RETRY], new PressMethod(pauseButtonPress), new NormalMethod(pauseButtonUnpress), new ClickMethod(retryClick));

				buttonBehaviour(touch, BT_pauses[PAUSE_BUTTON_MENU], AREA_pauses[PAUSE_BUTTON_MENU], ref flag_pauses[PAUSE_BUTTON_MENU], new PressMethod(pauseButtonPress), new NormalMethod(pauseButtonUnpress), new ClickMethod(menuClick));
			}
			break;
			
		
		case GUI_State.retry:
			// Escape here resumes play directly rather than going back to the pause menu.
			if(Input.GetKeyDown(KeyCode.Escape)){
				resumeClick();
			}
			if(Input.touchCount > 0){
			// if there is any touch on the screen
				Touch touch = Input.touches[0];
		
				// The menu button stays usable beside Yes and No because retryClick activates
				// menuButtons.
				buttonBehaviour(touch, BT_pauses[PAUSE_BUTTON_MENU], AREA_pauses[PAUSE_BUTTON_MENU], ref flag_pauses[PAUSE_BUTTON_MENU], new PressMethod(pauseButtonPress), new NormalMethod(pauseButtonUnpress), new ClickMethod(menuClick));

				buttonBehaviour(touch, BT_retry[RETRY_BUTTON_YES], AREA_retry[RETRY_BUTTON_YES], ref flag_retry[RETRY_BUTTON_YES], new PressMethod(retryButtonPress), new NormalMethod(retryButtonUnpress), new ClickMethod(retryClickYes));

				buttonBehaviour(touch, BT_retry[RETRY_BUTTON_NO], AREA_retry[RETRY_BUTTON_NO], ref flag_retry[RETRY_BUTTON_NO], new PressMethod(retryButtonPress), new NormalMethod(retryButtonUnpress), new ClickMethod(retryClickNo));
			}
			break;
		}
	}
	#endregion
	
	#region Public
	public virtual void init(){
		// Everything is activated first, then the background, pause menu and retry popup are
		// turned off selectively.
		gameObject.SetActiveRecursively(true);
		
		BT_pause.SetActiveRecursively(true);
		
		blackBackground.active = false;
		
		hidePause();
		
		retryButtonHide();
		
		state = GUI_State.display;
	}
	
	public virtual void hideGUI(){
		// Deactivates all children, then reactivates only this object so its own Update keeps
		// running.
		gameObject.SetActiveRecursively(false);
		
		gameObject.active = true;
		
		// Reactivates blackBackground, which the recursive deactivation just switched off.
		showBackgroundGray();
	}
	
	public virtual void showGUI(){
		// Unlike hideGUI, this leaves the gray background off.
		gameObject.SetActiveRecursively(true);
		
		blackBackground.active = false;
	}
	
	public virtual void showPause(){
		state = GUI_State.paused;
		
		pauseButtons.SetActiveRecursively(true);
	}
	
	public virtual void hidePause(){
		state = GUI_State.display;
		
		pauseButtons.SetActiveRecursively(false);
	}
	
	public virtual bool pressPause(GameObject button){
		// Returns true when the clip starts and false if it is already playing, so a held finger
		// does not restart it or repeat the sound; buttonBehaviour ignores the result.
		if(!BT_pause.animation.IsPlaying("pause_button_pressed")){
			ct_audio.playSound(STATE_AUDIO_NAME.GUI_BUTTON_PRESSED);
			
			BT_pause.animation.Play("pause_button_pressed");
			
			return true;
			
		}
		else{
			return false;
		}
	}
	
	public virtual bool unpressPause(GameObject button){
		if(!BT_pause.animation.IsPlaying("pause_button_unpressed")){
			ct_audio.playSound(STATE_AUDIO_NAME.GUI_BUTTON_UNPRESSED);
			
			BT_pause.animation.Play("pause_button_unpressed");
			
			return true;
			
		}
		else{
			return false;
		}
	}
	
	/// <summary>
	/// The help button reuses the pause button's clip names.
	/// </summary>
	public virtual bool pressHelp(GameObject button){
		if(!helpButton.animation.IsPlaying("pause_button_pressed")){
			ct_audio.playSound(STATE_AUDIO_NAME.GUI_BUTTON_PRESSED);
			helpButton.animation.Play("pause_button_pressed");
			
			return true;
		}else{
			return false;
		}
	}
	
	public virtual bool unpressHelp(GameObject button){
		if(!helpButton.animation.IsPlaying("pause_button_unpressed")){
			ct_audio.playSound(STATE_AUDIO_NAME.GUI_BUTTON_UNPRESSED);
			helpButton.animation.Play("pause_button_unpressed");
			
			return true;
		}else{
			return false;
		}
	}
	
	#endregion
	
	#region helpClick Help 
	public bool helpClick(){
		// Unlike clickPause, this records gc._isInputing but does not clear it. Setting state to
		// help stops Update from routing touches; leaving goes through helpBackClick, which calls
		// resumeClick.
		ct_game.pause();
		oldGCInput = gc._isInputing;
		oldGameState = ct_game.exchangeJump;
		// Jumping is blocked while the overlay is open; oldGameState restores it later.
		ct_game.exchangeJump = ct_game.NOT_ALLOW_JUMP;
		showBackgroundGray();
		ct_camera.hideCamera();
		
		if(GameData.currentActivity != null){
			if(!GameData.isAddFree)
				GameData.currentActivity.Call("internalShowFeatureView");
		}
		
		gui_help.helpInit();
		ct_audio.playSound(STATE_AUDIO_NAME.GUI_BUTTON_UNPRESSED);
		state = GUI_State.help;
		return true;
	}
	
	public void helpBackClick(){
		// Shrinks the help button to zero scale before resuming.
		helpButton.transform.localScale = Vector3.zero;
		resumeClick();
	}
	#region Pause
	public virtual bool clickPause (){
		// The game is paused before anything else; showPause below sets state to paused again and
		// shows the pause buttons.
		ct_game.pause();
		ct_audio.playSound(STATE_AUDIO_NAME.GUI_BUTTON_UNPRESSED);
		state = GUI_State.paused;
		oldGameState = ct_game.exchangeJump;
		ct_game.exchangeJump = ct_game.NOT_ALLOW_JUMP;
		showBackgroundGray();
		showPause();
		oldGCInput = gc._isInputing;
		gc._isInputing = false;
		
		// A speed of 1000000 makes the clip finish almost at once, so the pause button snaps to
		// its unpressed pose; resume, retry and menu set it back to 1.
		foreach(AnimationState anims in BT_pause.animation){
			anims.speed = 1000000;
		}
		BT_pause.animation.Play("pause_button_unpressed");
		
		ct_camera.hideCamera();
		
		if(GameData.currentActivity != null){
			if(!GameData.isAddFree)
				GameData.currentActivity.Call("internalShowFeatureView");
		}
		
		return true;
	}
	
	public void showBackgroundGray(){
		// The move-in clip runs at huge speed, so the background appears already in place.
		foreach(AnimationState anims in blackBackground.animation){
			anims.speed = 1000000;
		}
		blackBackground.active = true;
		blackBackground.animation.Play("black_background_move_in");
	}
	
	public void hideBackgroundGray(){
		blackBackground.active = false;
	}
	
	public virtual bool pauseButtonPress(GameObject button){
		if(!button.animation.IsPlaying("pause_button_pressed_2")){
			ct_audio.playSound(STATE_AUDIO_NAME.GUI_BUTTON_PRESSED);
			
			button.animation.Play("pause_button_pressed_2");
			
			return true;
			
		}
		else{
			return false;
		}
	}
	
	public virtual bool pauseButtonUnpress(GameObject button){
		if(!button.animation.IsPlaying("pause_button_unpressed_2")){
			ct_audio.playSound(STATE_AUDIO_NAME.GUI_BUTTON_UNPRESSED);
			
			button.animation.Play("pause_button_unpressed_2");
			
			return true;
			
		}
		else{
			return false;
		}
	}
	
	public virtual bool retryButtonPress(GameObject button){
		if(!button.animation.IsPlaying("retryButtonPress")){
			ct_audio.playSound(STATE_AUDIO_NAME.GUI_BUTTON_PRESSED);
			
			button.animation.Play("retryButtonPress");
			
			return true;
			
		}
		else{
			return false;
		}
	}
	
	public virtual bool retryButtonUnpress(GameObject button){
		if(!button.animation.IsPlaying("retryButtonUnpress")){
			ct_audio.playSound(STATE_AUDIO_NAME.GUI_BUTTON_UNPRESSED);
			button.animation.Play("retryButtonUnpress");
			
			return true;
			
		}
		else{
			return false;
		}
	}
	
	/// <summary>
	/// Called through Invoke 0.2 s after a resume, so jumping stays blocked for that delay.
	/// </summary>
	private void resumeGameState(){
		ct_game.exchangeJump = oldGameState;
	}
	
	public virtual bool resumeClick(){
		state = GUI_State.display;
		
		// Invoke uses the method name as a string, so renaming resumeGameState silently breaks the
		// restore.
		Invoke("resumeGameState", 0.2f);
		
		// Input is restored only if it was active when the pause or help happened. oldGCInput is
		// set in clickPause and in helpClick.
		if(oldGCInput){
			gc._isInputing = true;
		}
		
		ct_audio.playSound(STATE_AUDIO_NAME.GUI_BUTTON_UNPRESSED);
		BT_pauses[PAUSE_BUTTON_RESUME].animation.Play("pause_button_unpressed_2");
		
		hidePause();
		retryButtonHide();
		
		ct_game.resume();
		
		ct_camera.resumeCamera();
		
		foreach(AnimationState anims in BT_pause.animation){
			anims.speed = 1;
		}
		
		// Background clips stay fast although the background is deactivated below.
		foreach(AnimationState anims in blackBackground.animation){
			anims.speed = 1000000;
		}
		
		if(GameData.currentActivity != null){
			if(!GameData.isAddFree)
				GameData.currentActivity.Call("internalHideFeatureView");
		}
		
		blackBackground.active = false;
		
		return true;
	}
	
	public virtual bool retryClick(){
		// DIFF == 0 opens the Yes/No confirmation; any other value skips it and reloads the
		// current level after 0.5 s.
		if (GameData.DIFF == 0) {
			state = GUI_State.retry;
			ct_audio.playSound(STATE_AUDIO_NAME.GUI_BUTTON_UNPRESSED);

			BT_pauses [PAUSE_BUTTON_RETRY].animation.Play ("pause_button_unpressed_2");

			retryButtonDisplay ();

			foreach (AnimationState anims in BT_pause.animation) {
				anims.speed = 1;
			}

			foreach (AnimationState anims in blackBackground.animation) {
				anims.speed = 1000000;
			}

			foreach (AnimationState anims in BT_retry[RETRY_BUTTON_YES].animation) {
				anims.speed = 1000000;
			}
			foreach (AnimationState anims in BT_retry[RETRY_BUTTON_NO].animation) {
				anims.speed = 1000000;
			}

			pauseButtons.SetActiveRecursively (false);

			menuButtons.SetActiveRecursively (true);

			retry_sign.guiText.text = retry_sign_string;
			// Both confirmation buttons start at zero scale right after being activated.
			BT_retry[RETRY_BUTTON_NO].transform.localScale = new Vector3(0f, 0f, 0f);
			BT_retry[RETRY_BUTTON_YES].transform.localScale = new Vector3(0f, 0f, 0f);
		}
		else {
			ct_audio.playSound (STATE_AUDIO_NAME.GUI_BUTTON_UNPRESSED);
			
			BT_pauses [PAUSE_BUTTON_RETRY].animation.Play ("pause_button_unpressed_2");

			foreach (AnimationState anims in BT_pause.animation) {
				anims.speed = 1;
			}

			foreach (AnimationState anims in blackBackground.animation) {
				anims.speed = 1000000;
			}
			
			hidePause ();
			
			ct_game.resume ();
			
			// All audio is stopped before the reload.
			ct_audio.stopSound(STATE_AUDIO_NAME.ALL_SOUND);
			
			if(GameData.currentActivity != null){
				if(!GameData.isAddFree)
					GameData.currentActivity.Call("internalHideFeatureView");
			}
			
			scoreBackGround.SetActiveRecursively(false);
			loadingGround.SetActiveRecursively(true);
			
			// everyInner has no Update case, so no touch can start another action while the reload
			// waits.
			state = GUI_State.everyInner;
			Invoke("retryEasy", 0.5f);
		}
		return true;
	}
	private void retryEasy(){
		// Reloads the running scene by its index.
		Application.LoadLevel(Application.loadedLevel);
	}
	
	private void retryButtonDisplay(){
		retryButtons.SetActiveRecursively(true);
	}
	
	private void retryButtonHide(){
		retryButtons.SetActiveRecursively(false);
	}
	
	/// <summary>
	/// Same restore path as resumeClick (jump after 0.2 s, input if it was active, camera, feature
	/// view), plus the No button's release animation.
	/// </summary>
	public virtual bool retryClickNo(){
		state = GUI_State.display;
		
		Invoke("resumeGameState", 0.2f);
		
		
		ct_audio.playSound(STATE_AUDIO_NAME.GUI_BUTTON_UNPRESSED);
		
		BT_retry[RETRY_BUTTON_NO].animation.Play("retryButtonUnpress");
		
		blackBackground.active = false;
		
		foreach(AnimationState anims in BT_pause.animation){
			anims.speed = 1;
		}
		
		foreach(AnimationState anims in blackBackground.animation){
			anims.speed = 1000000;
		}
		
		foreach(AnimationState anims in BT_retry[RETRY_BUTTON_YES].animation){
			anims.speed = 1000000;
		}
		foreach(AnimationState anims in BT_retry[RETRY_BUTTON_NO].animation){
			anims.speed = 1000000;
		}
		
		retryButtonHide();
		hidePause();

		if(oldGCInput){
			gc._isInputing = true;
		}
		
		ct_game.resume();
		ct_camera.resumeCamera();
		
		if(GameData.currentActivity != null){
			if(!GameData.isAddFree)
				GameData.currentActivity.Call("internalHideFeatureView");
		}
		
		return true;
	}
	
	/// <summary>
	/// Loads scene 1, or scene 6 with yLoadingIndex 1 when the activity's internalCheckIsGalaxyY
	/// returns true. menuClick sets 0 on the same path, so the value tells scene 6 which caller
	/// sent it there.
	/// </summary>
	public virtual bool retryClickYes(){
		state = GUI_State.display;
		
		retryButtonHide();
		hidePause();
	
		ct_game.resume();
		
		scoreBackGround.SetActiveRecursively(false);
		loadingGround.SetActiveRecursively(true);
		
		ct_audio.stopSound(STATE_AUDIO_NAME.ALL_SOUND);
		
		if(GameData.currentActivity != null){
			if(!GameData.isAddFree)
				GameData.currentActivity.Call("internalHideFeatureView");
		}
		
		if(GameData.currentActivity != null){
			if(GameData.currentActivity.Call<bool>("internalCheckIsGalaxyY")){
				GameData.yLoadingIndex = 1;
				Application.LoadLevel(6);
			}
			else{
				Application.LoadLevel(1);
			}
		}
		else{
			Application.LoadLevel(1);
		}
		
		

		return true;
	}
	
	/// <summary>
	/// Goes to scene 0, or to scene 6 with yLoadingIndex 0 under the same activity check as
	/// retryClickYes.
	/// </summary>
	public virtual bool menuClick(){
		state = GUI_State.display;
		
		ct_audio.playSound(STATE_AUDIO_NAME.GUI_BUTTON_UNPRESSED);
		BT_pauses[PAUSE_BUTTON_MENU].animation.Play("pause_button_unpressed_2");
		
		foreach(AnimationState anims in BT_pause.animation){
			anims.speed = 1;
		}
		
		foreach(AnimationState anims in blackBackground.animation){
			anims.speed = 1000000;
		}
		
		hidePause();
		
		retryButtonHide();

		ct_game.resume ();
		
		ct_audio.stopSound(STATE_AUDIO_NAME.ALL_SOUND);
		
		scoreBackGround.SetActiveRecursively(false);
		loadingGround.SetActiveRecursively(true);
		
		if(GameData.currentActivity != null){
			if(!GameData.isAddFree)
				GameData.currentActivity.Call("internalHideFeatureView");
		}
		
		
		
		if(GameData.currentActivity != null){
			if(GameData.currentActivity.Call<bool>("internalCheckIsGalaxyY")){
				GameData.yLoadingIndex = 0;
				Application.LoadLevel(6);
			}
			else{
				Application.LoadLevel(0);
			}
		}
		else{
			Application.LoadLevel(0);
		}
		
		return true;
	}
	#endregion
	#endregion
	
	#region Private
	/// <summary>
	/// press and normal receive the animated button, and click takes nothing; buttonBehaviour
	/// discards every return value.
	/// </summary>
	protected delegate bool PressMethod(GameObject button);
	protected delegate bool NormalMethod(GameObject button);
	protected delegate bool ClickMethod();
	
	/// <summary>
	/// A touch that begins or rests inside presses once; Ended inside clicks only if a press was
	/// recorded. Sliding outside clears the flag and calls normal, so releasing off the button
	/// never clicks. Moved and Canceled inside change nothing.
	/// </summary>
	protected void buttonBehaviour(Touch touch, GameObject button, ref bool pressedFlag, PressMethod press, NormalMethod normal, ClickMethod click){
		if(inArea(touch,button)){
			switch (touch.phase) {   
				// if finger press the screen
				case TouchPhase.Began:
					if(!pressedFlag){
						pressedFlag = true;
					
						press(button);
					}
					break; 
				case TouchPhase.Stationary:
					if(!pressedFlag){
						pressedFlag = true;
					
						press(button);
					}
					break;
				// if finger leaves the screen	
				case TouchPhase.Ended:
					if(pressedFlag){
						pressedFlag = false;
						
						click();
					}
					break; 
			}
		}
		else if(pressedFlag){
				pressedFlag = false;
				
				normal(button);
		}
	}
	
	/// <summary>
	/// Same logic, but the hit test uses buttonArea while press and normal animate button, so the
	/// touch zone can differ from the visual.
	/// </summary>
	protected void buttonBehaviour(Touch touch, GameObject button, GameObject buttonArea, ref bool pressedFlag, PressMethod press, NormalMethod normal, ClickMethod click){
		if(inArea(touch,buttonArea)){
			switch (touch.phase) {   
				// if finger press the screen
				case TouchPhase.Began:
					if(!pressedFlag){
						pressedFlag = true;
					
						press(button);
					}
					break; 
				case TouchPhase.Stationary:
					if(!pressedFlag){
						pressedFlag = true;
					
						press(button);
					}
					break;
				// if finger leaves the screen	
				case TouchPhase.Ended:
					if(pressedFlag){
						pressedFlag = false;
						
						click();
					}
					break; 
			}
		}
		else if(pressedFlag){
				pressedFlag = false;
				
				normal(button);
		}
	}
	
	protected bool inArea(Touch touch, GameObject mArea){
		// Strict comparisons: a touch exactly on an edge counts as outside. GetScreenRect and
		// Touch.position both use pixel coordinates with the origin at the bottom left.
		return (touch.position.x > mArea.guiTexture.GetScreenRect().xMin && 
				touch.position.x < mArea.guiTexture.GetScreenRect().xMax && 
				touch.position.y > mArea.guiTexture.GetScreenRect().yMin && 
				touch.position.y < mArea.guiTexture.GetScreenRect().yMax);
	}
	#endregion
	
	
}
