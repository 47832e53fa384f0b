/*
 * Runs a quick-time event of three circles the player must touch within a time limit, and reports
 * the outcome in over and result. makeQte puts the component in waitQte and shows the tutorial
 * overlay the first time a hit or pitch event occurs. After 0.5 s makeQteTrue switches it to
 * start. Update then spawns the circles and tests the first touch each frame against circles not
 * yet hit. It ends with result true when all are hit, or result false when time runs out, and does
 * nothing unless the GUI state is display or everyInner.
 */
using UnityEngine;

public class CT_QTE_Classical : MonoBehaviour {
    public const float duringTime = 4.0f;
    private const int QTE_COUNT = 3;
    private const float ONE_TIME_LAST = 1.0f;
    public bool over;
    public bool result;
    public GameObject[] qteBallArray = new GameObject[QTE_COUNT];
    public GameObject[] qteCircleArray = new GameObject[QTE_COUNT];
    public GestureChecker gc;
    public Texture tt_Qte_Unclick;
    public Texture tt_Qte_click;
    public bool[] qteFlag = new bool[QTE_COUNT];
    int startCount;
    int endCount;
    int count;
    float time1;
    bool check;
    public enum state
    {
        wait,
        over,
        start,
        check,
        waitQte
    };
    public state qteState;
    public struct position
    {
        public float minx;
        public float maxx;
        public float miny;
        public float maxy;
    };
    /// <summary>
    /// Viewport-fraction rectangles for circle placement; entries 2 and 3 are alternatives for the
    /// third circle.
    /// </summary>
    position[] positonArray = new position[4];
    /// <summary>
    /// Hit flags for the circles spawned in the current round, indexed from startCount.
    /// </summary>
    public bool[] checkBool;
    /// <summary>
    /// Screen width over 480, used to scale the 5-pixel touch margin.
    /// </summary>
    float scale;
    public GUIText qteSignGui;
    string qteSign = "It will produce QTE in a certain\n\nchance. QTE produces special\n\neffects. You need to click those\n\ncircles.";
    public GameObject gray;
    public CT_Audio ct_audio;
    public GUI_Controler gui_control;

    /// <summary>
    /// Extra seconds added to the 1-second limit. The large value during the first-time tutorial
    /// makes the circles wait for the player, and 0 leaves the plain limit.
    /// </summary>
    public int qteTimeExtra = 10000000;

    /// <summary>
    /// Fixed viewport positions for the three circles during the first-time tutorial, used in place
    /// of random ones.
    /// </summary>
    Vector3[] firstTimeQteVec = new Vector3[]{
        new Vector3(0.36f,0.2f,5),
        new Vector3(0.8f,0.1f,5),
        new Vector3(0.6f,0.35f,5)
    };

    /// <summary>
    /// index 0 uses the hit tutorial flag and any other value the pitch flag; each tutorial is
    /// shown only while its GameData flag is 0.
    /// </summary>
    public void makeQte(int index)
    {
        qteState = state.waitQte;
        gc.setCircleState();
        ct_audio.playSound(STATE_AUDIO_NAME.QTE);

        if (index == 0)
        {
            if (GameData.firstHitQte == 0)
            {
                GameData.firstHitQte = 1;
                GameData.setQteCourse();

                qteTimeExtra = 10000000;
                qteSignGui.gameObject.active = true;
                qteSignGui.text = qteSign;
                gray.active = true;
                // Pause and help stay hidden during the tutorial until Update restores them when
                // the event ends.
                gui_control.BT_pause.active = false;
                gui_control.helpButton.active = false;
                gui_control.state = GUI_Controler.GUI_State.everyInner;

                GameData.firstQteShow = true;
            }
            else
                qteTimeExtra = 0;
        }
        else
        {
            if (GameData.firstPitchQte == 0)
            {
                GameData.firstPitchQte = 1;
                GameData.setQteCourse();

                qteTimeExtra = 10000000;
                qteSignGui.gameObject.active = true;
                qteSignGui.text = qteSign;
                gray.active = true;
                gui_control.BT_pause.active = false;
                gui_control.helpButton.active = false;
                gui_control.state = GUI_Controler.GUI_State.everyInner;

                GameData.firstQteShow = true;
            }
            else
                qteTimeExtra = 0;
        }

        // Update ignores waitQte, so the circles appear only after this 0.5 s delay; makeQteTrue
        // is called by name.
        Invoke("makeQteTrue", 0.5f);
    }

