/*
 * Runs eight fielders and a separate catcher through one pitched or batted ball. init creates the
 * fielder objects once, and prepare resets them and every per-play flag before each play.
 * pickBall(Ball,int) predicts where the hit comes down and decides whether the quickest fielder in
 * range catches it, dives for it, or leaves it to be picked up. Update then steps through timed
 * phases measured from startTime, driven by shared flags such as isReachGoal, isSaveBall,
 * pickBallFlag, catchBallPlayFlag, saveBallOver and isCatchBall. Each phase ends in animations,
 * camera calls, delayed Invoke steps and a ct_game score call, while FixedUpdate handles the
 * slowing dive slide and the extra downward pull on thrown balls.
 */
using System;
using UnityEngine;

public class CT_Fielder_Classical : MonoBehaviour {
	public enum fielderState {pause=0,unPause=1}

	private const float WIDTH1 = 82.3f;
    private const float WIDTH = 149f;
    private const float HEIGH = 119f;
    private const float TextureWidth = 1169f;
    private const float TextureHeigh = 777f;
   
	/// <summary>
	/// Sizes the exchange layout arrays; exchange() moves fielder slots 2 to 5 using entries 0 to 3
	/// of those arrays.
	/// </summary>
	public const int EXCHANGE_FIELDER_COUNT = 4;
	
    public GameObject t;

    public CT_Audio ct_audio;

    public CT_Game ct_game;

    public CT_Balls ct_ball;

    public CT_Camera ct_camera;
	
	public CT_Time_Classical ct_time;
	
    public Ball ball;

    public GameObject shadow;

    public GameObject shadowPre;

    public GameObject obj_fielder;

    public GameObject handDropPoint;

    public GameObject startPosition;

    public GameObject obj_catcher;

	/// <summary>
	/// Slots 0 to 7 are filled in init and match FielderInfo arrays by index. Slot 1 plays every
	/// pitch clip and carries the shadow.
	/// </summary>
	private GameObject[] fielders = new GameObject[8];

	/// <summary>
	/// Holds, in the order found, the slots whose FielderInfo zone contains the predicted drop
	/// point. Only the first indexCount entries are valid, and indexCount is reset to zero only in
	/// prepare, so pickBall(Ball,int) should run once per prepare.
	/// </summary>
	private int[] index = new int[8];

	/// <summary>
	/// Per-slot predicted seconds to reach the drop point at fielderSpeed. Only zone candidates get
	/// written.
	/// </summary>
	private float[] indexTime = new float[8];

	/// <summary>
	/// Offset from the catcher's position used both as the z threshold and as the hold point for a
	/// caught pitch.
	/// </summary>
	public struct deltaCoordinate{ 
		public float x;
		public float y;
		public float z;
	}

    public Texture2D t1;

    /// <summary>
    /// Seconds from the hit until the ball descends to FielderInfo.deltaFielderHigh; the catch
    /// animation is timed back from this.
    /// </summary>
    private float catchBallFlyTime;
    /// <summary>
    /// Same flight time, but down to FielderInfo.saveBallHigh, used when the play becomes a dive.
    /// </summary>
    private float saveBallFlyTime;
    /// <summary>
    /// Every timed phase in Update compares Time.time - startTime against minTime, runTime or the
    /// flight times above.
    /// </summary>
    private float startTime;
    /// <summary>
    /// Shortest predicted run time among candidates. The 999 set by prepare means no candidate has
    /// been found yet.
    /// </summary>
    private float minTime;
    private float saveTime;//游击手扑球时间窗口
    /// <summary>
    /// Elapsed time at which the dive starts, i.e. saveBallFlyTime minus the dive duration.
    /// </summary>
    private float runTime;
    private int indexCount = 0;
    private int pickBallIndex = 0;
    private int playIndex;//接球可接的扑球手
 
    /// <summary>
    /// Scratch velocity reused by every steering calculation.
    /// </summary>
    private Vector3 fielderVelocity;
    /// <summary>
    /// Predicted landing point. It is replaced by the dive-height point when the save branch is
    /// taken, and the catch and dive phases both steer to it.
    /// </summary>
    public Vector3 m_Position = new Vector3();
    public bool isReachGoal = false;//控制是否可捡球
    public bool isSaveBall = false;//控制是否可扑球
    /// <summary>
    /// Set when the dive starts and cleared once its outcome is handled; while set, pickBall()
    /// refuses and the pickup phase is skipped.
    /// </summary>
    private bool saveBallFlag = false;
    private bool saveStartFlag = false;
    private bool isPauseFlag = false;
    private bool catchBallPlayFlag = false;
    public bool pickBallFlag = false;
    private bool pickupBallStartFlag = false;
    private bool sliderStartFlag = false;
    /// <summary>
    /// One-frame signal from the end of the dive to the catch-or-drop step in Update.
    /// </summary>
    private bool saveBallOver = false;
    /// <summary>
    /// Cleared in pickBall(Ball,int) when the drop point lies past any of three field boundary
    /// lines, which disables both dive outcomes there.
    /// </summary>
    private bool canSaveBallFlag;
 
    /// <summary>
    /// Scratch values shared by several methods. The end-of-dive placement in Update reuses the
    /// direction left in them when the dive starts.
    /// </summary>
    private float deltaX;
    private float deltaZ;
    private float Distance;

    /// <summary>
    /// True while a dropped dive is still sliding; pickBall() refuses to start a pickup until
    /// FixedUpdate clears it.
    /// </summary>
    private bool isDropFlag = false;
    /// <summary>
    /// True while a caught dive slides with the ball held; FixedUpdate decelerates both and scores
    /// when they stop.
    /// </summary>
    private bool isBallAccelerate = false;
    /// <summary>
    /// Fielder velocity captured at the end of a dive, plus the deceleration that brings it to zero
    /// in 0.5 s.
    /// </summary>
    private Vector3 oldSaveVelocity;
    private Vector3 slowSaveAccelerate;

    /// <summary>
    /// Local offsets from a fielder where the ball is held. Each is multiplied by
    /// localToWorldMatrix; the Vector3 converts to a Vector4 with w of 0, so rotation and scale
    /// apply but translation does not, and the fielder's position is then added.
    /// </summary>
    private Vector3 pickupBallDiffVec = new Vector3(0.1f, 0.2f, 0.50f);//捡球视角
    private Vector3 saveBallDiffVec = new Vector3(-0.078f, 0.25f, 0.746f);//扑球视角
    private Vector3 catchBallDiffVec = new Vector3(-0.02f, 1.42f, 0.204f);//接球视角

    /// <summary>
    /// Release points for throws: pickupThrowBallDiffVec is used by pickupThrowBallToBase,
    /// catchThrowBallDiffVec by catchThrowBallToBase, and the two numbered ones by setBallTrue1 and
    /// setBallTrue2.
    /// </summary>
    private Vector3 pickupThrowBallDiffVec = new Vector3(0.6f, 1.1048f, 0.6864f);
    private Vector3 catchThrowBallDiffVec = new Vector3(0.45317f, 1.26318f, -0.22f);
    private Vector3 catchThrowBallDiffVec1 = new Vector3(0.05765f, 1.23945f, 0.355f);
    private Vector3 catchThrowBallDiffVec2 = new Vector3(0.5266f, 0.67211f, -0.04254f);

	public bool isCatchBall = false;

	/// <summary>
	/// Chosen through setDeltaCoordinateIndex; it selects one of the four catcher offsets in the
	/// same 0 to 3 order as catchBallDirection.
	/// </summary>
	private int deltaCoordinateIndex;
	
	/// <summary>
	/// Offence side passed to prepare. It selects drop rates and is passed back to FielderInfo.init
	/// when a dive starts.
	/// </summary>
	private int offencenIndex;
	
    public bool isCanPause = false;

    public CT_Game_Tutorials ct_game_prac;
    public GameObject cube;

    /// <summary>
    /// Catcher clip names indexed 0 to 3 by catcherPlay; the order matches
    /// deltaCatchBallCoordinate.
    /// </summary>
    private string[] catchBallDirection = new string[4];

