/*
 * Runs the practice mode's touch GUI as a small state machine held in the state field. Each frame,
 * Update reads only the first touch and passes it, for the current state, to buttonBehaviour.
 * buttonBehaviour turns touch phases and a per-button pressed flag into press, release and click
 * callbacks. clickPause freezes the game and camera, saves and turns off gesture input, and shows
 * the pause options. resumeClick and retryClickNo restore what clickPause changed, while
 * retryClick, retryClickYes and menuClick show the loading screen and load another scene.
 */
using UnityEngine;

public class GUI_Controler_practise : MonoBehaviour
{
    public enum GUI_State_practise
    {
        /// <summary>
        /// Update handles input only in display, paused and retry. In selectPitchType, result or
        /// everyInner no touch or Escape is processed, and retryClick uses everyInner to block
        /// input while the scene reloads.
        /// </summary>
        display, paused, selectPitchType, result, retry , everyInner
    };
    /// <summary>
    /// buttonBehaviour ignores the bool returned by these callbacks, so returning false only skips
    /// the animation and sound inside the handler.
    /// </summary>
    protected delegate bool PressMethod(GameObject button);
    protected delegate bool NormalMethod(GameObject button);
    protected delegate bool ClickMethod();
    /// <summary>
    /// Indexes into BT_pauses, AREA_pauses and flag_pauses, which must keep the same slot order.
    /// </summary>
    public const int PAUSE_BUTTON_COUNT = 3;
    public const int PAUSE_BUTTON_RESUME = 0;
    public const int PAUSE_BUTTON_RETRY = 1;
    public const int PAUSE_BUTTON_MENU = 2;
    /// <summary>
    /// Indexes into BT_retry, AREA_retry and flag_retry. In retry state, Update uses only the YES
    /// and NO slots; its menu button comes from the pause arrays.
    /// </summary>
    public const int RETRY_BUTTON_COUNT = 3;
    public const int RETRY_MENU = 0;
    public const int RETRY_BUTTON_YES = 1;
    public const int RETRY_BUTTON_NO = 2;
    /// <summary>
    /// 遊戲計時控制器
    /// </summary>
    public CT_Game ct_game;
    /// <summary>
    /// 聲音控制器
    /// </summary>
    public CT_Audio ct_audio;
    /// <summary>
    /// 暫停按鈕指向區域
    /// </summary>
    public GameObject BT_pause;
    /// <summary>
    /// 暫停按鈕指向區域
    /// </summary>
    public GameObject[] BT_pauses = new GameObject[PAUSE_BUTTON_COUNT];
    /// <summary>
    /// 暫停按鈕
    /// </summary>
    public GameObject[] AREA_pauses = new GameObject[PAUSE_BUTTON_COUNT];
    /// <summary>
    /// 暫停按鈕按壓狀態
    /// </summary>
    public bool flag_pause = false;
    /// <summary>
    /// 暫停按鈕按壓狀態
    /// </summary>
    public bool[] flag_pauses = new bool[PAUSE_BUTTON_COUNT];
    /// <summary>
    /// 背景黑色材質
    /// </summary>
    public GameObject blackBackground;
    /// <summary>
    /// 暫停按鈕組
    /// </summary>
    public GameObject pauseButtons;
    /// <summary>
    /// 攝影機控制器
    /// </summary>
    public CT_Camera ct_camera;
    /// <summary>
    /// 讀取畫面
    /// </summary>
    public GameObject loadingGround;
    /// <summary>
    /// 得分畫面
    /// </summary>
    public GameObject scoreBackGround;
    /// <summary>
    /// 重試按鈕組
    /// </summary>
    public GameObject retryButtons;
    /// <summary>
    /// Visual retry buttons that get the press and release animations.
    /// </summary>
    public GameObject[] BT_retry = new GameObject[RETRY_BUTTON_COUNT];
    /// <summary>
    /// Hit rectangles for the retry buttons, read through their guiTexture by inArea.
    /// </summary>
    public GameObject[] AREA_retry = new GameObject[RETRY_BUTTON_COUNT];
    /// <summary>
    /// 主選單按鈕組
    /// </summary>
    public GameObject menuButtons;
    /// <summary>
    /// Per-button pressed flags passed by ref into buttonBehaviour, so the flag outlives a single
    /// frame.
    /// </summary>
    public bool[] flag_retry = new bool[RETRY_BUTTON_COUNT];
    /// <summary>
    /// 手勢偵測器
    /// </summary>
    public GestureChecker gc;
    /// <summary>
    /// 判斷是暫停按了幾次
    /// </summary>
    private bool pausePressed;