    /// <summary>
    /// Resets the spawn counter and hides all circles so the start state spawns a fresh set.
    /// </summary>
    public void makeQteTrue()
    {
        qteState = state.start;
        count = 0;
		for (int i = 0; i < QTE_COUNT; i++) {
			qteBallArray [i].guiTexture.texture = tt_Qte_Unclick;
			qteBallArray [i].SetActiveRecursively (false);
			qteCircleArray [i].SetActiveRecursively (false);
		}

    }
    // Use this for initialization
    void Start()
    {
        over = false;
        // Example: a 960-pixel-wide screen gives scale 2, so the touch margin is 10 pixels.
        scale = Screen.width/480.0f;
		for (int i = 0; i < QTE_COUNT; i++) {
			qteBallArray [i].guiTexture.texture = tt_Qte_Unclick;
			qteBallArray [i].SetActiveRecursively (false);
			qteCircleArray [i].SetActiveRecursively (false);
		}
        positonArray[0].minx = 0.3f;
        positonArray[0].maxx = 0.4f;
        positonArray[0].miny = 0.3f;
        positonArray[0].maxy = 0.4f;
        positonArray[1].minx = 0.1f;
        positonArray[1].maxx = 0.4f;
        positonArray[1].miny = 0.4f;
        positonArray[1].maxy = 0.75f;
        positonArray[2].minx = 0.6f;
        positonArray[2].maxx = 0.85f;
        positonArray[2].miny = 0.15f;
        positonArray[2].maxy = 0.3f;
        positonArray[3].minx = 0.6f;
        positonArray[3].maxx = 0.85f;
        positonArray[3].miny = 0.4f;
        positonArray[3].maxy = 0.75f;
        qteState = state.wait;
    }

    // Update is called once per frame
    void Update()
    {
        if (gui_control.state == GUI_Controler.GUI_State.display || gui_control.state == GUI_Controler.GUI_State.everyInner)
        {
            switch (qteState)
            {
                case state.start:
                    // All circles were spawned and hit, so the event succeeds; in tutorial mode
                    // the GUI is handed back.
                    if (count >= QTE_COUNT)
                    {
                        qteState = state.over;
                        over = true;
                        result = true;
                        if (qteTimeExtra != 0)
                        {
                            gui_control.BT_pause.active = true;
                            gui_control.helpButton.active = true;
                            gui_control.state = GUI_Controler.GUI_State.display;
                            GameData.firstQteShow = false;
                        }
                    }
                    else
                    {


                        startCount = count;
                        // Spawns every remaining circle in one pass, so after makeQteTrue
                        // startCount is 0 and endCount is 3.
                        while (count < QTE_COUNT)
                        {
                            qteBallArray[count].SetActiveRecursively(true);
                            qteCircleArray[count].SetActiveRecursively(true);
                            // Half-transparent grey tint for the circle under the ball.
                            qteCircleArray[count].guiTexture.color = new Color(0.5f, 0.5f, 0.5f, 0.5f);
                            qteBallArray[count].animation.Stop();
                            qteBallArray[count].animation.wrapMode = WrapMode.Once;
                            qteBallArray[count].animation.Play("qte");

                            Vector3 napos = makePosition(count);
                            qteBallArray[count].transform.position = napos;
                            qteCircleArray[count].transform.position = new Vector3(napos.x,napos.y,napos.z);
                            count++;
                        }
                        if (qteTimeExtra != 0)
                        {
                            for (int i = 0; i < 3; i++)
                            {
                                qteBallArray[i].transform.position = firstTimeQteVec[i];
                                qteCircleArray[i].transform.position = firstTimeQteVec[i];
                                qteBallArray[i].animation.Stop();
                                qteBallArray[i].animation.wrapMode = WrapMode.Loop;
                                qteBallArray[i].animation.Play("qte");
                            }
                        }
                        endCount = count;
                        time1 = Time.time;
                        // One hit flag per circle spawned in this pass.
                        checkBool = new bool[endCount - startCount];
                        for (int i = 0; i < endCount - startCount; i++)
                        {
                            checkBool[i] = false;
                        }
                        qteState = state.check;
                    }
                    break;
                case state.check:
                    // With qteTimeExtra 0 the player has 1 second from spawning. A timeout fails
                    // the event and goes straight to wait, with end2 doing the cleanup the over
                    // state would do.
                    if (Time.time - time1 > 1.0f + qteTimeExtra)
                    {
                        over = true;
                        result = false;

                        for (int i = 0; i < QTE_COUNT; i++)
                        {
                            qteBallArray[i].guiTexture.texture = tt_Qte_click;
                        }
                        end2();
                        qteState = state.wait;
                    }
                    else
                    {
                        if (Input.touchCount > 0)
                        {

                            // Only the first touch is tested each frame, and a circle already hit
                            // is not tested again.
                            Touch touch = Input.touches[0];
                            for (int i = startCount; i < endCount; i++)
                            {
                                if (checkBool[i - startCount] == false)
                                {
                                    checkBool[i - startCount] = buttonBehaviour(touch, qteBallArray[i], ref qteFlag[i], new ClickMethod(click));
                                }
                            }
                        }
                        bool judge = true;
                        for (int i = 0; i < endCount - startCount; i++)
                        {
                            if (checkBool[i] == false)
                                judge = false;
                        }
                        // All hit: next frame the start state sees count at 3 and ends with
                        // success, and the over state cleans up one frame after that.
                        if (judge)
                        {
                            qteState = state.start;
                        }
                    }
                    break;
                case state.over:
                    end1();
                    qteState = state.wait;
                    break;
                case state.waitQte:
                    break;
            }
        }
    }