	private deltaCoordinate[] deltaCatchBallCoordinate = new deltaCoordinate[4];

	public bool speedDown = false;//击球前散步
	
	/// <summary>
	/// Yaw in degrees per fielder slot, applied in prepare and runBase.
	/// </summary>
	public float[] fielderRation = new float[8];
	
	/// <summary>
	/// Reduced run speed that lets the fielder reach the dive start in time for a fixed 0.55 s
	/// dive.
	/// </summary>
	private float saveRunSpeedVel;
	
	/// <summary>
	/// Set to -1 by prepare, so the first pickBall() of a play always stops the others and starts a
	/// run.
	/// </summary>
	private int oldPickupIndex;
	
	public fielderState fState;

    public GUI_Score_Classical gui_score;
	
	/// <summary>
	/// Exchange layout: entry i gives position, yaw and starting velocity for fielder slot i + 2.
	/// </summary>
	public Vector3[] exchangePosition = new Vector3[EXCHANGE_FIELDER_COUNT];

	public float[] exchangeRotation = new float[EXCHANGE_FIELDER_COUNT];

	public Vector3[] exchangeVel = new Vector3[ EXCHANGE_FIELDER_COUNT];

    public GameObject exclamatory;

    /// <summary>
    /// Slot whose dropped-dive slide is in progress; pauseFielder leaves it moving. The value -1
    /// means none.
    /// </summary>
    private int savePerson;
	
	/// <summary>
	/// Set when the catching fielder reaches its spot, and reset only by prepare.
	/// </summary>
	public bool ballHitGroundPause = false;

    /// <summary>
    /// While true, FixedUpdate adds an extra 6 units/s² of downward acceleration to the ball. Both
    /// throw methods set it, and prepare clears it.
    /// </summary>
    public bool throwFlag = false;
	
	private Vector3 pitcherRation;
	
	/// <summary>
	/// Must run once before prepare. It creates eight inactive fielder instances under this
	/// transform and fills the yaw table, exchange layout, catcher clip names and catch offsets.
	/// </summary>
	public void init(){
		fielderRation [0] = 310;
		fielderRation [1] = 300;//发球时朝向ration
		fielderRation [2] = 40;
		fielderRation [3] = 0;
		fielderRation [4] = 0;
		fielderRation [5] = 0;
		fielderRation [6] = 0;
		fielderRation [7] = 0;

		exchangeRotation[ 0] = 120;
		exchangeRotation [1] = 150;
		exchangeRotation [2] = 170;
		exchangeRotation [3] = 180;
		
		exchangePosition[ 0] = new Vector3(-6.402988f,0.1f,-6.306028f);
		exchangePosition[ 1] = new Vector3(-10.53047f,0.1f,-3.849689f);
		exchangePosition[ 2] = new Vector3(-8.87533f,0.1f,-17.85691f);
		exchangePosition[ 3] = new Vector3(-19.26465f,0.1f,-18.21679f);
		
		exchangeVel[0] = new Vector3(4f,0f,-2.5f);
		exchangeVel[1] = new Vector3(2f,0f,-5f); 
		exchangeVel[2] = new Vector3(1f,0f,-4f);
		exchangeVel[3] = new Vector3(1f,0f,-5f);
		
		// The shadow is created only under slot 1, flattened onto the ground plane with zero y
		// scale, and hidden until a pitch starts.
		for (int i = 0; i < 8; i++) {
			fielders[ i] = (GameObject)Instantiate(obj_fielder);
			fielders[ i].transform.parent = transform;
			fielders[ i].SetActiveRecursively(false);
			if (i == 1) {
				shadow = (GameObject)Instantiate(shadowPre);
				shadow.transform.parent = fielders[i].transform;
				shadow.transform.position = fielders[i].transform.position;
				shadow.transform.position = new Vector3 (shadow.transform.position.x, 0f, shadow.transform.position.z);
				shadow.transform.localScale = new Vector3(0.4f,0f,0.5f);
				shadow.active = false;
			}	
		}

		// Index i here and in deltaCatchBallCoordinate describe the same catch direction, so both
		// tables must be changed together.
		catchBallDirection [0] = "catchBallMiddle";
		catchBallDirection [1] = "catchBallDown";
		catchBallDirection [2] = "catchBallLeft";
		catchBallDirection [3] = "catchBallRight";

		deltaCatchBallCoordinate [0].x = -0.01352124f;
		deltaCatchBallCoordinate [0].y = 0.7f;
		deltaCatchBallCoordinate [0].z = -0.5f;

		deltaCatchBallCoordinate [1].x = 0f;
		deltaCatchBallCoordinate [1].y =  0.13f;
		deltaCatchBallCoordinate [1].z = -0.35f;

		deltaCatchBallCoordinate [2].x = 0.75f;
		deltaCatchBallCoordinate [2].y = 0.78f;
		deltaCatchBallCoordinate [2].z = -0.21f;
		
		deltaCatchBallCoordinate [3].x = -0.42f;
		deltaCatchBallCoordinate [3].y = 0.826f;
		deltaCatchBallCoordinate [3].z = -0.30f;
	}
	
	/// <summary>
	/// Starts a new play. FielderInfo.init must come first because positions, zones and
	/// fielderSpeed come from it; this also restores any fielderSpeed raised by the speed-up branch
	/// of pickBall(Ball,int).
	/// </summary>
	public void prepare(int index)
    {
        FielderInfo.init(index);
		
		this.offencenIndex = index;

        isPauseFlag = false;
        isBallAccelerate = false;
        isDropFlag = false;

		catchBallPlayFlag = false;
        // Starts minTime at 999 so any real run time found in pickBall(Ball,int) replaces it.
        minTime = Distance = 999f;
        sliderStartFlag = false;
        isCatchBall = false;

        oldPickupIndex = -1;

        pickBallFlag = false;

        isReachGoal = false;

        saveBallOver = false;
        isSaveBall = false;
        pickupBallStartFlag = false;
        saveBallFlag = false;
        saveStartFlag = false;

        pickBallIndex = 0;
        deltaX = deltaZ = indexCount = 0;

        shadow.active = false;

        ball = null;

        savePerson = -1;

        isCanPause = false;

        speedDown = false;

        fState = fielderState.unPause;

        canSaveBallFlag = true;
        
        ballHitGroundPause = false;

        throwFlag = false;
		
        // Each slot goes back to its FielderInfo start point with all motion cleared, faces its
        // table yaw, and plays stand.
        for (int i = 0; i < 8; i++)
        {
            // In the tutorial, continue skips the whole loop body for slots 0, 4 and 5, so they
            // are not activated, moved or reset.
            if (GameData.isFirstTime && GameData.courseStart)
            {
                if (i == 5) continue; //敲到二垒右后跳过
                if (i == 4) continue;//左后
                if (i == 0) continue; //投球手跳过
            }                
                fielders[i].SetActiveRecursively(true);
            
			fielders [i].transform.position = FielderInfo.fielderPosition [i];
            fielders[i].rigidbody.velocity = Vector3.zero;
            fielders[i].rigidbody.angularVelocity = Vector3.zero;
            fielders[i].transform.rotation = Quaternion.Euler(0, fielderRation[i], 0);
            
            stand(i);
        }
		
        // After the loop, slot 1's yaw-only rotation is replaced by the full Euler rotation in
        // FielderInfo.throwRotation.
        fielders[1].transform.rotation = Quaternion.Euler(FielderInfo.throwRotation);

        catcherStand();
	}

    /// <summary>
    /// Deactivates all eight slots; runBase and exchange call it first so only their own fielders
    /// show.
    /// </summary>
    public void hide(){
		for (int i = 0; i < 8 ; i++) {
			fielders[ i].SetActiveRecursively(false);
		}
	}
	
