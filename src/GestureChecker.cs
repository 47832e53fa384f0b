/*
 * Recognises a one-finger swipe across four on-screen points placed around a centre and turns the
 * order of touched points into a gesture type. prepare picks the centre from offence or deffence,
 * appear places and shows the points, and a delayed setInputState lets Update start reading
 * touches. Update sends each touch position through isInputOnPoints and push; a newly touched
 * point goes into the container, and check packs the stored order into checkSum and compares it
 * with known sequences. A match sets the static gestureType, and finishGesture stores the swipe
 * duration in duringTime and raises isEnd. setRightGes then highlights the matched points and
 * zeroes checkSum; randomGestureType separately picks a gesture for a ball type, weighted by fan
 * rank.
 */
using UnityEngine;

public class GestureChecker : MonoBehaviour {
	
	public const int MAX_POINTS_COUNT = 4;
	
	private const int HOME = 0;
	private const int AWAY = 1;
	
	/// <summary>
	/// Static, so every instance shares it; clear and any non-matching check put it back to
	/// gesture_null.
	/// </summary>
	public static GestureType gestureType = GestureType.gesture_null;
	
	public GestureContainer container = new GestureContainer();
	
	/// <summary>
	/// Indexed 0-3 to line up with pointCircles, isPointChecked, the PS offsets and the checksum
	/// digits.
	/// </summary>
	public GameObject[] points = new GameObject[4];
	
	/// <summary>
	/// Highlight circles shown over points once touched; Update fades their alpha and setRightGes
	/// swaps their texture.
	/// </summary>
	public GameObject[] pointCircles = new GameObject[4];
	
	public Texture TT_points_click;
	public Texture TT_points_wrongClick;
	public Texture TT_points_rightClick;
	
	/// <summary>
	/// Lets push accept each point at most once between clears, so a finger resting on a point
	/// records it only once.
	/// </summary>
	public bool[] isPointChecked = new bool[4];
	
	/// <summary>
	/// Point 0 is offset +y, point 3 is offset −y, point 1 is offset −x and point 2 is offset +x
	/// from the centre.
	/// </summary>
	public readonly float [] PS_point_x = { 0.00f,-0.18f, 0.18f, 0.00f};
	public readonly float [] PS_point_y = { 0.13f, 0.00f, 0.00f, -0.13f};
	
	public readonly int [] pointValue = {1,2,4,8};
	
	/// <summary>
	/// prepare overwrites the centre from offence or deffence before appear reads it.
	/// </summary>
	public static float CENTER_POINT_X = 0.5f;	
	public static float CENTER_POINT_Y = 0.5f;
	
	/// <summary>
	/// Only inputing does any work in Update.
	/// </summary>
	private enum State{
		wait,
		appearing,
		inputing
	}

	public float startTime;
	public float endTime;
	/// <summary>
	/// Written only by finishGesture, so it changes only when a swipe matches.
	/// </summary>
	public static float duringTime;
	public static bool isEnd = false;

	public static float length;
	
	
	private bool _isStartedInput = false;
	
	public bool isStartInput{
		get{
			return _isStartedInput;
		}
	}
	
	private bool _isEndedInput = false;
	
	public bool isEndedInput{
		get{
			return _isEndedInput;
		}
	}
	
	
	private bool __isInputing = false;
	/// <summary>
	/// Switching from off to on clears the previous swipe first; setting the same value again
	/// leaves the swipe state alone.
	/// </summary>
	public bool _isInputing{
		get{
			return __isInputing;
		}
		set{
			if(value && !_isInputing)
			{
				clear();
			}
			
			__isInputing = value;	
		}
	}
	
	public bool inputing{
		get{
			return _isInputing;
		}
	}
	
	/// <summary>
	/// Packed order of touched points; after a match it keeps the matched value until setRightGes
	/// or prepare zeroes it.
	/// </summary>
	private int checkSum = 0;
	
	/// <summary>
	/// Reset to 1 on every frame with a touch and lowered each frame; the circles are hidden once
	/// it reaches 0.
	/// </summary>
	public float circleAlpha;
	public const float CIRCLE_DECREASE_STEP = 0.06f;
	
	
	private const float appearSpeed = 2.5f;
	
