using UnityEngine;

/// <summary>
/// Shows four touch targets around the offence or defence transform. It reads one finger's swipe
/// across them and turns the order and timing of the hit points into a GestureType.
/// </summary>
public class GestureChecker_practise : MonoBehaviour
{
    public static GestureType gestureType;

    // points count
	public const int MAX_POINTS_COUNT = 4;
    /// <summary>
    /// Circle alpha drops by this much per Update, so a full 1.0 fades out in about 17 frames.
    /// </summary>
    public const float CIRCLE_DECREASE_STEP = 0.06f;

    public float circleAlpha;
    public Texture TT_points_click;
    public Texture TT_points_wrongClick;
    public Texture TT_points_rightClick;
    public float startTime;
    public float endTime;
    public static float duringTime;
    public static bool isEnd;
    public static float length;
    private bool _isStartedInput;
    private bool _isEndedInput;
    private bool __isInputing;
    private int checkSum;

    private float scale;
    //Ball Type: HOME=0,AWAY=1
    public Transform offence;
    public Transform deffence;
    /// <summary>
    /// store the point gameobject,create when start
    /// </summary>
    public GestureContainer container = new GestureContainer();
    public GameObject[] points = new GameObject[MAX_POINTS_COUNT];
    public GameObject[] pointCircles = new GameObject[MAX_POINTS_COUNT];

    public bool[] isPointChecked = new bool[MAX_POINTS_COUNT];

    // point position
    public readonly float[] PS_point_x = new float[]{0.0f,-0.18f,0.18f,0.0f};
    public readonly float[] PS_point_y = new float[] { 0.13f, 0.0f, 0.0f, -0.13f };
    /// <summary>
    /// Bit-style values for the four points: top, left, right, bottom.
    /// </summary>
    public readonly int[] pointValue = new int[] { 1, 2, 4, 8 };


    /// <summary>
    /// Static centre shared by all instances. prepare() overwrites it with the offence or defence
    /// position before appear() places the points.
    /// </summary>
    public static float CENTER_POINT_X = 0.5f;
    public static float CENTER_POINT_Y = 0.5f;
    enum State
    {
        wait,
        appearing,
        inputing,
    }
    private const int HOME = 0;
    private const int AWAY = 1;
    // appear dispear speed
	private const float appearSpeed = 2.5f;
    State state;

	/// <summary>
	/// whether the input is started or not
	/// </summary>
	public bool isStartInput
    {
        get
        {
            return _isStartedInput;
        }
    }
	/// <summary>
	/// whether the input is ended or not
	/// </summary>
	public bool isEndedInput
    {
        get
        {
            return _isEndedInput;
        }
    }
    public bool _isInputing
    {
        get
        {
            return __isInputing;
        }
        set
        {
            // if we set it from false to true, clear
            if (value && !_isInputing)
            {
                this.clear();
            }
            __isInputing = value;
        }
    }
    public bool inputing
    {
        get
        {
            return _isInputing;
        }
    }
    // Use this for initialization
    void Start()
    {
        this.clear();
        this.appear();

        // 480f is the common screen width of android and ios mobile devices
        // we have calculate the position of point under this width
        scale = Screen.width / 480.0f;
    }

    public void prepare(int index) {
        
        // prepare to check the input of player
        _isInputing = true;
        // initialize point circle texture
        for (int i = 0; i < MAX_POINTS_COUNT; i++)
        {
            this.points[i].active = true;
            // Every circle starts with the wrong-click texture. setRightGes later swaps in the
            // right-click texture only for the points of a recognised gesture.
            pointCircles[i].guiTexture.texture = TT_points_wrongClick;
        }
        if (index == HOME)
        {
            CENTER_POINT_X = this.offence.position.x;
            CENTER_POINT_Y = this.offence.position.y;
        }
        else
        {
            CENTER_POINT_X = this.deffence.position.x;
            CENTER_POINT_Y = this.deffence.position.y;
        }
        this.appear();
        // Resets the encoded path so a new round does not add to a previous one.
        checkSum = 0;
    }