	/*巡回 跑垒*/
	public void runBase(){
		// Shows slots 0 to 3 standing at their start points; slot 3 is placed 3 units further
		// toward negative z.
		hide();
		for (int i = 0; i < 4 ; i++) {
			fielders[ i].SetActiveRecursively(true);
			if(i!=3){
            fielders[i].transform.position = FielderInfo.fielderPosition[i];
			}
			else{
			 fielders[i].transform.position = new Vector3(FielderInfo.fielderPosition[i].x,FielderInfo.fielderPosition[i].y, FielderInfo.fielderPosition [i].z-3);	
			}
            fielders[i].rigidbody.velocity = Vector3.zero;
            fielders[i].rigidbody.angularVelocity = Vector3.zero;
            fielders[i].transform.rotation = Quaternion.Euler(0, fielderRation[i], 0);
            stand(i);
		}
	}
	
	/*巡回 交换*/
	public void exchange(){
		// Fielders 2 to 5 keep drifting under their rigidbody velocity with the looping run clip,
		// since nothing here stops them.
		hide();
		for (int i = 0; i < EXCHANGE_FIELDER_COUNT ; i++) {
			fielders[ i+2].SetActiveRecursively(true);
			
				fielders[ i+2].transform.position =  exchangePosition [i];
				fielders[ i+2].rigidbody.velocity = exchangeVel[i];
				fielders[ i+2].transform.rotation = Quaternion.Euler (0, exchangeRotation [i], 0);
				run(i+2);
			
		}
		
	
	}

    /// <summary>
    /// Decides the play for a batted ball. It predicts where the ball reaches catch height, sends
    /// every fielder whose zone holds that point toward it, and keeps the quickest as playIndex.
    /// Then it picks a catch (isReachGoal), a dive (isSaveBall) or neither, which leaves the ball
    /// to the pickup phase.
    /// </summary>
    public void pickBall(Ball ball, int offenceIndex)
    {
        this.ball = ball;

        float tmp = 50.0f;

        // Time to return to launch height plus time to fall from there to catch height; this
        // assumes downward gravity, i.e. a negative g. Example: vy 10, g -10, launch and catch
        // height both 1 gives 2 + (-10 + 10) / 10 = 2 s.
        catchBallFlyTime = -2f * ball.hitVelocity.y / Physics.gravity.y
                         + (-ball.hitVelocity.y + Mathf.Sqrt(ball.hitVelocity.y * ball.hitVelocity.y
                         + 2f * Physics.gravity.y * (FielderInfo.deltaFielderHigh - ball.orgPoint.y)))
                         / (-Physics.gravity.y);

        // Horizontal motion has no drag in this prediction: position = origin + hit velocity ×
        // flight time on x and z.
        ball.dropPoint = new Vector3(ball.hitVelocity.x * catchBallFlyTime + ball.orgPoint.x,
                         FielderInfo.deltaFielderHigh,
                         ball.hitVelocity.z * catchBallFlyTime + ball.orgPoint.z);

        m_Position = ball.dropPoint;

        // Beyond any of these three lines (z below -84.5, x + z below -96.5, x - z above 96.5), a
        // dive can still be chosen by timing but both dive assignments below are skipped.
        if (m_Position.z < -84.5f)
        {
            canSaveBallFlag = false;
        }
        else if (m_Position.z + m_Position.x < -96.5f)
        {
            canSaveBallFlag = false;
        }
        else if (m_Position.x - m_Position.z > 96.5f)
        {
            canSaveBallFlag = false;
        }

        for (int i = 0; i < 8; i++)
        {
            // A slot is a candidate when the drop point lies inside its axis-aligned zone box,
            // with the edges counting as inside.
            if (m_Position.x >= FielderInfo.m_Field[i].minX && m_Position.x <= FielderInfo.m_Field[i].maxX
                && m_Position.z >= FielderInfo.m_Field[i].minZ && m_Position.z <= FielderInfo.m_Field[i].maxZ)
            {
                index[indexCount++] = i;

                Vector3 fielder = fielders[i].transform.position;

                deltaX = m_Position.x - fielder.x;
                deltaZ = m_Position.z - fielder.z;

                Distance = Mathf.Sqrt(deltaX * deltaX + deltaZ * deltaZ);

                // Unit direction on the ground plane times fielderSpeed, so every candidate runs
                // at the same speed.
                fielderVelocity.x = FielderInfo.fielderSpeed * deltaX / Distance;
                fielderVelocity.y = 0;
                fielderVelocity.z = FielderInfo.fielderSpeed * deltaZ / Distance;

                // LookAt can tilt the body toward a raised point, so only the yaw is kept to keep
                // the fielder upright.
                fielders[i].transform.LookAt(ball.dropPoint);
                fielders[i].transform.rotation = Quaternion.Euler(0, fielders[i].transform.rotation.eulerAngles.y, 0);

                fielders[i].rigidbody.velocity = fielderVelocity;

				run(i);
				
                // deltaX / (speed × deltaX / Distance) reduces to Distance / speed. Example: 20
                // units at speed 8 gives 2.5 s.
                indexTime[i] = deltaX / fielderVelocity.x;
                if (indexTime[i] < minTime)
                {
                    playIndex = i;
                    minTime = indexTime[i];
                    tmp = Distance;
                }
            }
        }
		
		// The quickest fielder arrives before the catch animation must start, so it catches at its
		// normal speed.
		if (minTime < (catchBallFlyTime - FielderInfo.catchBallPlayTime)) {
			isReachGoal = true;
			isSaveBall = false;
		}
		else if (minTime < (catchBallFlyTime + 0.1f)) {
            FielderInfo.fielderSpeed = tmp / (catchBallFlyTime - FielderInfo.catchBallPlayTime - 0.1f);
            minTime = catchBallFlyTime - FielderInfo.catchBallPlayTime - 0.1f;

            Vector3 fielder = fielders[playIndex].transform.position;
                
            deltaX = m_Position.x - fielder.x;
            deltaZ = m_Position.z - fielder.z;

            fielderVelocity.x = FielderInfo.fielderSpeed * deltaX / tmp;
            fielderVelocity.y = 0;
            fielderVelocity.z = FielderInfo.fielderSpeed * deltaZ / tmp;
            fielders[playIndex].transform.LookAt (ball.dropPoint);
            fielders[playIndex].transform.rotation = Quaternion.Euler(0, fielders[playIndex].transform.rotation.eulerAngles.y, 0);

            fielders[playIndex].rigidbody.velocity = fielderVelocity;
				
            isReachGoal = true;
            isSaveBall = false;
		}
        else
        {
            // Same formula as above, now aimed at the lower dive height, so a diving fielder gets
            // slightly more time.
            saveBallFlyTime = -2f * ball.hitVelocity.y / Physics.gravity.y
                     + (-ball.hitVelocity.y + Mathf.Sqrt(ball.hitVelocity.y * ball.hitVelocity.y
                          - 2f * Physics.gravity.y * (ball.orgPoint.y - FielderInfo.saveBallHigh)))
                          / (-Physics.gravity.y);

            ball.dropPoint = new Vector3(ball.hitVelocity.x * saveBallFlyTime + ball.orgPoint.x,
                        FielderInfo.saveBallHigh,
                        ball.hitVelocity.z * saveBallFlyTime + ball.orgPoint.z);

            m_Position = ball.dropPoint;

            Vector3 fielder = fielders[playIndex].transform.position;

            deltaX = m_Position.x - fielder.x;
            deltaZ = m_Position.z - fielder.z;

            Distance = Mathf.Sqrt(deltaX * deltaX + deltaZ * deltaZ);

            // Distance still left after running the whole flight at normal speed (less body
            // length), divided by dive speed. Example: distance 20, body 1, speed 8, flight 2 s
            // gives (20 - 1 - 16) / 4.8 ≈ 0.63 s of dive.
            saveTime = (Distance - FielderInfo.saveBallBodyLenght - FielderInfo.fielderSpeed * saveBallFlyTime)
                        / (FielderInfo.fielderSpeed * 0.6f);
            
            bool tmpBool = true;
            // The random roll can veto a dive. For offence 0 with a fan rank of 3 or better on
            // DIFF 0, rolls above 0.4 veto it, about 60%; for offence 1 with no away score, rolls
            // above 0.9 veto it, about 10%.
            float saveRandom = UnityEngine.Random.Range(0f, 1f);
            if (offenceIndex == 0 && GameData.nowFansRank <= 3 && GameData.DIFF==0 && saveRandom > 0.4f)//前3个队伍扑球命中率有所降低
            {
                tmpBool = false;
            }
            if (offenceIndex == 1 && gui_score.awaySumScore == 0 && saveRandom > 0.9f)
            {
                tmpBool = false;
            }
            // A dive needs a dive length from saveBallPlayTime up to, but not including,
            // saveBallContinueTime; the run lasts until runTime and the dive covers the rest.
            if (saveTime < FielderInfo.saveBallContinueTime && saveTime >= FielderInfo.saveBallPlayTime && tmpBool)
            {
                if (canSaveBallFlag)
                {
                    isReachGoal = false;
                    isSaveBall = true;

                    runTime = saveBallFlyTime - saveTime;
                }
            }
            else if (saveTime < FielderInfo.saveBallPlayTime && tmpBool)
            {
                saveTime = 0.55f;
                saveRunSpeedVel = (Distance - FielderInfo.saveBallBodyLenght 
                                    - 1.6f * saveTime * FielderInfo.fielderSpeed) / (saveBallFlyTime - saveTime);
                if (saveRunSpeedVel > 0)
                {
                    if (canSaveBallFlag)
                    {
                        isReachGoal = false;
                        isSaveBall = true;

                        Vector3 tmpVelocity = fielders[playIndex].rigidbody.velocity;

                        // Scales the existing velocity from fielderSpeed down to saveRunSpeedVel,
                        // keeping its direction.
                        fielders[playIndex].rigidbody.velocity = saveRunSpeedVel / FielderInfo.fielderSpeed * tmpVelocity;

                        runTime = saveBallFlyTime - saveTime;
                    }
                }
                else
                {
                    isReachGoal = false;
                    isSaveBall = false;
                }
            }
            else
            {
                isReachGoal = false;
                isSaveBall = false;
            }  
        }
		
        // Only playIndex keeps moving; the other candidates stop and stand but stay in index for
        // chooseFielder.
        for (int i = 0; i < indexCount; i++)
        {
            if (index[i] != playIndex)
            {
                fielders[index[i]].rigidbody.velocity = Vector3.zero;
                stand(index[i]);
            }
        }
		
        startTime = Time.time;
    }