	public Transform offence;
	public Transform deffence;
	
	void Start () {
		clear();
		// scale is the screen width over 480, e.g. 2 on a 960-pixel screen, and multiplies every
		// pixel margin in inArea.
		scale = Screen.width/480.0f;
	}
	
	/// <summary>
	/// Index HOME (0) centres the points on offence and any other value centres them on deffence;
	/// the centre is set before appear because appear reads it.
	/// </summary>
	public void prepare(int index){
		
		_isInputing = true;
		
		for(int i=0;i<MAX_POINTS_COUNT;i++){
			points[i].active = true;
			// Every circle starts with the wrong-click texture, and only setRightGes turns matched
			// ones to right-click.
			pointCircles[i].guiTexture.texture = TT_points_wrongClick;
		}
		
		if(index == HOME)
		{
			CENTER_POINT_X = offence.position.x;
			CENTER_POINT_Y = offence.position.y;
		}
		else
		{
			CENTER_POINT_X = deffence.position.x;
			CENTER_POINT_Y = deffence.position.y;
		}

		appear();
		
		// Needed because a previous match leaves checkSum holding its matched value.
		checkSum = 0;
	}

	
	private State state = State.wait;
	
	public void setBallState(){
		points[0].active = false;
		points[1].active = false;
		points[2].active = false;
		points[3].active = false;
	}
	
	public void setCircleState(){
		pointCircles[0].active = false;
		pointCircles[1].active = false;
		pointCircles[2].active = false;
		pointCircles[3].active = false;
	}
	
	/// <summary>
	/// Returns the ball type's favoured gesture when a uniform roll is below ratio = rankRatio +
	/// 0.45, otherwise the alternative.
	/// </summary>
	public GestureType randomGestureType(int ballType){
			
		float ranNum = 0.0f;
		
		// Kept whenever DIFF is not 0, giving a ratio of 0.40.
		float rankRatio = -0.05f;
		
		// For DIFF 0 the rate grows by 0.006 per rank up to 10, by 0.009 up to 20 and by 0.012 up
		// to 30; e.g. rank 15 gives 0.06 + 0.045 = 0.105 and a ratio of 0.555. Ranks above 30 or
		// below 0 take 0.27, a ratio of 0.72.
		if(GameData.DIFF == 0)
		if(GameData.nowFansRank==0)
			rankRatio = 0f;
			else if(GameData.nowFansRank >= 1 && GameData.nowFansRank <=10)
				rankRatio = 0.003f*GameData.nowFansRank*2;
			else if(GameData.nowFansRank >= 11 && GameData.nowFansRank <=20)
				rankRatio = 0.003f*10*2 + 0.003f*(GameData.nowFansRank-10)*3; //0.06f
			else if(GameData.nowFansRank >= 21 && GameData.nowFansRank <=30)
				rankRatio = 0.003f*10*2 + 0.003f*10*3 + 0.003f*(GameData.nowFansRank-20)*4;//0.15f
			else
				rankRatio = 0.003f*10*2 + 0.003f*10*3 + 0.003f*10*4;//0.27f
		
		float ratio = rankRatio + 0.45f;
		
		// Types 0 and 3 favour Fastline over reverse, type 4 favours reverse over Fastline, type 1
		// favours right_curve and any other type favours left_curve, each against Fastline.
		if(ballType ==0)
		{
			ranNum=Random.Range(0.0f,1.0f);
			if(ranNum < ratio) 
			return GestureType.Fastline;
			else return GestureType.reverse;
		}
		else if(ballType == 3)
		{
			ranNum=Random.Range(0.0f,1.0f);
			if(ranNum < ratio) 
			return GestureType.Fastline;
			else return GestureType.reverse;
		}
		else if(ballType == 4)
		{
			ranNum=Random.Range(0.0f,1.0f);
			if(ranNum < ratio) 
			return GestureType.reverse;
			else return GestureType.Fastline;
		}
		else if(ballType == 1)
		{
			ranNum=Random.Range(0.0f,1.0f);
			if(ranNum < ratio) 
			return GestureType.right_curve;
			else return GestureType.Fastline;
		}
		else 
		{
			ranNum=Random.Range(0.0f,1.0f);
			if(ranNum < ratio) 
			return GestureType.left_curve;
			else return GestureType.Fastline;
		}
	}
	