    void Update()
    {
        switch (state)
        {
            case State.wait:break;
            case State.appearing: break;
            case State.inputing:
                {
                    if (_isInputing)
                    {
                        if (Input.touchCount > 0)
                        {
                            circleAlpha = 1.0f;
                            Touch touch = Input.touches[0];

                            // We should clear the variable while the new gesture start, even though the 
                            // previoustly input hasn't recognized.
                            if (touch.phase == TouchPhase.Began)
                            {
                                // A new touch discards any half-entered gesture before collecting
                                // new points.
                                this.clear();
                            }

                            else if (touch.phase == TouchPhase.Moved)
                            {
                                // start input
                                if ((!_isStartedInput))
                                {
                                    // The first Moved frame starts timing; the Fastline / SlowLine
                                    // split measures from this moment.
                                    this.startInput();

                                    // when the player finger touch one point first,
                                    // we will know the gesture type.
                                    if (this.push(isInputOnPoints(touch.position)))
                                    {
                                        this.finishGesture();
                                    }
                                }

                                // Points are taken only until the input is ended, either by a
                                // finished gesture or by finger release.
                                if ((!_isEndedInput)&&this.push(isInputOnPoints(touch.position)))
                                {
                                    this.finishGesture();
                                }
                            }

                            else if (touch.phase == TouchPhase.Ended || touch.phase == TouchPhase.Canceled)
                            {
                                // The last push runs before endInput, so a gesture can still be
                                // completed by the point under the lifting finger; one already
                                // recognised is kept.
                                if (!isEnd && this.push(isInputOnPoints(touch.position)))
                                {
                                    this.finishGesture();
                                }
                                this.endInput();
                            }
                        }
                        else
                        {
                            circleAlpha -= CIRCLE_DECREASE_STEP;
                        }
                    }
                    // Fading runs every frame while inputing. With no touch it fades twice as
                    // fast, and a touch resets alpha to 1.
                    circleAlpha -= CIRCLE_DECREASE_STEP;
                    if (circleAlpha <= 0)
                    {
                        circleAlpha = 0;
                        for (int i = 0; i < MAX_POINTS_COUNT; i++)
                        {
                            // At zero alpha the circles are hidden as well as made transparent.
                            pointCircles[i].active = false;
                            pointCircles[i].guiTexture.color = new Color(0.5f, 0.5f, 0.5f, circleAlpha);
                        }
                    }
                    else
                    {
                        for (int i = 0; i < MAX_POINTS_COUNT; i++)
                        {
                            pointCircles[i].guiTexture.color = new Color(0.5f, 0.5f, 0.5f, circleAlpha);
                        }
                    }
                    
                }break;
        }
    }

    /// <summary>
    /// Determine whether the player input is point on the pointsimage,if true,return the correspond point index.
    /// </summary>
    /// <param name="pos">player input position</param>
    /// <returns>-1:player input nothing;
    ///           0:player input point up;
    ///           1:player input point left;
    ///           2:player input point right;
    ///           3:player input point bottom.
    /// </returns>
	private int isInputOnPoints(Vector2 pos)
    {
        // Tested in index order, so where widened hit areas overlap, the lower index wins.
        for (int i = 0; i < MAX_POINTS_COUNT; i++)
        {
            if (inArea(pos, points[i],i))
            {
                return i;
            }
        }
        return -1;
    }

    /// <summary>
    /// when the gesture finish, call this function
    /// </summary>
	private void finishGesture()
	{
		this.endInput ();
        duringTime = endTime - startTime;
		isEnd = true;
	}


    /// <summary>
    /// clear gesture container. 
    /// </summary>
    public void clear()
    {
        // Also resets the static isEnd and gestureType, so other readers of these see "no gesture"
        // after a clear.
        this._isStartedInput = this._isEndedInput = isEnd = false;
        gestureType = GestureType.gesture_null;
        for (int i = 0; i < MAX_POINTS_COUNT; i++)
        {
            this.isPointChecked[i] = false;
            this.pointCircles[i].active = false;
        }
        container.clear();
    }


    public void setBallState()
    {
        for (int i = 0; i < MAX_POINTS_COUNT; i++)
        {
            this.points[i].active = false;
        }
    }

    public void setCircleState()
    {
        for (int i = 0; i < MAX_POINTS_COUNT; i++)
        {
            this.pointCircles[i].active = false;
        }
    }