    /// <summary>
    /// Called every frame from Update while pickBallFlag is set. It returns false without acting
    /// during a dive or a dropped-dive slide. Otherwise it clears the catch and dive modes, hands
    /// the ball to the nearest candidate, and steers that fielder at the ball's current position.
    /// </summary>
    public bool pickBall()
    {
        if (!saveBallFlag && !isDropFlag)
        {
            isReachGoal = false;
            isSaveBall = false;

            pickBallFlag = true;

            if (!pickupBallStartFlag)
            {
                pickupBallStartFlag = true;
            }

            chooseFielder();

            // On a change of chaser, the others are stopped, and only the new one gets the run
            // clip restarted.
            if (oldPickupIndex != pickBallIndex)
            {
                pauseFielder();
                oldPickupIndex = pickBallIndex;
                run(pickBallIndex);
            }

            fielderPickupBall();

            return true;
        }

        return false;
    }

    /// <summary>
    /// Arms the catcher phase in Update; the ball is held once it passes the catcher's z threshold.
    /// </summary>
    public void catcher_Ball(Ball ball)
    {
        this.ball = ball;

     
        isCatchBall = true;
    }

	/// <summary>
	/// Compares squared distances to skip the square root. With indexCount at 0, pickBallIndex
	/// keeps its previous value.
	/// </summary>
	private void chooseFielder(){
		float distance = 999999f;
		for (int i = 0; i < indexCount; i++) {
            deltaX = ball.transform.position.x - fielders[index[i]].transform.position.x;
            deltaZ = ball.transform.position.z - fielders[index[i]].transform.position.z;
			if(deltaX*deltaX+deltaZ*deltaZ < distance){
				pickBallIndex = index[i];
				distance = deltaX*deltaX+deltaZ*deltaZ;
			}
		}
	}
	
    /// <summary>
    /// Steers each frame toward where the ball is now, not toward the predicted drop point, so a
    /// rolling ball is chased.
    /// </summary>
    private void fielderPickupBall()
    {
        deltaX = ball.transform.position.x - fielders[pickBallIndex].transform.position.x;
        deltaZ = ball.transform.position.z - fielders[pickBallIndex].transform.position.z;
        fielderVelocity.x = FielderInfo.fielderSpeed * deltaX / Mathf.Sqrt(deltaX * deltaX + deltaZ * deltaZ);
        fielderVelocity.y = 0;
        fielderVelocity.z = FielderInfo.fielderSpeed * deltaZ / Mathf.Sqrt(deltaX * deltaX + deltaZ * deltaZ);
         
		
        fielders[pickBallIndex].rigidbody.velocity = fielderVelocity;

		fielders[pickBallIndex].transform.LookAt (ball.transform);
     
        fielders[pickBallIndex].transform.rotation = Quaternion.Euler(0, fielders[pickBallIndex].transform.rotation.eulerAngles.y, 0);
    }

    /// <summary>
    /// Picks the nearest candidate, then checks whether it is within FielderInfo.pickBallDeltaDis
    /// of the ball.
    /// </summary>
    public bool isCanPickupBall()
    {
        chooseFielder();
        Vector3 fielder = fielders[pickBallIndex].transform.position;

        deltaX = ball.transform.position.x - fielder.x;
        deltaZ = ball.transform.position.z - fielder.z;

        Distance = Mathf.Sqrt(deltaX * deltaX + deltaZ * deltaZ);

        if (Distance < FielderInfo.pickBallDeltaDis)
        {
            return true;
        }

        return false;
    }

    public bool getSaveBall()
    {
        return isSaveBall;
    }

    public void setSaveBall(bool flag)
    {
        isSaveBall = flag;
    }

    public void setReachBall(bool flag)
    {
        isReachGoal = flag;
    }

    public void setPickBallFlag(bool flag)
    {
        pickBallFlag = flag;
    }
	
	/// <summary>
	/// Run by name via Invoke 1.2 s after a pickup; in the tutorial it moves the practice script to
	/// state 4 instead of scoring.
	/// </summary>
	private void pickupScore(){
		
        if (GameData.isFirstTime && GameData.courseStart)
        {
            ct_game_prac.state = 4;
            ct_game_prac.statePrepare();
        }
        else
        {

            ct_game.score(1);
        }
           
	}
	
	/// <summary>
	/// Run by name via Invoke after a fielder holds a catch or a caught dive comes to rest.
	/// </summary>
	private void fielderCatchScore(){

        ct_game.score(0);

	}

    /// <summary>
    /// Run by name via Invoke 0.2 s after the catcher holds a pitch; the tutorial only re-prepares
    /// its state.
    /// </summary>
    private void catcherCatchScore()
    {

        if (GameData.isFirstTime && GameData.courseStart)
        {
            ct_game_prac.statePrepare();
        }
        else
        {

            ct_game.score(-2);
        }

    }

	/*内野手接球后传球*/
	private void catchBallThrow(){
		// Acts on playIndex, the fielder who caught on the fly, while pickBallThrow acts on
		// pickBallIndex, the fielder who picked the ball up.
		fielders[ playIndex].animation.Stop();
        fielders[playIndex].animation["catchBallThrow"].speed = 0.9f;
        fielders[playIndex].animation.Play("catchBallThrow");
        fielders[playIndex].animation.wrapMode = WrapMode.Once;
	}

	/*投球手捡球后传球*/
	private void pickBallThrow(){
		fielders[ pickBallIndex].animation.Stop();
        fielders[pickBallIndex].animation["pickupBallThrow"].speed = 0.9f;
        fielders[pickBallIndex].animation.Play("pickupBallThrow");
        fielders[pickBallIndex].animation.wrapMode = WrapMode.Once;
	}
	
	/*接球手捡球*/
	private void pickupBall(){
		fielders[ pickBallIndex].animation.Stop();
        fielders[pickBallIndex].animation.Play("pickupBall");
        fielders[pickBallIndex].animation.wrapMode = WrapMode.Once;
	}