    /// <summary>
    /// 目前的介面狀態
    /// </summary>
    public GUI_State_practise state;
    /// <summary>
    /// 舊的曲球輸入辨識狀態
    /// </summary>
    public bool oldGCInput;

    public GameObject retry_sign;
    /// <summary>
    /// 正確曲球選項欄的物件
    /// </summary>
    public GameObject correctGestureSelect;
    /// <summary>
    /// 正確曲球背景視窗
    /// </summary>
    public GameObject correctGestureBackGround;
    /// <summary>
    /// 正確曲球按下旗標
    /// </summary>
    public bool correctGestureFlag;


    /// <summary>
    /// 遊戲開始時初始化
    /// </summary>
    void Start()
    {
        // The loading screen stays hidden until retry or menu turns it back on just before a scene
        // load.
        loadingGround.SetActiveRecursively(false);
        // The checkbox mirrors the shared GameData setting, so it shows the value left by an
        // earlier scene.
        if (GameData.correctGesture == true)
            correctGestureSelect.active = true;
        else
            correctGestureSelect.active = false;
    }

    public void OnApplicationPause(bool flag)
    {
        // Going to the background or losing focus while in display pauses the game. In every other
        // state this does nothing, so repeated events never stack pauses.
        if (flag && state == GUI_State_practise.display)
            clickPause();
    }

    /// <summary>
    /// flag is false when focus is lost. clickPause sets state to paused, so a focus event right
    /// after a pause event triggers only one pause.
    /// </summary>
    public void OnApplicationFocus(bool flag)
    {
        if (!flag && state == GUI_State_practise.display)
            clickPause();
    }

    /// <summary>
    /// 每一幀的偵測判斷按鈕按下或釋放事件
    /// 並做好做壞的動作
    /// </summary>
    void Update()
    {
        switch (state)
        {
            case GUI_State_practise.display:
                // Escape pauses unless CT_Game is already in its resulting state.
                if (Input.GetKeyDown(KeyCode.Escape) && ct_game.state != CT_Game.GameState.resulting)
                    clickPause();
                if (Input.touchCount > 0)
                {
                    // Only the first touch is used; further fingers are ignored.
                    Touch mTouch = Input.touches[0];
                    // The pause button is its own hit area, using the overload without a separate
                    // area object.
                    buttonBehaviour(mTouch, BT_pause, ref flag_pause, new PressMethod(pressPause), new NormalMethod(unpressPause), new ClickMethod(clickPause));
                    // The press and release handlers for the correct-gesture bar do nothing, so
                    // only a completed tap (correctClick) has an effect.
                    buttonBehaviour(mTouch, correctGestureBackGround, ref correctGestureFlag, new PressMethod(pressPauseSelect), new NormalMethod(unpressPauseSelect), new ClickMethod(correctClick));
                }
                break;

            case GUI_State_practise.paused:
                if (Input.GetKeyDown(KeyCode.Escape))
                    resumeClick();
                if (Input.touchCount > 0)
                {
                    Touch mTouch = Input.touches[0];
                    // Each option is hit-tested against its AREA object, while the animation plays
                    // on the matching BT object.
                    buttonBehaviour(mTouch, BT_pauses[PAUSE_BUTTON_RESUME], AREA_pauses[PAUSE_BUTTON_RESUME], ref flag_pauses[PAUSE_BUTTON_RESUME], new PressMethod(pauseButtonPress), new NormalMethod(pauseButtonUnpress), new ClickMethod(resumeClick));
                    buttonBehaviour(mTouch, BT_pauses[PAUSE_BUTTON_RETRY], AREA_pauses[PAUSE_BUTTON_RETRY], ref flag_pauses[PAUSE_BUTTON_RETRY], new PressMethod(pauseButtonPress), new NormalMethod(pauseButtonUnpress), new ClickMethod(retryClick));
                    buttonBehaviour(mTouch, BT_pauses[PAUSE_BUTTON_MENU], AREA_pauses[PAUSE_BUTTON_MENU], ref flag_pauses[PAUSE_BUTTON_MENU], new PressMethod(pauseButtonPress), new NormalMethod(pauseButtonUnpress), new ClickMethod(menuClick));
                }
                break;

            case GUI_State_practise.retry:
                // Escape in retry state goes straight back to the game through resumeClick.
                if (Input.GetKeyDown(KeyCode.Escape))
                    resumeClick();
                if (Input.touchCount > 0)
                {
                    Touch mTouch = Input.touches[0];
                    buttonBehaviour(mTouch, BT_pauses[PAUSE_BUTTON_MENU], AREA_pauses[PAUSE_BUTTON_MENU], ref flag_pauses[PAUSE_BUTTON_MENU], new PressMethod(pauseButtonPress), new NormalMethod(pauseButtonUnpress), new ClickMethod(menuClick));
                    buttonBehaviour(mTouch, BT_retry[RETRY_BUTTON_YES], AREA_retry[RETRY_BUTTON_YES], ref flag_retry[RETRY_BUTTON_YES], new PressMethod(retryButtonPress), new NormalMethod(retryButtonUnpress), new ClickMethod(retryClickYes));
                    buttonBehaviour(mTouch, BT_retry[RETRY_BUTTON_NO], AREA_retry[RETRY_BUTTON_NO], ref flag_retry[RETRY_BUTTON_NO], new PressMethod(retryButtonPress), new NormalMethod(retryButtonUnpress), new ClickMethod(retryClickNo));
                }
                break;
        }
    }