    void end1()
    {
        ct_audio.stopSound(STATE_AUDIO_NAME.QTE);
        for (int i = 0; i < QTE_COUNT; i++)
        {
            // Only circles still showing play the disappear animation.
            if (qteCircleArray[i].active)
            {
                qteCircleArray[i].animation.Stop();
                qteCircleArray[i].animation.wrapMode = WrapMode.Once;
                qteCircleArray[i].animation.Play("qte_circle_error_disappear");
            }
        }
        qteSignGui.gameObject.active = false;
        gray.active = false;
    }

    /// <summary>
    /// Timeout cleanup: after end1, the balls that were not hit play the error animation. checkBool
    /// is indexed 0 to 2 here, matching the three circles spawned from startCount 0.
    /// </summary>
    void end2()
    {
        end1();
        for (int i = 0; i < QTE_COUNT; i++)
        {
            if (qteBallArray[i].active && checkBool[i] == false)
            {
                qteBallArray[i].animation.Stop();
                qteBallArray[i].animation.wrapMode = WrapMode.Once;
                qteBallArray[i].animation.Play("qte_error_disappear");
            }
        }
    }
    protected delegate bool ClickMethod();

    public bool click()
    {
        return false;
    }
    /// <summary>
    /// Circles 0 and 1 get fixed rectangles. Circle 2 gets rectangle 2 or 3, because integer
    /// Random.Range excludes its upper bound, so the loop runs once. z is always 5.
    /// </summary>
    Vector3 makePosition(int index)
    {
        if (index == 2)
        {
            index = 4;
            while (index == 4)
            {
                index = Random.Range(2, 4);
            }
        }
        return new Vector3(makeCoordinate(positonArray[index].minx, positonArray[index].maxx), makeCoordinate(positonArray[index].miny, positonArray[index].maxy), makeCoordinate(5.0f, 5.0f));

    }
    float makeCoordinate(float min, float max)
    {
        return Random.Range(min, max);
    }
    /// <summary>
    /// Returns true when the touch lies in the button's area, and then starts the correct-hit
    /// animation on it.
    /// </summary>
    protected bool buttonBehaviour(Touch touch, GameObject button, ref bool pressedFlag, ClickMethod click)
    {
        bool result = false;
        if (inArea(touch, button))
        {
            result = true;
            button.animation.Stop();
            button.animation.wrapMode = WrapMode.Once;
            button.animation.Play("qte_correct_disappear");
        }
        return result;
    }
    /// <summary>
    /// Tests the touch against the GUI texture's screen rectangle widened by 5 * scale pixels on
    /// every side; a touch exactly on an edge counts as outside.
    /// </summary>
    protected bool inArea(Touch touch, GameObject mArea)
    {
        if (touch.position.x > mArea.guiTexture.GetScreenRect().xMin - 5.0f * scale && touch.position.x < mArea.guiTexture.GetScreenRect().xMax + 5.0f * scale && touch.position.y > mArea.guiTexture.GetScreenRect().yMin - 5.0f * scale && touch.position.y < mArea.guiTexture.GetScreenRect().yMax + 5.0f * scale)
            return true;
        return false;
    }
}