	/*接球手接球*/
	private void catchBall(){
		fielders[ playIndex].animation.Stop();
        fielders[playIndex].animation.Play("catchBall");
        fielders[playIndex].animation.wrapMode = WrapMode.Once;
	}
	

	/*内野手扑球*/
	private void saveBall(){

        // Drops the body to 0.4 below dive height so the dive clip plays near the ground.
        fielders[playIndex].transform.position = new Vector3(fielders[playIndex].transform.position.x,
						                                     FielderInfo.saveBallHigh - 0.4f,
				                                             fielders[playIndex].transform.position.z);
        
        fielders[playIndex].animation.Stop();
        fielders[playIndex].animation.Play("saveBall");
        fielders[playIndex].animation.wrapMode = WrapMode.Once;
	}
	
	/*控制选手站立方法*/
	private void stand(int i){
		// Leaves a running pickup clip alone, so pauseFielder cannot cut off a fielder in the
		// middle of picking up.
		if (!fielders[ i].animation.IsPlaying("pickupBall")) {
			fielders[ i].animation.Stop();
	        fielders[i].animation.wrapMode = WrapMode.Once;
	        fielders[i].animation.Play("stand");
		}
	}
	
	/// <summary>
	/// Tests only the pickBallIndex fielder's clips.
	/// </summary>
	public bool isCatchingBall(){
		if(fielders[pickBallIndex].animation.IsPlaying("pickupBall"))
		{
			return true;
		}
		if(fielders[pickBallIndex].animation.IsPlaying("pickupBallThrow"))
		{
			return true;
		}
		if(fielders[pickBallIndex].animation.IsPlaying("catchBallThrow"))
		{
			return true;
		}
		return false;
	}
	
	/*控制选手奔跑方法*/
	private void run(int i){
       
        // The run clip loops at 1.4× speed for as long as the fielder moves.
        fielders[i].animation.Stop();
        fielders[i].animation["run"].speed = 1.4f;
        fielders[i].animation.Play("run");
        fielders[i].animation.wrapMode = WrapMode.Loop;
	}

	/// <summary>
	/// i must be 0 to 3 to index catchBallDirection.
	/// </summary>
	public void catcherPlay(int i){
        
        obj_catcher.animation.Stop();
        obj_catcher.animation.Play(catchBallDirection[i]);
        obj_catcher.animation.wrapMode = WrapMode.Once;
	}
	
	public void catcherStand(){
        
        obj_catcher.animation.Stop();
        obj_catcher.animation.Play("catcherStand");
        obj_catcher.animation.wrapMode = WrapMode.Once;
	}

	/*投手投球*/
	public void pitchBall(int index){
        // index 1 plays the away pitch clip, and any other value plays the home clip; the shadow
        // follow clip starts with either.
        shadow.active = true;
        shadow.animation.wrapMode = WrapMode.Once;
        shadow.animation.Play("shadowFollowFileder");

        if (index == 1) {
            fielders[1].animation.Stop();
            fielders[1].animation.Play("awayPitchBall");
            fielders[1].animation.wrapMode = WrapMode.Once;
		}
		else{
            fielders[1].animation.Stop();
            fielders[1].animation.Play("homePitchBall");
            fielders[1].animation.wrapMode = WrapMode.Once;
		}
	}

	/*PITCH QTE投球动作*/
	public void pitcherPitchQte1(){
        
        fielders[1].animation.Stop();
        fielders[1].animation.Play("pitchQte1");
        fielders[1].animation.wrapMode = WrapMode.Once;
	}
	
	public void pitcherPitchQte2(){

        shadow.active = true;
        shadow.animation.wrapMode = WrapMode.Once;
        shadow.animation.Play("shadowFollowFilederQte");
        
        fielders[1].animation.Stop();
        fielders[1].animation.Play("pitchQte2");
        fielders[1].animation.wrapMode = WrapMode.Once;
	}
	
	/*投手准备投球方法*/
	public void preparePitch(){

        // Re-parents the shadow to slot 1 and drops it to the ground plane before the wind-up.
        shadow.active = true;
		shadow.transform.parent = fielders[1].transform;
        shadow.transform.position = fielders[1].transform.position;
        shadow.transform.position = new Vector3 (shadow.transform.position.x,0f,shadow.transform.position.z);
		
        fielders[1].animation.Stop();
        fielders[1].animation.Play("preparePitch");
        fielders[1].animation.wrapMode = WrapMode.Once;
	}
	