    /// <summary>
    /// 遊戲初始化
    /// </summary>
    public virtual void init()
    {
        // Activating the whole tree also turns on the pause buttons and black background. They
        // must be hidden afterwards, so this order matters.
        gameObject.SetActiveRecursively(true);
        BT_pause.SetActiveRecursively(true);
        blackBackground.active = false;
        hidePause();
        retryButtonHide();
        state = GUI_State_practise.display;
    }

    //隱藏UI畫面
    public virtual void hideGUI()
    {
        // Deactivates every child, then reactivates only the root so this component keeps
        // receiving Update calls. The gray background is switched back on afterwards.
        gameObject.SetActiveRecursively(false);
        gameObject.active = true;
        showBackgroundGray();
    }

    //回復UI畫面
    public virtual void showGUI()
    {
        gameObject.SetActiveRecursively(true);
        blackBackground.active = false;
    }

    //顯示暫停控制項
    public virtual void showPause()
    {
        // Setting state here makes Update's paused branch handle input from the next frame on.
        state = GUI_State_practise.paused;
        pauseButtons.SetActiveRecursively(true);
    }

    //隱藏暫停控制項
    public virtual void hidePause()
    {
        state = GUI_State_practise.display;
        pauseButtons.SetActiveRecursively(false);
    }

    //按下暫停鈕
    public virtual bool pressPause(GameObject button)
    {
        // Starts the animation and sound only if the press animation is not already playing, so
        // repeated Began and Moved events don't restart it.
        if (BT_pause.animation.IsPlaying("pause_button_pressed") == false)
        {
            ct_audio.playSound(STATE_AUDIO_NAME.GUI_BUTTON_PRESSED);
            BT_pause.animation.Play("pause_button_pressed");
            return true;
        }
        else
            return false;
    }

    //按下選擇曲球欄
    public virtual bool pressPauseSelect(GameObject button)
    {
        return true;
    }

    //放開選擇曲球欄
    public virtual bool unpressPauseSelect(GameObject button)
    {
        return true;
    }

    //放開暫停鈕
    public virtual bool unpressPause(GameObject button)
    {
        if (BT_pause.animation.IsPlaying("pause_button_unpressed") == false)
        {
            ct_audio.playSound(STATE_AUDIO_NAME.GUI_BUTTON_UNPRESSED);
            BT_pause.animation.Play("pause_button_unpressed");
            return true;
        }
        else
            return false;
    }

    //按下選擇曲球欄
    public virtual bool correctClick()
    {
        // Toggles the setting. For example, false becomes true, the checker is switched with
        // setCurrentChecker(true), and the check mark is shown; the opposite happens when it is
        // true.
        if (GameData.correctGesture == false)
        {
            GameData.correctGesture = true;
            GameData.setCurrentChecker(true);
            correctGestureSelect.active = true;
        }
        else
        {
            GameData.correctGesture = false;
            GameData.setCurrentChecker(false);
            correctGestureSelect.active = false;
        }
        return true;
    }