	public void setInputing(bool flag)
	{
		// Clears on switching on; the assignment below runs the property setter, which applies the
		// same rule.
		if(flag && !_isInputing)
		{
			clear();
		}
		
		_isInputing = flag;
	}
	
	public void setRightGes(){
		// Each case lights the points encoded in that sum; e.g. 292 = 4 + (2 << 4) + (1 << 8) is
		// points 3, 1, 0. An unknown sum only resets.
		switch(checkSum){
			case 20:
				pointCircles[3].guiTexture.texture = TT_points_rightClick;
				pointCircles[0].guiTexture.texture = TT_points_rightClick;
				break;
			case 292:
				pointCircles[3].guiTexture.texture = TT_points_rightClick;
				pointCircles[1].guiTexture.texture = TT_points_rightClick;
				pointCircles[0].guiTexture.texture = TT_points_rightClick;
				break;
			case 308:
				pointCircles[3].guiTexture.texture = TT_points_rightClick;
				pointCircles[2].guiTexture.texture = TT_points_rightClick;
				pointCircles[0].guiTexture.texture = TT_points_rightClick;
				break;
			case 834:
				pointCircles[3].guiTexture.texture = TT_points_rightClick;
				pointCircles[2].guiTexture.texture = TT_points_rightClick;
				pointCircles[1].guiTexture.texture = TT_points_rightClick;
				break;
			case 579:
				pointCircles[3].guiTexture.texture = TT_points_rightClick;
				pointCircles[1].guiTexture.texture = TT_points_rightClick;
				pointCircles[2].guiTexture.texture = TT_points_rightClick;
				break;
			default:
				break;
		}
		checkSum = 0;
	}
	