    /// <summary>
    /// Runs the timed phases of a play each frame. These are the catch approach, the dive, the
    /// ground pickup (normal or tutorial), the catch-or-drop outcome, the dive outcome, and the
    /// catcher holding a pitch. Each phase is gated by its own flag and by elapsed time since
    /// startTime.
    /// </summary>
    private void Update()
    {
        if (isReachGoal)
        {
            // When the run time is up, the fielder is snapped onto the drop point, slightly toward
            // negative z, so it stands exactly where the ball comes down. isPauseFlag makes this
            // happen once.
            if (Time.time - startTime > minTime && !isPauseFlag)
            {
				
            	fielders[ playIndex].transform.position = new Vector3(m_Position.x, 0f, m_Position.z - 0.15f);
                pauseFielder();
                isPauseFlag = true;
				fielders[ playIndex].transform.LookAt(ball.transform);
                fielders[playIndex].transform.rotation = Quaternion.Euler(0, fielders[playIndex].transform.rotation.eulerAngles.y, 0);
ballHitGroundPause = true;
            }
            else if (Time.time - startTime > catchBallFlyTime - FielderInfo.catchBallPlayTime)
            {
                isReachGoal = false;
                isSaveBall = false;
                catchBallPlayFlag = true;
                catchBall();
                ct_camera.pickupBall(fielders[playIndex]);
            }
        }

        if (isSaveBall)
        {
            // At runTime everyone stops, and the dive clip plays.
            if (Time.time - startTime > runTime && !saveBallFlag)
            {
                saveBallFlag = true;
                pauseFielder();

                saveBall();
            }
            else if (Time.time - startTime > runTime && Time.time - startTime < saveBallFlyTime)
            {
				// On the first frame after that, FielderInfo.init restores the normal speed, and
				// the fielder dives at 1.6× that speed toward the dive point. saveStartFlag keeps
				// this to one frame.
				if(!saveStartFlag){
					FielderInfo.init(offencenIndex);
					Vector3 fielder = fielders[playIndex].transform.position;

					deltaX = m_Position.x - fielder.x;
					deltaZ = m_Position.z - fielder.z;

					Distance = Mathf.Sqrt(deltaX * deltaX + deltaZ * deltaZ);

					fielderVelocity.x = 1.6f * FielderInfo.fielderSpeed * deltaX / Distance;
					fielderVelocity.y = 0;
					fielderVelocity.z = 1.6f * FielderInfo.fielderSpeed * deltaZ / Distance;
					fielders[ playIndex].transform.LookAt (ball.dropPoint);
					fielders[playIndex].transform.rotation = Quaternion.Euler(0, fielders[playIndex].transform.rotation.eulerAngles.y, 0);

					fielders[playIndex].rigidbody.velocity = fielderVelocity;
					saveStartFlag = true;
				}
            }
            else if (Time.time - startTime > saveBallFlyTime)
            {
                oldSaveVelocity = fielders[playIndex].rigidbody.velocity; 
                // Deceleration equal to -v / 0.5 brings the later slide to rest in 0.5 s. Example:
                // v of (8, 0, -6) gives (-16, 0, 12).
                slowSaveAccelerate.x = -oldSaveVelocity.x / 0.5f ;
                slowSaveAccelerate.y = 0;
                slowSaveAccelerate.z = -oldSaveVelocity.z / 0.5f;

                fielders[playIndex].rigidbody.velocity = Vector3.zero;
                fielders[playIndex].gameObject.rigidbody.angularVelocity = Vector3.zero;
                fielders[playIndex].transform.position = new Vector3(m_Position.x - FielderInfo.saveBallBodyLenght * deltaX / Distance,
                                               m_Position.y,
                                               m_Position.z - FielderInfo.saveBallBodyLenght * deltaZ / Distance);
             
                isSaveBall = false;
                isReachGoal = false;

                saveBallOver = true;

                ct_camera.pickupBall(fielders[playIndex]);
            }
        }


        // Normal play needs the game state hitted. The tutorial branch does not, and it also hides
        // the ball after 3 s instead of pausing the arrow.
        if (!GameData.isFirstTime || !GameData.courseStart)
        { 
            if (pickBallFlag && ct_game.state == CT_Game.GameState.hitted && !saveBallFlag)
            {
                if (pickBall())
                {
                    Vector3 fielder = fielders[pickBallIndex].transform.position;

                    deltaX = ball.transform.position.x - fielder.x;
                    deltaZ = ball.transform.position.z - fielder.z;

                    Distance = Mathf.Sqrt(deltaX * deltaX + deltaZ * deltaZ);
                    
                    // Within pickup range, the chaser faces the ball, plays the pickup clip, and
                    // stops; the ball loses gravity and is held at the hand offset.
                    if (Distance < FielderInfo.pickBallDeltaDis)
                    {
                        fielders[pickBallIndex].transform.LookAt(ball.transform);
                        fielders[pickBallIndex].transform.rotation = Quaternion.Euler(0, fielders[pickBallIndex].transform.rotation.eulerAngles.y, 0);

                        pickupBall();

                        pickBallFlag = false;

                        fielders[pickBallIndex].rigidbody.velocity = Vector3.zero;

                        ball.rigidbody.useGravity = false;

                        ball.transform.position = new Vector3(fielders[pickBallIndex].transform.position.x
                                            + (fielders[pickBallIndex].transform.localToWorldMatrix * pickupBallDiffVec).x,
                                              fielders[pickBallIndex].transform.position.y
                                            + (fielders[pickBallIndex].transform.localToWorldMatrix * pickupBallDiffVec).y,
                                              fielders[pickBallIndex].transform.position.z
                                            + (fielders[pickBallIndex].transform.localToWorldMatrix * pickupBallDiffVec).z);
                            
                        ball.rigidbody.velocity = Vector3.zero;
                        ball.transform.rotation = Quaternion.Euler(Vector3.zero);
                        ball.gameObject.rigidbody.angularVelocity = Vector3.zero;
                        
                        ct_ball.ballShadow.gameObject.SetActiveRecursively(false);
                        ct_ball.ball.GetComponent<TrailRenderer>().enabled = false;
                        
                        ct_time.pauseArrow();

                        // Timeline after pickup: camera at 0.4 s, throw clip at 0.8 s (ball
                        // reappears 0.22 s later), score at 1.2 s. Invoke calls by method name, so
                        // renaming these methods stops them running.
                        Invoke("ballRoll", 0.4f);

                        Invoke("pickupThrowBall", 0.8f);

                        Invoke("pickupScore", 1.2f);
                    }
                }
            }
        }
        else
        {

            if (pickBallFlag && !saveBallFlag)
            {
                if (pickBall())
                {
                    Vector3 fielder = fielders[pickBallIndex].transform.position;

                    deltaX = ball.transform.position.x - fielder.x;
                    deltaZ = ball.transform.position.z - fielder.z;

                    Distance = Mathf.Sqrt(deltaX * deltaX + deltaZ * deltaZ);
                    
                    if (Distance < FielderInfo.pickBallDeltaDis)
                    {
                        fielders[pickBallIndex].transform.LookAt(ball.transform);
                        fielders[pickBallIndex].transform.rotation = Quaternion.Euler(0, fielders[pickBallIndex].transform.rotation.eulerAngles.y, 0);

                        pickupBall();

                        pickBallFlag = false;

                        fielders[pickBallIndex].rigidbody.velocity = Vector3.zero;

                        ball.rigidbody.useGravity = false;

                        ball.transform.position = new Vector3(fielders[pickBallIndex].transform.position.x
                                            + (fielders[pickBallIndex].transform.localToWorldMatrix * pickupBallDiffVec).x,
                                              fielders[pickBallIndex].transform.position.y
                                            + (fielders[pickBallIndex].transform.localToWorldMatrix * pickupBallDiffVec).y,
                                              fielders[pickBallIndex].transform.position.z
                                            + (fielders[pickBallIndex].transform.localToWorldMatrix * pickupBallDiffVec).z);
                            

                        ball.rigidbody.velocity = Vector3.zero;
                        ball.transform.rotation = Quaternion.Euler(Vector3.zero);
                        ball.gameObject.rigidbody.angularVelocity = Vector3.zero;

                        ct_ball.ballShadow.gameObject.SetActiveRecursively(false);
                        ct_ball.ball.GetComponent<TrailRenderer>().enabled = false;

                        Invoke("ballRoll", 0.4f);

                        Invoke("pickupThrowBall", 0.8f);

                        Invoke("pickupScore", 1.2f);

                        Invoke("setBallFalse", 3f);
                    }
                }
            }
        }
        
        

        if (catchBallPlayFlag)
        {
            // Waits until the ball passes the drop point toward negative z before deciding catch
            // or drop.
            if (ball.transform.position.z < m_Position.z)
            {
                fielders[playIndex].rigidbody.velocity = Vector3.zero;
                fielders[playIndex].rigidbody.angularVelocity = Vector3.zero;
                bool dropBall;
                
                // Drop chance: offence 0 drops 10% on DIFF 0 and 20% otherwise, offence 1 drops
                // 10%, and the tutorial always drops.
                if (offencenIndex == 0)
                {
                    if (GameData.DIFF == 0)
                    {
                        dropBall = isDrop(0.1f-GameData.difficulty*0);
					}
					else {
                        dropBall = isDrop(0.2f-GameData.difficulty*0);
					}
                } else {
                    dropBall = isDrop(0.1f);
				}
                
                if (GameData.isFirstTime && GameData.courseStart)
                {
                	dropBall = true;
                }
                
                if (!dropBall)
                {
                    ball.rigidbody.useGravity = false;

                    ball.gameObject.rigidbody.velocity = Vector3.zero;
                    ball.gameObject.rigidbody.angularVelocity = Vector3.zero;

                    ball.transform.position = new Vector3(fielders[playIndex].transform.position.x
                                            + (fielders[playIndex].transform.localToWorldMatrix * catchBallDiffVec).x,
                                              fielders[playIndex].transform.position.y
                                            + (fielders[playIndex].transform.localToWorldMatrix * catchBallDiffVec).y,
                                              fielders[playIndex].transform.position.z
                                            + (fielders[playIndex].transform.localToWorldMatrix * catchBallDiffVec).z);


					ct_ball.ballShadow.gameObject.SetActiveRecursively(false);
                    ct_ball.ball.GetComponent<TrailRenderer>().enabled = false;
                    
                    ct_audio.playSound (STATE_AUDIO_NAME.CATCH_BALL);

                    ct_camera.catchBallCam(fielders[playIndex]);

                    ct_time.pauseArrow();

                    // Caught: throw at 0.3 s, score at 1 s.
                    Invoke("catchThrowBall", 0.3f);

                    Invoke("fielderCatchScore", 1f);
                }
                else
                {
                    exclamatory.transform.position = new Vector3(fielders[playIndex].transform.position.x,
                                                  fielders[playIndex].transform.position.y+3f,
                                                  fielders[playIndex].transform.position.z);                    
                    exclamatory.SetActiveRecursively(true);
                    exclamatory.transform.LookAt(ct_camera.mCamera.transform);
                    Invoke("hideExclamatory", 0.8f);

                    // Dropped: the ball restarts at the drop point with x slowed to a tenth and z
                    // reversed at 60%. Example: (5, -8, -20) becomes (0.5, -8, 12).
                    ball.transform.position = m_Position;
                    ball.rigidbody.velocity = new Vector3(ball.rigidbody.velocity.x * 0.1f,
                                                          ball.rigidbody.velocity.y,
                                                          -ball.rigidbody.velocity.z * 0.6f);
                }

                catchBallPlayFlag = false;
            }
        }

        if (saveBallOver)
        {
            bool dropBall;
            // Dive drop chance: offence 0 drops 20% on DIFF 0 and 30% otherwise, offence 1 drops
            // 20%, and the tutorial always drops.
            if (offencenIndex == 0)
            {
                if (GameData.DIFF == 0)
                {
                    dropBall = isDrop(0.2f-GameData.difficulty*0);
                }
                else
                {
                    dropBall = isDrop(0.3f-GameData.difficulty*0);
				}
			}
			else {
                dropBall = isDrop(0.2f);
			}
			
            if (GameData.isFirstTime && GameData.courseStart)
            {
                dropBall = true;
            }

            if (!dropBall)
            {
                ball.rigidbody.useGravity = false;

                ball.gameObject.rigidbody.velocity = Vector3.zero;
                ball.gameObject.rigidbody.angularVelocity = Vector3.zero;

                ball.transform.position = new Vector3(fielders[playIndex].transform.position.x
                                        + (fielders[playIndex].transform.localToWorldMatrix * saveBallDiffVec).x,
                                          fielders[playIndex].transform.position.y
                                        + (fielders[playIndex].transform.localToWorldMatrix * saveBallDiffVec).y,
                                          fielders[playIndex].transform.position.z
                                        + (fielders[playIndex].transform.localToWorldMatrix * saveBallDiffVec).z);

                // Caught dive: sliderStartFlag makes the next FixedUpdate give ball and fielder
                // the stored dive velocity so they slide together.
                isBallAccelerate = true;
                sliderStartFlag = true;

                ct_ball.ballShadow.gameObject.SetActiveRecursively(false);
                ct_ball.ball.GetComponent<TrailRenderer>().enabled = false;

                ct_audio.playSound(STATE_AUDIO_NAME.CATCH_BALL);

                ct_camera.saveBallCam(fielders[playIndex]);

                ct_time.pauseArrow();

            }
            else
            {
                exclamatory.transform.position = new Vector3(fielders[playIndex].transform.position.x,
                                              fielders[playIndex].transform.position.y + 3f,
                                              fielders[playIndex].transform.position.z);                
                exclamatory.SetActiveRecursively(true);
                exclamatory.transform.LookAt(ct_camera.mCamera.transform);
                Invoke("hideExclamatory", 0.8f);
                // Dropped dive: the fielder keeps sliding with the exclamation mark. savePerson
                // exempts it from pauseFielder, and isDropFlag holds off pickups until the slide
                // ends.
                fielders[playIndex].rigidbody.velocity = oldSaveVelocity;
                exclamatory.rigidbody.velocity = oldSaveVelocity;
                savePerson = playIndex;
                isDropFlag = true;
                ball.transform.position = new Vector3(m_Position.x,
                                                      m_Position.y + 0.25f,
                                                      m_Position.z);
                // The bounce scales x by a random amount from -0.3 to 0.3. z is multiplied by
                // minus a value of 0.35 to 0.45 in either sign, so it either keeps its direction
                // or reverses, at under half its speed.
                float tmp1 = UnityEngine.Random.Range(-0.3f, 0.3f);
                float tmp2 = 0;

                if (UnityEngine.Random.Range(0, 2) == 0)
                {
                    tmp2 = UnityEngine.Random.Range(-0.45f, -0.35f);
                }
                else
                {
                    tmp2 = UnityEngine.Random.Range(0.35f, 0.45f);
                }
                
                ball.rigidbody.velocity = new Vector3(ball.rigidbody.velocity.x * tmp1,
                                                      ball.rigidbody.velocity.y,
                                                      -ball.rigidbody.velocity.z * tmp2);
            }

            // Clears both flags so the outcome runs once and pickBall() is allowed again, unless
            // isDropFlag is still set.
            saveBallFlag = false;
            saveBallOver = false;
        }

        if (isCatchBall)
        {
            // Each deltaCatchBallCoordinate z offset is negative, so this fires once the ball
            // crosses slightly in front of the catcher; the ball is then pinned at the offset for
            // the chosen direction.
            if (ball.transform.position.z >
				obj_catcher.transform.position.z + deltaCatchBallCoordinate[deltaCoordinateIndex].z)
            {
                ball.rigidbody.useGravity = false;
                ball.rigidbody.velocity = Vector3.zero;
                ball.gameObject.rigidbody.angularVelocity = Vector3.zero;
                ball.transform.position = new Vector3(obj_catcher.transform.position.x + deltaCatchBallCoordinate[deltaCoordinateIndex].x, 
                                            	obj_catcher.transform.position.y + deltaCatchBallCoordinate[deltaCoordinateIndex].y,
                                            	obj_catcher.transform.position.z + deltaCatchBallCoordinate[deltaCoordinateIndex].z);

                isCatchBall = false;
                
                ct_ball.ballHitResult = BallHitResult.strike;
                ct_audio.playSound (STATE_AUDIO_NAME.CATCH_BALL);
                ct_ball.ballShadow.gameObject.SetActiveRecursively(false);
                // Velocity is zeroed again 0.05 s later, then the pitch is scored at 0.2 s.
                Invoke("pauseBall",0.05f);
                Invoke("catcherCatchScore",0.2f);
            }
        }
    }
	