    //按下暫停鈕的反應
    public virtual bool clickPause()
    {
        // Freezes the game first. Setting state to paused means later pause or focus events are
        // ignored because they check for display.
        ct_game.pause();
        ct_audio.playSound(STATE_AUDIO_NAME.GUI_BUTTON_UNPRESSED);
        state = GUI_State_practise.paused;
        showBackgroundGray();
        showPause();
        // Saves whether gesture input was on, so resume and retryClickNo turn it back on only if
        // it was on before the pause.
        oldGCInput = gc._isInputing;
        gc._isInputing = false;
        // The loop variable state is an AnimationState that hides the state field inside the loop.
        // The huge speed makes the release animation jump to its end at once.
        foreach (AnimationState state in BT_pause.animation)
            state.speed = 1000000;
        BT_pause.animation.Play("pause_button_unpressed");
        // Asks the Android activity to show its feature view, but only when an activity exists and
        // GameData.isAddFree is false.
        if (GameData.currentActivity != null && GameData.isAddFree == false)
        {
            GameData.currentActivity.Call("internalShowFeatureView");
        }

        ct_camera.hideCamera();
        return true;
    }

    //展現灰色背景畫布
    public void showBackgroundGray()
    {
        // The huge speed makes move-in finish almost at once, so the gray layer appears in its
        // final position.
        foreach (AnimationState state in blackBackground.animation)
            state.speed = 1000000;
        blackBackground.active = true;
        blackBackground.animation.Play("black_background_move_in");
    }

    //隱藏灰色背景畫布
    public void hideBackgroundGray()
    {
        // Speeds up any playing animation before deactivating, so the next activation does not
        // resume halfway through.
        foreach (AnimationState state in blackBackground.animation)
            state.speed = 1000000;
        blackBackground.active = false;
    }

    //暫停選項鈕的按下反應
    public virtual bool pauseButtonPress(GameObject button)
    {
        // Same guard as pressPause, applied to the option button passed in, so one handler serves
        // all three options.
        if (button.animation.IsPlaying("pause_button_pressed_2") == false)
        {
            ct_audio.playSound(STATE_AUDIO_NAME.GUI_BUTTON_PRESSED);
            button.animation.Play("pause_button_pressed_2");
            return true;
        }
        else
            return false;
    }

    //暫停選項鈕的釋放反應
    public virtual bool pauseButtonUnpress(GameObject button)
    {
        // Release feedback used when a finger slides off an option without lifting.
        if (button.animation.IsPlaying("pause_button_unpressed_2") == false)
        {
            ct_audio.playSound(STATE_AUDIO_NAME.GUI_BUTTON_UNPRESSED);
            button.animation.Play("pause_button_unpressed_2");
            return true;
        }
        else
            return false;
    }

    //重試選項鈕的按下反應
    public virtual bool retryButtonPress(GameObject button)
    {
        // Animation guard for the retry YES and NO buttons, matching the pause option handlers.
        if (button.animation.IsPlaying("retryButtonPress") == false)
        {
            ct_audio.playSound(STATE_AUDIO_NAME.GUI_BUTTON_PRESSED);
            button.animation.Play("retryButtonPress");
            return true;
        }
        else
            return false;
    }

    //重試選項鈕的釋放反應
    public virtual bool retryButtonUnpress(GameObject button)
    {
        if (button.animation.IsPlaying("retryButtonUnpress") == false)
        {
            ct_audio.playSound(STATE_AUDIO_NAME.GUI_BUTTON_UNPRESSED);
            button.animation.Play("retryButtonUnpress");
            return true;
        }
        else
            return false;
    }

    //按下暫停選項"resume"
    public virtual bool resumeClick()
    {
        // Sets state back to display, which reopens Update's display branch. Gesture input comes
        // back only if it was saved as on.
        state = GUI_State_practise.display;
        if (oldGCInput == true)
            gc._isInputing = true;
        ct_audio.playSound(STATE_AUDIO_NAME.GUI_BUTTON_UNPRESSED);
        BT_pauses[PAUSE_BUTTON_RESUME].animation.Play("pause_button_unpressed_2");
        hidePause();
        retryButtonHide();
        ct_game.resume();
        ct_camera.resumeCamera();
        // Restores normal speed for the pause button so its press feedback animates again after
        // clickPause set it very high.
        foreach (AnimationState state in BT_pause.animation)
            state.speed = 1f;
        foreach (AnimationState state in blackBackground.animation)
            state.speed = 1000000;
        // Undoes the feature-view call made in clickPause under the same condition.
        if (GameData.currentActivity != null && GameData.isAddFree == false)
        {
            GameData.currentActivity.Call("internalHideFeatureView");
        }
        blackBackground.active = false;
        return true;
    }