    /// <summary>
    /// randomly return a gesture type
    /// </summary>
    /// <returns></returns>
    public GestureType randomGestureType(int ballType)
    {
        int num;
        // Ball types 0, 3 and 4 choose Fastline or reverse; 1 chooses Fastline or right_curve; any
        // other value chooses Fastline or left_curve, each half the time.
        if (ballType == 0)
        {
            //Fastline  reverse
            num = Random.Range(0, 2);
            if (num == 0) return GestureType.Fastline;
            else return GestureType.reverse;
        }
        else if (ballType == 3)
        {
            //Fastline  reverse
            num = Random.Range(0, 2);
            if (num == 0) return GestureType.Fastline;
            else return GestureType.reverse;
        }
        else if (ballType == 4)
        {
            //Fastline  reverse
            num = Random.Range(0, 2);
            if (num == 0) return GestureType.Fastline;
            else return GestureType.reverse;
        }
        else if (ballType == 1)
        {
            //Fastline  right_curve
            num = Random.Range(0, 2);
            if (num == 1) return GestureType.Fastline;
            else return GestureType.right_curve;
        }
        else
        {
            //Fastline  left_curve
            num = Random.Range(0, 2);
            if (num == 1) return GestureType.Fastline;
            else return GestureType.left_curve;
        }
    }
    /// <summary>
    /// whether the point is checked to input gesture
    /// </summary>
    /// <param name="flag"></param>
    public void setInputing(bool flag)
    {
        // if we set it from false to true, clear
        if (flag && !_isInputing)
        {
            this.clear();
        }
        this._isInputing = flag;
    }

    /// <summary>
    /// player input right gesture
    /// </summary>
    public void setRightGes()
    {
        // Uses the same encoded paths as check(): the case picks which touched points get the
        // right-click texture. The sum is then reset.
        switch (checkSum)
        {
            case 0x14:
                this.pointCircles[3].guiTexture.texture = this.TT_points_rightClick;
                this.pointCircles[0].guiTexture.texture = this.TT_points_rightClick;
                break;
            case 0x124:
                this.pointCircles[3].guiTexture.texture = this.TT_points_rightClick;
                this.pointCircles[1].guiTexture.texture = this.TT_points_rightClick;
                this.pointCircles[0].guiTexture.texture = this.TT_points_rightClick;
                break;
            case 0x134:
                this.pointCircles[3].guiTexture.texture = this.TT_points_rightClick;
                this.pointCircles[2].guiTexture.texture = this.TT_points_rightClick;
                this.pointCircles[0].guiTexture.texture = this.TT_points_rightClick;
                break;
            case 0x342:
                this.pointCircles[3].guiTexture.texture = this.TT_points_rightClick;
                this.pointCircles[2].guiTexture.texture = this.TT_points_rightClick;
                this.pointCircles[1].guiTexture.texture = this.TT_points_rightClick;
                break;
            case 0x243:
                this.pointCircles[3].guiTexture.texture = this.TT_points_rightClick;
                this.pointCircles[1].guiTexture.texture = this.TT_points_rightClick;
                this.pointCircles[2].guiTexture.texture = this.TT_points_rightClick;
                break;
        }
        this.checkSum = 0;
    }

    public void startInput()
    {
        _isStartedInput = true;
        _isEndedInput = false;
        startTime = Time.time;
        container.clear();
    }

    public void endInput()
    {
        this._isEndedInput = true;
        this.endTime = Time.time;
        // If no gesture was recognised by the time input ends, everything collected is discarded.
        if (gestureType == GestureType.gesture_null)
        {
            this.clear();
        }
    }

    public void appear()
    {
        state = State.appearing;
        for (int i = 0; i < MAX_POINTS_COUNT; i++)
        {
            points[i].transform.position = new Vector3(CENTER_POINT_X + PS_point_x[i], CENTER_POINT_Y + PS_point_y[i], this.points[i].transform.position.z);
            points[i].active = true; 
        }
        // Input state is entered 0.1 s later, so touches during the appearing state are ignored.
        Invoke("setInputState", 0.1f);
    }

    private void setInputState()
    {
        state = State.inputing;
    }
    /// <summary>
    /// the pos is the index of point which player input, add the point value to checkSum
    /// </summary>
    /// <param name="index"></param>
    /// <returns>true, the player input the point outside pointCircle, false:the myCheckSum !=checkSum</returns>
    private bool push(int index)
    {
        if (index>=0&&index < MAX_POINTS_COUNT)
        {
            // Each point counts once per gesture; touching it again returns false and adds
            // nothing.
            if (!isPointChecked[index])
            {
                isPointChecked[index]= true;

                container.push(index, Time.time);
                pointCircles[index].active = true;
                bool check = this.check();
                return check;
            }
            else
            {
                return false;
            }
        }
        else
        {
            return false;
        }
    }