	/// <summary>
	/// Re-zeroes the held ball's velocity after the catcher pins it.
	/// </summary>
	private void pauseBall(){
        if (ball.gameObject != null)
        {
            ball.rigidbody.velocity = Vector3.zero;
        }
	}
	
    /// <summary>
    /// Applies the constant deceleration to a dive slide until the fielder's velocity turns against
    /// or reaches zero on x or z, and pulls thrown balls down harder.
    /// </summary>
    private void FixedUpdate()
    {
        if (isDropFlag || isBallAccelerate)
        {
            // On the first physics step of a caught dive, ball and fielder both take the stored
            // velocity.
            if (isBallAccelerate && sliderStartFlag)
            {
                ball.rigidbody.velocity = oldSaveVelocity;
                fielders[playIndex].rigidbody.velocity = oldSaveVelocity;
                sliderStartFlag = false;
            }
            
            Vector3 tmp = fielders[playIndex].rigidbody.velocity;
            // Ends the slide when either component's sign no longer matches oldSaveVelocity. A
            // zero component in oldSaveVelocity makes the product 0, so the slide ends on the
            // first step.
            if (tmp.x * oldSaveVelocity.x <= 0 || tmp.z * oldSaveVelocity.z <= 0)
            {
                fielders[playIndex].rigidbody.velocity = Vector3.zero;

                exclamatory.rigidbody.velocity = Vector3.zero;

                // Caught dive at rest: fielder and ball drop 0.25 to ground level, and the catch
                // is scored 0.25 s later.
                if (isBallAccelerate)
                {
                    Vector3 a = fielders[playIndex].transform.position;
                    fielders[playIndex].transform.position = new Vector3(a.x,
                                                                        a.y - 0.25f,
                                                                        a.z);
                    ball.rigidbody.velocity = Vector3.zero;

                    isBallAccelerate = false;


                    a = ball.transform.position;
                    ball.transform.position = new Vector3(a.x, a.y - 0.25f, a.z);
                    Invoke("fielderCatchScore", 0.25f);
                }
                
                isDropFlag = false;
            }

            if (isBallAccelerate)
            {
                // ForceMode.Acceleration ignores mass, so ball and fielder slow at the same rate.
                ball.rigidbody.AddForce(slowSaveAccelerate, ForceMode.Acceleration);
                fielders[playIndex].rigidbody.AddForce(slowSaveAccelerate, ForceMode.Acceleration);
            }

            // Dropped dive: only the fielder and the exclamation mark slow down, and the mark
            // keeps facing the camera.
            if (!isBallAccelerate && isDropFlag)
            {
                exclamatory.rigidbody.AddForce(slowSaveAccelerate, ForceMode.Acceleration);
                exclamatory.transform.LookAt(ct_camera.mCamera.transform);
                fielders[playIndex].rigidbody.AddForce(slowSaveAccelerate, ForceMode.Acceleration);
            }
        }

        if (throwFlag)
        {
            ball.gameObject.rigidbody.AddForce(new Vector3(0, -6f, 0), ForceMode.Acceleration);
        }
    }