    //按下暫停選項"retry"
    public virtual bool retryClick()
    {
        // state is display only briefly; it becomes everyInner before this method returns.
        state = GUI_State_practise.display;
        ct_audio.playSound(STATE_AUDIO_NAME.GUI_BUTTON_UNPRESSED);
        BT_pauses[PAUSE_BUTTON_RETRY].animation.Play("pause_button_unpressed_2");
        foreach (AnimationState state in BT_pause.animation)
            state.speed = 1f;
        foreach (AnimationState state in blackBackground.animation)
            state.speed = 1000000;
        hidePause();
        // The game is resumed before the reload so its timer is not left paused when the scene
        // restarts.
        ct_game.resume();
        if (GameData.currentActivity != null && GameData.isAddFree == false)
        {
            GameData.currentActivity.Call("internalHideFeatureView");
        }
        // Stops all sounds so nothing from the old round plays over the reload.
        ct_audio.stopSound(STATE_AUDIO_NAME.ALL_SOUND);
        scoreBackGround.SetActiveRecursively(false);
        loadingGround.SetActiveRecursively(true);
        state = GUI_State_practise.everyInner;
        // The reload runs 0.5 seconds later, which gives the loading screen time to appear.
        // Meanwhile everyInner keeps Update from handling any touches.
        Invoke("retryPractise", 0.5f);
        return true;
    }

    void retryPractise()
    {
        // Reloads the active scene by its build index, resetting the whole practice round.
        Application.LoadLevel(Application.loadedLevel);
    }

    //展現是否確認重試的按鈕
    void retryButtonDisplay()
    {

    }

    //隱藏是否確認重試的按鈕
    void retryButtonHide()
    {

    }

    //選"否"確認按下,回到遊戲中
    public virtual bool retryClickNo()
    {
        // Undoes the pause like resumeClick, and also snaps both retry buttons' animations to
        // their end.
        state = GUI_State_practise.display;
        ct_audio.playSound(STATE_AUDIO_NAME.GUI_BUTTON_UNPRESSED);
        BT_retry[RETRY_BUTTON_NO].animation.Play("retryButtonUnpress");
        blackBackground.active = false;
        foreach (AnimationState state in BT_pause.animation)
            state.speed = 1f;
        foreach (AnimationState state in blackBackground.animation)
            state.speed = 1000000;
        foreach (AnimationState state in BT_retry[RETRY_BUTTON_YES].animation)
            state.speed = 1000000;
        foreach (AnimationState state in BT_retry[RETRY_BUTTON_NO].animation)
            state.speed = 1000000;
        retryButtonHide();
        hidePause();
        // Same restore rule as resumeClick: only if input was on when the pause started.
        if (oldGCInput == true)
            gc._isInputing = true;
        ct_game.resume();
        ct_camera.resumeCamera();
        return true;
    }

    //選"是"確認按下,回到對戰選單
    public virtual bool retryClickYes()
    {
        // Loads build index 1 immediately, with no delay, after showing the loading screen.
        state = GUI_State_practise.display;
        retryButtonHide();
        hidePause();
        ct_game.resume();
        scoreBackGround.SetActiveRecursively(false);
        loadingGround.SetActiveRecursively(true);
        Application.LoadLevel(1);
        return true;
    }