    private bool check()
    {
        for (int i = container.head; i < container.tail; i++)
        {
            // Recomputes the whole path on each call. The point in slot i adds (index+1) shifted
            // by 4*i bits, one hex digit per step, first point in the lowest digit. For example,
            // bottom(3) then top(0) gives 4 + 0x10 = 0x14.
            checkSum += (container.positions[i]+1) << (i << 2);
        }
        // 0x14 is bottom, top. 0x124 is bottom, left, top. 0x134 is bottom, right, top. 0x342 is
        // left, bottom, right. 0x243 is right, bottom, left.
        switch (checkSum)
        {
            case 0x14:
                {
                    // A straight swipe finished within 0.3 s of the first move counts as Fastline.
                    if (Time.time - startTime < 0.3f)
                    {
                        gestureType = GestureType.Fastline;
                    }
                    else
                    {
                        gestureType = GestureType.SlowLine;
                    }
                    return true;
                }
            case 0x124: gestureType = GestureType.left_curve ;return true;
            case 0x134: gestureType = GestureType.right_curve; return true;
            case 0x342: gestureType = GestureType.reverse;return true;
            case 0x243: gestureType = GestureType.reverse; return true;
            // Any other path, including a valid prefix such as bottom alone, resets the sum to 0
            // so the next call rebuilds it from the container.
            default: { gestureType = GestureType.gesture_null; checkSum = 0; return false; }
        }
    }


    /// <summary>
    /// to judge whether the [position] is in specific area of [area] or not 
    /// </summary>
    /// <param name="position"></param>
    /// <param name="mArea"></param>
    /// <param name="i">
    /// the index of point btns, top->0;left->1; right->2; bottom->3;
    /// </param>
    /// <returns></returns>
    private bool inArea(Vector2 position, GameObject mArea, int i)
    {
        // Each point's screen rect is widened by different scaled margins, so a swipe counts as
        // hitting a point without landing exactly on its texture.
        if (i == 0)
        {
            // Top point: a narrow column around the texture reaching downward, or a wide band
            // above it (up to 200 * scale higher, 100 * scale to each side).
            return (
                (position.x > mArea.guiTexture.GetScreenRect().xMin - 5 * scale && position.x < mArea.guiTexture.GetScreenRect().xMax + 5 * scale && position.y > mArea.guiTexture.GetScreenRect().yMin - 20 * scale)
                ||
                (position.y < mArea.guiTexture.GetScreenRect().yMax + 200 * scale && position.y > mArea.guiTexture.GetScreenRect().yMax && position.x < mArea.guiTexture.GetScreenRect().xMax + 100 * scale && position.x > mArea.guiTexture.GetScreenRect().xMin - 100 * scale)
            );
        }
        else if (i == 3)
        {
            // Bottom point: a narrow column reaching upward, or anything below the texture within
            // 80 * scale sideways.
            return ((position.x > mArea.guiTexture.GetScreenRect().xMin - 5 * scale && position.x < mArea.guiTexture.GetScreenRect().xMax + 5 * scale && position.y < mArea.guiTexture.GetScreenRect().yMax + 80 * scale)
            ||
            (position.y < mArea.guiTexture.GetScreenRect().yMin && position.x > mArea.guiTexture.GetScreenRect().xMin - 80 * scale && position.x < mArea.guiTexture.GetScreenRect().xMax + 80 * scale));
        }
        else if (i == 1)
        {//leftCenter
            return	position.x > mArea.guiTexture.GetScreenRect().xMin - 80 * scale &&
				position.x < mArea.guiTexture.GetScreenRect().xMax + 10 * scale &&
				position.y > mArea.guiTexture.GetScreenRect().yMin - 30 * scale &&
				position.y < mArea.guiTexture.GetScreenRect().yMax + 50 * scale ;
        }
        // Right point (index 2): mirrors the left area, extending 90 * scale to the right instead
        // of the left.
        return position.x > mArea.guiTexture.GetScreenRect().xMin -10 * scale &&
			position.x < mArea.guiTexture.GetScreenRect().xMax + 90 * scale &&
			position.y > mArea.guiTexture.GetScreenRect().yMin - 30 * scale &&
			position.y < mArea.guiTexture.GetScreenRect().yMax + 50 * scale ;
    }
}