	public void setDeltaCoordinateIndex(int i){
		deltaCoordinateIndex = i;
	}

	/// <summary>
	/// Runs 0.8 s after a pickup: the fielder turns to startPosition, plays the throw clip and
	/// hides the ball, which reappears in flight after 0.22 s.
	/// </summary>
	private void pickupThrowBall(){
        fielders[ pickBallIndex].transform.LookAt(startPosition.transform);
        pickBallThrow();
        ball.gameObject.active = false;
        Invoke("pickupThrowBallToBase", 0.22f);
	}
	
	/// <summary>
	/// Runs 0.3 s after a catch: the ball hides at 0.026 s and is thrown from the release point at
	/// 0.38 s.
	/// </summary>
	private void catchThrowBall(){


        fielders[ playIndex].transform.LookAt(startPosition.transform);
        catchBallThrow();
        Invoke("setBallFalse",0.026f);
        Invoke("catchThrowBallToBase",0.38f);
		
	}

    private void setBallFalse()
    {
        ball.gameObject.active = false;


    }

    /// <summary>
    /// Reactivates the ball at the catchThrowBallDiffVec1 offset from the catching fielder.
    /// </summary>
    private void setBallTrue1()
    {
        ball.gameObject.active = true;

        ball.transform.position = new Vector3(fielders[playIndex].transform.position.x
                                            + (fielders[playIndex].transform.localToWorldMatrix * catchThrowBallDiffVec1).x,
                                              fielders[playIndex].transform.position.y
                                            + (fielders[playIndex].transform.localToWorldMatrix * catchThrowBallDiffVec1).y,
                                              fielders[playIndex].transform.position.z
                                            + (fielders[playIndex].transform.localToWorldMatrix * catchThrowBallDiffVec1).z);
    }

    /// <summary>
    /// Reactivates the ball at the catchThrowBallDiffVec2 offset from the catching fielder.
    /// </summary>
    private void setBallTrue2()
    {
        ball.gameObject.active = true;

        ball.transform.position = new Vector3(fielders[playIndex].transform.position.x
                                            + (fielders[playIndex].transform.localToWorldMatrix * catchThrowBallDiffVec2).x,
                                              fielders[playIndex].transform.position.y
                                            + (fielders[playIndex].transform.localToWorldMatrix * catchThrowBallDiffVec2).y,
                                              fielders[playIndex].transform.position.z
                                            + (fielders[playIndex].transform.localToWorldMatrix * catchThrowBallDiffVec2).z);
    }

    /// <summary>
    /// Releases the ball from the catching fielder's hand at 15 units/s horizontally toward
    /// startPosition, with a random upward speed. Example: fielder at (-30, -40) and target at (0,
    /// 0) give a distance of 50, so x is 15 × 30 / 50 = 9 and z is 15 × 40 / 50 = 12.
    /// </summary>
    private void catchThrowBallToBase()
    {
        ball.gameObject.active = true;

        ball.transform.position = new Vector3(fielders[playIndex].transform.position.x
                                            + (fielders[playIndex].transform.localToWorldMatrix * catchThrowBallDiffVec).x,
                                              fielders[playIndex].transform.position.y
                                            + (fielders[playIndex].transform.localToWorldMatrix * catchThrowBallDiffVec).y,
                                              fielders[playIndex].transform.position.z
                                            + (fielders[playIndex].transform.localToWorldMatrix * catchThrowBallDiffVec).z);

        
        Vector2 a = new Vector2(startPosition.transform.position.x, startPosition.transform.position.z);
        Vector2 b = new Vector2(fielders[playIndex].transform.position.x, fielders[playIndex].transform.position.z);
        float tmp = Mathf.Sqrt((a.x - b.x) * (a.x - b.x) + (a.y - b.y) * (a.y - b.y));
        float tmpX = 15f * (a.x - b.x) / tmp;
        float tmpZ = 15f * (a.y - b.y) / tmp;
        // Fielders at z of -50 or below throw 1.4× as fast, 21 units/s, and higher, so the longer
        // throw reaches the target.
        if (fielders[playIndex].transform.position.z > -50f)
        {
            ball.rigidbody.velocity = new Vector3(tmpX, UnityEngine.Random.Range(4f, 4.5f), tmpZ);
        }
        else
        {
            ball.rigidbody.velocity = new Vector3(1.4f*tmpX, UnityEngine.Random.Range(5.2f, 5.6f), 1.4f*tmpZ);
        }
        
        // The int overload of Random.Range excludes the top value, so the spin torque is 180 to
        // 239.
        ball.rigidbody.AddTorque(new Vector3(0f, UnityEngine.Random.Range(180, 240), 0f));

        throwFlag = true;
        
        ct_audio.playSound(STATE_AUDIO_NAME.BALL_FLY);
    }

    /// <summary>
    /// Same throw as catchThrowBallToBase, but from the fielder who picked the ball up, released at
    /// pickupThrowBallDiffVec.
    /// </summary>
    private void pickupThrowBallToBase()
    {
        ball.gameObject.active = true;

        ball.transform.position = new Vector3(fielders[pickBallIndex].transform.position.x
                                            + (fielders[pickBallIndex].transform.localToWorldMatrix * pickupThrowBallDiffVec).x,
                                              fielders[pickBallIndex].transform.position.y
                                            + (fielders[pickBallIndex].transform.localToWorldMatrix * pickupThrowBallDiffVec).y,
                                              fielders[pickBallIndex].transform.position.z
                                            + (fielders[pickBallIndex].transform.localToWorldMatrix * pickupThrowBallDiffVec).z);


        Vector2 a = new Vector2(startPosition.transform.position.x, startPosition.transform.position.z);
        Vector2 b = new Vector2(fielders[pickBallIndex].transform.position.x, fielders[pickBallIndex].transform.position.z);
        float tmp = Mathf.Sqrt((a.x - b.x) * (a.x - b.x) + (a.y - b.y) * (a.y - b.y));
        float tmpX = 15f * (a.x - b.x) / tmp;
        float tmpZ = 15f * (a.y - b.y) / tmp;

        if (fielders[pickBallIndex].transform.position.z > -50f)
        {
            ball.rigidbody.velocity = new Vector3(tmpX, UnityEngine.Random.Range(4f, 4.5f), tmpZ);
		}
		else {
            ball.rigidbody.velocity = new Vector3(1.4f*tmpX, UnityEngine.Random.Range(5.2f, 5.6f), 1.4f*tmpZ);
		}
			
        
        ball.rigidbody.AddTorque(new Vector3(0f, UnityEngine.Random.Range(180, 240), 0f));

        throwFlag = true;

        ct_audio.playSound(STATE_AUDIO_NAME.BALL_FLY);
    }

    private void hideExclamatory()
    {
        exclamatory.SetActiveRecursively(false);
    }

    /// <summary>
    /// Stops every slot except savePerson; slot 1 is stopped but keeps its current clip, so a pitch
    /// animation is not replaced by stand.
    /// </summary>
    public void pauseFielder()
    {
        for (int i = 0; i < 8; i++)
        {
            if (i != savePerson)
            {
                fielders[i].rigidbody.velocity = Vector3.zero;
                fielders[i].rigidbody.angularVelocity = Vector3.zero;
                if (i != 1)
                {
                    stand(i);
                }
            }
        }
    }

    /// <summary>
    /// Random.Range(0, 100) is an int from 0 to 99, so the result is true for exactly dropRate ×
    /// 100 of the 100 values. Example: 0.1 is true for 0 to 9, i.e. 10%.
    /// </summary>
    private bool isDrop(float dropRate)
    {
        float rate = UnityEngine.Random.Range(0, 100);
        if (rate/100 < dropRate)
        {
            return true;
        }

        return false;
    }

    /// <summary>
    /// Run by name via Invoke 0.4 s after a pickup, pointing the catch camera at the fielder
    /// holding the ball.
    /// </summary>
    public void ballRoll()
    {
        ct_camera.catchBallCam(fielders[ pickBallIndex]);
    }
}