    //按下暫停選項"menu"
    public virtual bool menuClick()
    {
        // Cleans up like the other exits: animation speeds, pause buttons, game resume, loading
        // screen, sounds and the feature view.
        state = GUI_State_practise.display;
        ct_audio.playSound(STATE_AUDIO_NAME.GUI_BUTTON_UNPRESSED);
        BT_pauses[PAUSE_BUTTON_MENU].animation.Play("pause_button_unpressed_2");
        foreach (AnimationState state in BT_pause.animation)
            state.speed = 1f;
        foreach (AnimationState state in blackBackground.animation)
            state.speed = 1000000;
        hidePause();
        retryButtonHide();
        ct_game.resume();
        loadingGround.SetActiveRecursively(true);
        ct_audio.stopSound(STATE_AUDIO_NAME.ALL_SOUND);
        if (GameData.currentActivity != null && GameData.isAddFree == false)
        {
            GameData.currentActivity.Call("internalHideFeatureView");
        }
        if (GameData.currentActivity != null)
        {
            // Asks the Android activity through a Java call for a bool. If true, yLoadingIndex is
            // reset to 0 and index 6 is loaded; if false, index 0 is loaded.
            if (GameData.currentActivity.Call<bool>("internalCheckIsGalaxyY"))
            {
                GameData.yLoadingIndex = 0;
                Application.LoadLevel(6);
            }
            else
            {
                Application.LoadLevel(0);
            }

        }
        else Application.LoadLevel(0);
        return true;
    }

    /// <summary>
    /// 鈕處理器
    /// 判斷什麼觸碰點在什麼鈕上面
    /// </summary>
    /// <param name="touch"></param>
    /// <param name="button"></param>
    /// <param name="pressedFlag"></param>
    protected void buttonBehaviour(Touch touch, GameObject button, ref bool pressedFlag, PressMethod press, NormalMethod normal, ClickMethod click)
    {
        // Press fires once per contact on Began or Moved inside the area, and click fires on Ended
        // only if the flag is still set. Example: Began inside sets the flag and presses; Moved
        // outside clears it and calls normal; Ended outside then does nothing, so a slide-off
        // cancels the click. Stationary and Canceled change nothing.
        if (inArea(touch, button))
        {
            switch (touch.phase)
            {
                case TouchPhase.Moved:
                    if (pressedFlag == false)
                    {
                        pressedFlag = true;
                        press(button);
                    }
                    break;
                case TouchPhase.Began:
                    if (pressedFlag == false)
                    {
                        pressedFlag = true;
                        press(button);
                    }
                    break;
                case TouchPhase.Ended:
                    if (pressedFlag == true)
                    {
                        pressedFlag = false;
                        click();
                    }
                    break;
            }
        }
        else
        {
            if (pressedFlag == true)
            {
                pressedFlag = false;
                normal(button);
            }
        }
    }

    /// <summary>
    /// 專門給暫停選單按下處理器
    /// </summary>
    /// <param name="touch"></param>
    /// <param name="button"></param>
    /// <param name="buttonArea"></param>
    /// <param name="pressedFlag"></param>
    protected void buttonBehaviour(Touch touch, GameObject button, GameObject buttonArea, ref bool pressedFlag, PressMethod press, NormalMethod normal, ClickMethod click)
    {
        // Same logic as the overload above, but hit-testing uses buttonArea while callbacks get
        // button. This lets the touch region differ from the animated visual.
        if (inArea(touch, buttonArea))
        {
            switch (touch.phase)
            {
                case TouchPhase.Moved:
                    if (pressedFlag == false)
                    {
                        pressedFlag = true;
                        press(button);
                    }
                    break;
                case TouchPhase.Began:
                    if (pressedFlag == false)
                    {
                        pressedFlag = true;
                        press(button);
                    }
                    break;
                case TouchPhase.Ended:
                    if (pressedFlag == true)
                    {
                        pressedFlag = false;
                        click();
                    }
                    break;
            }
        }
        else
        {
            if (pressedFlag == true)
            {
                pressedFlag = false;
                normal(button);
            }
        }
    }


    /// <summary>
    /// 專門給暫停鈕使用的區域偵測方式
    /// </summary>
    /// <param name="touch"></param>
    /// <param name="mArea"></param>
    /// <returns></returns>
    protected bool inArea(Touch touch, GameObject mArea)
    {
        // Compares the touch position with the guiTexture screen rectangle; both use screen pixels
        // with the origin at the bottom left. The comparisons are strict: with xMin 10 and xMax
        // 110, a touch at x = 110 counts as outside. mArea must have a guiTexture.
        if (touch.position.x > mArea.guiTexture.GetScreenRect().xMin)
            if (touch.position.x < mArea.guiTexture.GetScreenRect().xMax)
                if (touch.position.y > mArea.guiTexture.GetScreenRect().yMin)
                    if (touch.position.y < mArea.guiTexture.GetScreenRect().yMax)
                        return true;
        return false;
    }
}