	void Update () {
	
		// Only the first touch is read.
		switch (state)
		{
			case State.wait:
				break;
			case State.appearing:
				break;
			case State.inputing:
				
				// While input is armed, Began restarts the swipe, Moved records points and Ended
				// or Canceled stamps the end and tries the last position.
				if( _isInputing)
				{	
					
					if(Input.touchCount > 0)
					{     
						circleAlpha = 1f;
							
						Touch touch = Input.touches[0];
						if(touch.phase == TouchPhase.Began)
						{
							clear();	
						}
						else if(touch.phase == TouchPhase.Moved)
						{
						
							if(!_isStartedInput)
							{	
								// Stamps startTime, which check uses to split Fastline from
								// SlowLine, and starts the container afresh.
								startInput();
								
								if(push(isInputOnPoints(touch.position)))
								{
									finishGesture();
								}
							}
							
							// After finishGesture sets _isEndedInput, no more points are recorded
							// until the next Began clears it.
							if(!_isEndedInput && push(isInputOnPoints(touch.position)))
							{
								finishGesture();
							}
							
							
						}
						else if( touch.phase == TouchPhase.Ended
							    || touch.phase == TouchPhase.Canceled
						)
						{
							// Stamps endTime before testing the last position, so a gesture that
							// ends on lift-off still gets a duration; one already recognised is kept.
							endInput();
							if(!isEnd && push(isInputOnPoints(touch.position)))
							{
								finishGesture();
							}
						}
					}
					else
					{
						// With no touch the alpha falls here and again below, 0.12 per frame, so
						// from 1 the circles hide after about nine frames.
						circleAlpha -= CIRCLE_DECREASE_STEP;
					}
				}
				circleAlpha -= CIRCLE_DECREASE_STEP;
				if( circleAlpha <= 0)
				{
					circleAlpha = 0;
					for (int i = 0; i < MAX_POINTS_COUNT; i++) 
					{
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
		
				
					break;
		}
	}
	
	
	
	private int isInputOnPoints(Vector2 pos){
		
		// Points are tried in index order, so where hit areas overlap the lower index wins; -1
		// means no point.
		for(int i=0; i<MAX_POINTS_COUNT; i++){
			if(inArea(pos, points[i],i))
			{
				return i;
			}
		}
		
		return -1;
	}


	void finishGesture(){
		// Runs only when push reports a match, so duringTime spans from the first Moved frame to
		// this frame.
		endInput();
		duringTime = endTime - startTime;
		isEnd=true;
	}
	
	public void clear(){
		// Resets the per-swipe state but leaves checkSum, state and circleAlpha as they are.
		_isStartedInput = false;
		_isEndedInput = false;
		isEnd = false;
		gestureType = GestureType.gesture_null;
		for(int i =0;i<4;i++)
		{
			isPointChecked[i] = false;
			pointCircles[i].active = false;
		}
		
		container.clear();
	}
	
	
	public void startInput(){
		_isStartedInput = true;
		_isEndedInput = false; 
		
		startTime = Time.time;
		container.clear();
		
	}
	public void endInput(){
		_isEndedInput = true;
		endTime = Time.time;
	}
	
	/// <summary>
	/// Each point keeps its own z; touch handling begins 0.1 s later through Invoke.
	/// </summary>
	public void appear(){
		state = State.appearing;
		
		points[0].transform.position  = new Vector3(CENTER_POINT_X + PS_point_x[0], CENTER_POINT_Y + PS_point_y[0], points[0].transform.position.z);
		points[1].transform.position  = new Vector3(CENTER_POINT_X + PS_point_x[1], CENTER_POINT_Y + PS_point_y[1], points[1].transform.position.z);
		points[2].transform.position  = new Vector3(CENTER_POINT_X + PS_point_x[2], CENTER_POINT_Y + PS_point_y[2], points[2].transform.position.z);
		points[3].transform.position  = new Vector3(CENTER_POINT_X + PS_point_x[3], CENTER_POINT_Y + PS_point_y[3], points[3].transform.position.z);
		
		points[0].active = true;
		points[1].active = true;
		points[2].active = true;
		points[3].active = true;
		
		Invoke("setInputState", 0.1f);
		
	}
	
	void setInputState(){
		state = State.inputing;
	}
	
	
	/// <summary>
	/// Returns false for -1, for a repeated point and for an incomplete sequence; a new point is
	/// stored with the current time and its circle shown before check runs.
	/// </summary>
	bool push(int index){
		
		if(index >= 0 && index < MAX_POINTS_COUNT)
		{
			if(!isPointChecked[index])
			{
				isPointChecked[index] = true;
				container.push(index, Time.time);
				pointCircles[index].active = true;
				bool flag = check();
				return flag;
			}
			else
				return false;
		}
		
		return false;
		
	}
	

	bool check(){
		
		for(int i= container.head; i < container.tail; i++){
			// The entry in slot i adds (point + 1) << 4i, so each point fills one 4-bit digit in
			// touch order; points 3 then 0 give 4 + (1 << 4) = 20.
			checkSum += (container.positions[i] + 1) << ((i << 2)&31);
		}
		
		// Partial sequences fall to default and zero the sum, so each call starts fresh.
		switch(checkSum)
		{
		// 20 is a straight 3-to-0 swipe, which counts as Fastline when it takes under 0.3 s from
		// startInput.
		case 20:
			if((Time.time-startTime) < 0.3f)
				gestureType = GestureType.Fastline;
			else
				gestureType = GestureType.SlowLine;
	
			return true;
		// 292 is points 3, 1, 0 and 308 is points 3, 2, 0.
		case 292:
			gestureType = GestureType.left_curve;
			return true;
		case 308:
			gestureType = GestureType.right_curve;
			return true;
		// 834 is points 1, 3, 2 and 579 is points 2, 3, 1; both count as reverse.
		case 834:
			gestureType = GestureType.reverse;
			return true;
		case 579:
			gestureType = GestureType.reverse;
			return true;
		default:
			gestureType = GestureType.gesture_null;
			checkSum = 0;
			return false;
		}
	}
	
	float scale;
	/// <summary>
	/// Tests against the point's GUI texture screen rect widened by per-point pixel margins times
	/// scale; screens narrower than 480 pixels use a separate set of margins.
	/// </summary>
	bool inArea (Vector2 position, GameObject mArea,int i)  {
		if(Screen.width<480){
			if(i==HOME){
				// Point 0 reaches 100*scale past each side and 250*scale past yMax, starting
				// 10*scale below yMax.
				return position.y < (mArea.guiTexture.GetScreenRect().yMax + 250 * scale) && position.y > (mArea.guiTexture.GetScreenRect().yMax - 10*scale)
						&& position.x < (mArea.guiTexture.GetScreenRect().xMax + 100*scale) && position.x > (mArea.guiTexture.GetScreenRect().xMin - 100*scale);
			}else if(i==HOME+3){
				// Point 3 is a union of three boxes: a wide one bounded only above, one below yMin
				// and a narrow column.
				return ( position.x > (mArea.guiTexture.GetScreenRect().xMin - 100*scale) &&
				         position.x < (mArea.guiTexture.GetScreenRect().xMax +100*scale) && position.y < (mArea.guiTexture.GetScreenRect().yMax + 100*scale) ) ||
						( position.y < mArea.guiTexture.GetScreenRect().yMin && position.x > (mArea.guiTexture.GetScreenRect().xMin -80*scale) &&
						position.x < (mArea.guiTexture.GetScreenRect().xMax + 80*scale) ) || ( position.y > mArea.guiTexture.GetScreenRect().yMin &&
						position.y < ((mArea.guiTexture.GetScreenRect().yMax + 140*scale) ) && position.x > (mArea.guiTexture.GetScreenRect().xMin - 10*scale)    &&
						position.x < (mArea.guiTexture.GetScreenRect().xMax + 10*scale)  );
						
			}else if(i==AWAY){
				// Point 1 reaches 100*scale past xMin but only 15*scale past xMax; point 2 mirrors
				// it.
				return position.x > (mArea.guiTexture.GetScreenRect().xMin - 100*scale) && position.x < (mArea.guiTexture.GetScreenRect().xMax+ 15*scale)   &&
					   position.y > mArea.guiTexture.GetScreenRect().yMin + 15*scale  && position.y < mArea.guiTexture.GetScreenRect().yMax + 75 *scale;
			}
	
			return position.x > (mArea.guiTexture.GetScreenRect().xMin - 15*scale) && position.x < (mArea.guiTexture.GetScreenRect().xMax + 100*scale )   &&
				   position.y > mArea.guiTexture.GetScreenRect().yMin + 15*scale  && position.y < mArea.guiTexture.GetScreenRect().yMax + 75 *scale;
			
		}
		// For example, at 960 pixels wide (scale 2), point 0 accepts y from yMin+20 to yMax+240
		// and x up to 200 pixels past either side.
		if(i==HOME){
			return position.y < (mArea.guiTexture.GetScreenRect().yMax + 120*scale) && position.y > (mArea.guiTexture.GetScreenRect().yMin + 10*scale)
						&& position.x < (mArea.guiTexture.GetScreenRect().xMax + 100*scale) && position.x > (mArea.guiTexture.GetScreenRect().xMin - 100*scale);
			}else if(i==HOME+3){
				// Point 3 keeps only the first two boxes on these screens.
				return ( position.x > (mArea.guiTexture.GetScreenRect().xMin - 100*scale) &&
				         position.x < (mArea.guiTexture.GetScreenRect().xMax + 100*scale) && position.y < (mArea.guiTexture.GetScreenRect().yMax + 90*scale) ) ||
						( position.y < mArea.guiTexture.GetScreenRect().yMin && position.x > (mArea.guiTexture.GetScreenRect().xMin - 80*scale) &&
						position.x < (mArea.guiTexture.GetScreenRect().xMax + 80*scale) );
						
			}else if(i==AWAY){
				return position.x > (mArea.guiTexture.GetScreenRect().xMin - 100*scale) && position.x < (mArea.guiTexture.GetScreenRect().xMax+ 15*scale)   &&
					   position.y > mArea.guiTexture.GetScreenRect().yMin  && position.y < mArea.guiTexture.GetScreenRect().yMax + 70 *scale;
			}
	
			return position.x > (mArea.guiTexture.GetScreenRect().xMin - 15*scale) && position.x < (mArea.guiTexture.GetScreenRect().xMax + 100*scale)   &&
				   position.y > mArea.guiTexture.GetScreenRect().yMin + 0  && position.y < mArea.guiTexture.GetScreenRect().yMax + 70 *scale;
	}
}
