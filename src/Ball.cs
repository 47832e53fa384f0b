/**
 * Ball
 */

using UnityEngine;
using System;

/// <summary>
/// Base for every pitch type. A subclass's pitch() sets flyTime, startVelocity and its
/// acceleration, then calls pitchBall(). Its hit() maps the gesture to a hit condition, checks the
/// timing window with checkIsHitted(), and only then picks hitGood, hitNormal or hitBad.
/// </summary>
public abstract class Ball : MonoBehaviour
{
    /// <summary>
    /// This is subtracted from every subclass's random flyTime. It must stay below the smallest
    /// range minimum (0.8 for Ball_Fast), or flyTime reaches zero and the velocity divisions blow
    /// up.
    /// </summary>
    static public float deflectionFlytime = 0.0f;

    public PITCH_TYPE pitchType;
    public const int BALL_STATE_WAIT = 0;
    public const int BALL_STATE_PITCHED = 1;
    public const int BALL_STATE_HITTED = 2;
    public enum BallState
    {
        wait,
        pitched,
        hitted,
        scored_HR,
        scored_Hit,
        scored_strick,
        scored_foul,
        scored_crash,
    }

    public enum HitType
    {
        good,
        good_foul,
        normal,
        normal_foul,
        strike
    }

    public GameObject ballShadow;

    //=====================================
    //===============Hit====================
    //======================================
    public bool hitGoodFlag;
    public Transform PS_startPoint;      //  (Acctually it is px =0 position)
    public Transform PS_endPoint;       //  (Acctually it is px =320 position)
    public Transform PS_hitMiddlePoint; //  (Acctually it is px =160 position)
    public float distance;              // 1 pixel <=> distance unity world distance
    public float flyDistance;           // pitch distance
    public float ballPosPercent;        // The property which when player hit ball, it cal the percentage of the ball in this game view
    public Vector3 ballQteTransform;

    public abstract void pitch(Transform endPoint, Transform startPoint);
    public abstract HitResult hit(HitInfo hitInfo, int index);

    private float speedK = -71.43f;
    private float speedB = 187.14f;
    private float rate = 1f;

    // initial when ball hit in hitball position   
    public virtual void init(Transform newStartPoint, Transform newMiddlePoint, Transform newEndPoint, GameObject BallShadow, CT_Random_Classical ct_random, Transform ballQteTransform)
    {
        // yellowCount packs two stats as decimal digits: the ones digit is power and the tens
        // digit is contact. For example, 47 gives power 7 (doubled to 14 below) and contact 4.
        power = GameData.yellowCount % 10;
        contact = (GameData.yellowCount % 100) / 10 ; // (mod 10)*10 + contact
        power = 2 * power;

        this.ct_random = ct_random;
        this.PS_startPoint = newStartPoint;
        this.PS_hitMiddlePoint = newMiddlePoint;
        this.PS_endPoint = newEndPoint;
        // This is the z span that maps to ballPosPercent 1.0, so the middle point must lie ahead
        // of the start point in z. If it doesn't, every percent comes out negative or infinite.
        this.distance = PS_hitMiddlePoint.position.z - PS_startPoint.position.z;
        this.flyDistance = PS_endPoint.position.z - PS_startPoint.position.z;
        this.ballShadow = BallShadow;
        // The shadow is reparented beside the ball so Update() can place it in the same space as
        // the ball.
        this.ballShadow.transform.parent = this.transform.parent;
        this.ballShadow.transform.rotation = Quaternion.Euler(0, 0, 180);
        this.ballQteTransform = ballQteTransform.position;
    }

    /**********************************      Ball action command       *********************************************/
    public bool firstTimeFlag;
    public BallState state;
    public HitType hitType;
    public float speed, startTime, flyTime, hitTime;
    public Vector3 dropPoint, orgPoint;
    protected Vector3 startVelocity;
    protected Vector3 flyAccelerate;
    protected Vector3 endPoint;
    protected Vector3 startRotation;
    protected Vector3 startTorque;
    public Vector3 hitVelocity;
    public int ballSpeed;

    public CT_Random_Classical ct_random;   // random dice  


    public Vector3 getEndPoint()
    {
        return endPoint;
    }

    /**
        **********************************     Hitball        *********************************************
    */

    protected float hitAngle;
    protected Vector2 hitDir;
    protected float hitPower;
    private int contact;
    private int power;
    private float angle;


    //============================
    //  Pitch ball start
    //============================

    //first time into game view , The function which decide where ball should fly => according to its pitchball diretion ( ex. great force in its x axix)
    public virtual void pitchBall()
    {
        // Update the ball start time         
        startTime = Time.time;
        // Set the ball position and rotation ( Start position and its rotation )
        this.transform.position = PS_startPoint.position;
        this.transform.rotation = Quaternion.Euler(startRotation);

        // Should set UseGravity false to stop use unity default gravity
        this.rigidbody.useGravity = false;

        // Offer its inital velocity and torque to make the ball in default its direction
        this.rigidbody.velocity = startVelocity;
        this.rigidbody.maxAngularVelocity = 25.0f;
        this.rigidbody.AddTorque(startTorque);
        //============================
        //  Trail render effect
        //============================

        this.GetComponent<TrailRenderer>().enabled = false;
        this.GetComponent<TrailRenderer>().time = 0;
        //=============== ball speed  ====================
        ballSpeed = (int)((speedK * flyTime + speedB) * 0.62f);    // for show pitch speed  
        // This is the time for the pitch to reach world z = 0 at its constant z speed.
        hitTime = -this.PS_startPoint.position.z / startVelocity.z;
    }

    //============================
    //  Hit ball start
    //============================

    //ball fly toward hitball position
    public virtual void hitBall()
    {

        //If This ball hitted which player , the function will init their pitch position, rotation, physical , movement behaviour in this game view
        this.transform.position = PS_hitMiddlePoint.position;

        //ball hit by player, it should reset the physical component to use unity default gravity system
        this.rigidbody.useGravity = true;

        //============================
        //  =============   Trail render effect 
        //============================
        this.GetComponent<TrailRenderer>().enabled = true;
        this.GetComponent<TrailRenderer>().time = 1;

        //============================
        //After this ball is hited , Set new ball inital velocity 
        this.orgPoint = this.transform.position;
        this.gameObject.rigidbody.angularVelocity = new Vector3(0, 0, 0);
        this.rigidbody.velocity = hitVelocity;
    }

    //============================
    //=      Ball base function 
    //============================

    // Check is the ball can hit by player 
    protected bool checkIsHitted(HitInfo hitInfo, int index, int hitCondition)
    {
        // 1.0 means the ball is exactly at PS_hitMiddlePoint, 0 means at PS_startPoint. The window
        // checks below are all expressed around 1.0.
        this.ballPosPercent = (hitInfo.ballPos.z - PS_startPoint.position.z) / this.distance;   // Cal the percentage of ball in game view

        // if power up , you can change hit range
        rate = 1;

        // Only for the player on difficulty 0 outside practice: each fan rank narrows the window
        // by 3%, down to 60%. For example, rank 5 gives rate 0.85.
        if (GameData.DIFF == 0 && !GameData.isPractise && index == 0)
        {
            rate = 1 - GameData.nowFansRank * 0.03f;
            if (rate < 0.6f)
            {
                rate = 0.6f;
            }
        }

        if (GameData.voiceFlag == 1 && Screen.width <= 320)
        {
            rate = rate * 1.1f;
        }

        // rate never exceeds 1, so the voice and screen bonus can only undo part of the fan-rank
        // narrowing. For the AI, rate always ends at 1.
        if (rate > 1) rate = 1;
        // NOTICE attack, For player hit range, beacause the ball, the ball model thickness, player hit area by its ball percentage (ex: 0.86 ~ 1.14)
        if (index == 0)
        {
            if (GameData.DIFF == 1)
            {
                if (hitCondition == -1)
                {
                    // Difficulty 1 ignores rate. With contact 4 and no extra, the window is 0.86 -
                    // 0.048 = 0.812 to 1.14 + 0.048 = 1.188.
                    if (ballPosPercent < 0.86f - (contact + GameData.extraContact) * 0.012f)
                    {
                        hitAngle = 60f;
                        return false;
                    }
                    if (ballPosPercent > 1.14f + (contact + GameData.extraContact) * 0.012f)
                    {
                        hitAngle = -60f;
                        return false;
                    }
                }
                else
                {
                    // For conditions other than -1, each edge moves in by half the window's
                    // half-width. With contact 4 that is (0.14 + 0.048) * 0.5 = 0.094, so the
                    // window shrinks to 0.906 to 1.094.
                    if (ballPosPercent - (0.14f + (contact + GameData.extraContact) * 0.012f) * 0.5f < 0.86f - (contact + GameData.extraContact) * 0.012f)
                    {
                        hitAngle = 60f;
                        return false;
                    }
                    if (ballPosPercent + (0.14f + (contact + GameData.extraContact) * 0.012f) * 0.5f > 1.14f + (contact + GameData.extraContact) * 0.012f)
                    {
                        hitAngle = -60f;
                        return false;
                    }
                }
            }
            else
            {
                if (hitCondition == -1)
                {
                    // Same window scaled by rate. With rate 0.85 and contact 4, it is 1 ± (0.119 +
                    // 0.0408), that is 0.841 to 1.159.
                    if (ballPosPercent < 1.0f - rate * 0.14f - rate * (contact + GameData.extraContact) * 0.012f)
                    {
                        hitAngle = 60;
                        return false;
                    }
                    if (ballPosPercent > 1.0f + rate * 0.14f + rate * (contact + GameData.extraContact) * 0.012f)
                    {
                        hitAngle = -60;
                        return false;
                    }
                }
                else
                {
                    if (ballPosPercent - rate * (0.14f + (contact + GameData.extraContact) * 0.012f) * 0.5f < 1.0f - rate * 0.14f - rate * (contact + GameData.extraContact) * 0.012f)
                    {
                        hitAngle = 60;
                        return false;
                    }
                    if (ballPosPercent + rate * (0.14f + (contact + GameData.extraContact) * 0.012f) * 0.5f > 1.0f + rate * 0.14f + rate * (contact + GameData.extraContact) * 0.012f)
                    {
                        hitAngle = -60;
                        return false;
                    }
                }
            }            
        }
        else
        {
            // The AI gets the fixed 0.86 to 1.14 window with no contact bonus.
            if (ballPosPercent < 0.86f)
            {
                hitAngle = 60;
                return false;
            }
            if (ballPosPercent > 1.14f)
            {
                hitAngle = -60;
                return false;
            }
        }
        return true;
    }

    /// <summary>
    /// This is the gesture that best suits the pitch type; every subclass reaches it only through
    /// condition -1. It launches the ball at a 45-degree-style lift, with y equal to the full hit
    /// power.
    /// </summary>
    protected virtual HitResult hitGood(HitInfo hitInfo, int index)
    {
        // Std. calulation
        hitGoodFlag = true; //Good hit.

        ballPosPercent = (hitInfo.ballPos.z - PS_startPoint.position.z) / distance;

        // index 0  Player, else AI        
        if (index == 0)
        {
            // The contact bonus widens the divisor in calHitAngle, so the same timing error gives
            // a smaller angle. With contact 4, 1.07 gives -0.07 / 0.188 * 50 = -18.6 degrees.
            hitAngle = calHitAngle(ballPosPercent, (contact + GameData.extraContact) * 0.012f);
        }
        else
        {
            hitAngle = calHitAngle(ballPosPercent, 0.0f);
        }

        // After these two clamps hitGood only leaves angles within ±40 or exactly ±55. ±55 counts
        // as a strike below.
        if (hitAngle <= -45f)
        {
            hitAngle = -55f;
        }
        else if (hitAngle >= 45f)
        {
            hitAngle = 55f;
        }

        if (hitAngle > 40f && hitAngle < 45f)
        {
            hitAngle = 40f;
        }
        else if (hitAngle > -45f && hitAngle < -40f)
        {
            hitAngle = -40f;
        }

        // The power below is computed from this.angle, the unclamped angle stored by calHitAngle,
        // not from this clamped hitAngle.
        hitDir = calHitDir(hitAngle).normalized;

        // index 0  Player, else AI
        if (index == 0)
        {
            if (GameData.DIFF == 1)
            {
                // Each power point shifts the gesture speed by 34.6 on difficulty 1 and 36
                // otherwise. For example, 14 points * 36 = 504, worth +0.336 in the power percent.
                hitPower = calHitPower(hitInfo.gestureDistance, (power + GameData.extraPower) * 34.6f);
            }
            else
            {
                hitPower = calHitPower(hitInfo.gestureDistance, (power + GameData.extraPower) * 36.0f);
            }
        }
        else
        {
            hitPower = calHitPower(hitInfo.gestureDistance, 0.0f);
        }
        hitVelocity = new Vector3(hitDir.x * hitPower, hitPower, hitDir.y * hitPower);

        if (Mathf.Abs(hitAngle) > 50.0f)
        {
            hitType = HitType.strike;
            return HitResult.strike;
        }
        else if (Mathf.Abs(hitAngle) < 45.0f)
        {
            hitType = HitType.good;

            // A QTE is offered only near the center: within 30% of the base half-window. With
            // getContact() 4, that is |percent - 1| < 0.3 * 0.188 = 0.0564.
            if (Mathf.Abs(this.ballPosPercent - 1.0f) < 0.3f * (0.14f + 0.012f * GameData.getContact()))
                ct_random.makeQteFlag(index);
            else
                ct_random.qteFlag = false;

            if (ct_random.qteFlag)
            {
                return HitResult.qte;
            }
            else
            {
                return HitResult.hit;
            }
        }
        else
        {
            // Only the foul path launches the ball here with hitBall(). Hit and QTE results return
            // without starting the flight.
            this.hitBall();
            this.hitType = HitType.good_foul;
            return HitResult.foul;
        }
    }

    /// <summary>
    /// This is the secondary gesture for a pitch type, reached through condition 0. The lift is cut
    /// to 60% of the power, so the ball flies lower than after a good hit.
    /// </summary>
    protected virtual HitResult hitNormal(HitInfo hitInfo, int index)
    {
        // Std. calulation
        hitGoodFlag = false; //not Good hit.

        ballPosPercent = (hitInfo.ballPos.z - PS_startPoint.position.z) / distance;

        // index 0  Player, else AI
        if (index == 0)
        {
            // The offset is contact * 0.012 minus half of (0.14 + contact * 0.012), which is
            // negative. With contact 0 the divisor is 0.07, so the angle doubles compared with
            // hitGood: percent 1.035 already gives -25 degrees.
            hitAngle = calHitAngle(ballPosPercent, (contact + GameData.extraContact) * 0.012f - (0.14f + (contact + GameData.extraContact) * 0.012f) * 0.5f);
        }
        else
        {
            hitAngle = calHitAngle(ballPosPercent, 0.0f);
        }

        // Anything past ±45 becomes ±50 (or stays exactly 45). |50| is not above 50 and not below
        // 45, so these swings end as fouls, not strikes.
        if (hitAngle < -45)
        {
            hitAngle = -50;
        }
        else if (hitAngle > 45)
        {
            hitAngle = 50;
        }

        if (hitAngle > 40f && hitAngle < 45f)
        {
            hitAngle = 40f;
        }
        else if (hitAngle > -45f && hitAngle < -40f)
        {
            hitAngle = -40f;
        }

        hitDir = calHitDir(hitAngle).normalized;

        // index 0  Player, else AI
        if (index == 0)
        {
            if (GameData.DIFF == 1)
            {
                hitPower = calHitPower(hitInfo.gestureDistance, (power + GameData.extraPower) * 34.6f);
            }
            else
            {
                hitPower = calHitPower(hitInfo.gestureDistance, (power + GameData.extraPower) * 36.0f);
            }
        }
        else
        {
            hitPower = calHitPower(hitInfo.gestureDistance, 0.0f);
        }
        hitVelocity = new Vector3(hitDir.x * hitPower, hitPower * 0.6f, hitDir.y * hitPower);

        if (Mathf.Abs(hitAngle) > 50f)
        {
            hitType = HitType.strike;
            return HitResult.strike;
        }
        else if (Mathf.Abs(hitAngle) < 45f)
        {
            hitType = HitType.good;
            return HitResult.hit;
        }
        else
        {
            this.hitBall();
            this.hitType = HitType.good_foul;
            return HitResult.foul;
        }
    }

    /// <summary>
    /// This is a swing inside the window with a gesture the pitch type does not reward. It always
    /// ends as a strike, with zero velocity and a zero angle.
    /// </summary>
    protected virtual HitResult hitBad(HitInfo hitInfo)
    {
        // Standard calulation
        ballPosPercent = (hitInfo.ballPos.z - PS_startPoint.position.z) / distance;
        hitAngle = 0.0f;
        hitDir = Vector3.zero;
        hitPower = 0.0f;
        hitVelocity = Vector3.zero;
        hitType = HitType.strike;
        return HitResult.strike;
    }

    void Update()
    {
        if (this.ballShadow != null)
            this.ballShadow.transform.position = new Vector3(this.transform.position.x, 0.08f, this.transform.position.z);
    }


    // Calcuate hit angle    
    public float calHitAngle(float ballDistancePercent, float contractOffset)
    {
        // 1 - distance  0.14(hit area, ball length)  , -1*0.5 half distance from hit zone , -(-1) to 1
        float tmpAngle = -(ballDistancePercent - 1.0f) / ( (0.14f + contractOffset) * rate );

        // This raw value is kept in this.angle for calHitPower(), which runs after the callers
        // clamp hitAngle.
        this.angle = tmpAngle * 50.0f;      // In our world, 50 is the max angle player can hit , and 180 is opposite direction                     
        return this.angle;
    }

    // Calcuate hit direction
    public Vector2 calHitDir(float mHitAngle)
    {
        Vector2 dir = new Vector2();
        mHitAngle = mHitAngle * (Mathf.PI / 180.0f);
        float mSin = Mathf.Sin(mHitAngle);
        float mCos = Mathf.Cos(mHitAngle);
        // This rotates GlobalDefine.HIT_DIR_FORCE by the angle in the x/z plane. Callers normalize
        // the result, so only its direction is used.
        dir.x = GlobalDefine.HIT_DIR_FORCE.x * mCos + GlobalDefine.HIT_DIR_FORCE.y * -mSin;
        dir.y = GlobalDefine.HIT_DIR_FORCE.x * mSin + GlobalDefine.HIT_DIR_FORCE.y * mCos;
        return dir;
    }

    // Calcuate hit power
    public float calHitPower(float gestureVelocity, float powerOffset)
    {
        // The gesture speed is clamped to 2000..3500, so with no offset the percent spans 0.6 to
        // 1.6 before the 1.30 cap. For example, 2750 gives 0.5 + 0.6 = 1.1.
        if (gestureVelocity > 3500f)
        {
            gestureVelocity = 3500f;
        }
        else if (gestureVelocity < 2000f)
        {
            gestureVelocity = 2000f;
        }

        float fixPowerPercent = (gestureVelocity - 2000.0f + powerOffset) / 1500.0f + 0.6f;

        if (fixPowerPercent < 0.6f)
        {
            fixPowerPercent = 0.6f;
        }
        else if (fixPowerPercent > 1.30f)
        {
            fixPowerPercent = 1.30f;
        }

        float tmpPower = 0.0f;
        // The base range falls off with angle: 94.7 straight ahead, 90.5 at 22.5 degrees, and 78.8
        // at 48 degrees. Side hits go shorter.
        if (Mathf.Abs(this.angle) < 22.5f)
        {
            tmpPower = 94.7f - 0.177778f * Mathf.Abs(this.angle);
        }
        else
        {
            tmpPower = 90.5f - 0.46666667f * (Mathf.Abs(this.angle) - 22.5f);
        }

        float SP = (fixPowerPercent * tmpPower);

        // This is the launch speed v that satisfies v² = SP * |g| / 2. With percent 1.1, angle 0
        // and gravity -9.81: SP = 104.2 and v is about 22.6.
        float mHitPower = Mathf.Sqrt(Mathf.Abs((float)((SP * Physics.gravity.y) / -2.0f)));

        return mHitPower;
    }

    public void destoryBall()
    {
    }

    /**
*************************  information  **********************   
     */
    protected string showPitchInfo()
    {
        string string_to_display = string.Empty;
        string_to_display = "Fly time : " + flyTime + "\n";
        string_to_display += "End point : " + endPoint + "\n";
        string_to_display += "start velocity : " + startVelocity + "\n";
        string_to_display += "fly accelerate : " + flyAccelerate + "\n";
        string_to_display += "ball rotation : " + startRotation + "\n";
        string_to_display += "ball Torque : " + startTorque + "\n";
        return string_to_display;
    }

    protected string showHitInfo()
    {
        string string_to_display = string.Empty;
        string_to_display = "Ball position (percent) :" + ballPosPercent + "\n";
        string_to_display += "Hit angle :" + hitAngle + "\n";
        string_to_display += "Hit direction : " + hitDir + "\n";
        string_to_display += "Hit power : " + hitPower + "\n";
        string_to_display += "Hit Velocity : " + hitVelocity + "\n";
        return string_to_display;
    }

    public Vector2 calBallDropPoint()
    {
        return calBallDropPoint(hitVelocity);
    }

    // Ball will drop in the ground ( hit it and start to fliy time) the cal how many time will it stop and calculate its drop point
    private Vector2 calBallDropPoint(Vector3 hitVelocity)
    {
        // Acctually  we can offer factor to let us calculate the drop point and display
        // BallTime = 2Vy / g( gravity)  => we get drop time ( before first contact with ground)
        // Way = rebound multi BallTime = Vx * BallTime ( max distance) => we get max distance to target
        // For this world , we always let ball first contact player, so the drop distance will be always 1/2 
        float dropTime = -2.0f * hitVelocity.y / Physics.gravity.y;
        return new Vector2(hitVelocity.x * dropTime, hitVelocity.z * dropTime);
    }


    public float getHitAngle()
    {
        return hitAngle;
    }

    public Vector3 hitVelotity_Outside
    {
        get
        {
            return this.hitVelocity;
        }
    }

    public void pauseBall()
    {
        //QTE happened, let ball pause but no statistics in the pause position. Because it might hit the board.
        this.rigidbody.velocity = Vector3.zero;
        // The ball is parked at the QTE position captured in init(). The shadow goes onto the
        // ground under it, at y 0.
        this.gameObject.transform.position = ballQteTransform;
        this.ballShadow.transform.position = new Vector3(ballQteTransform.x, 0, ballQteTransform.z);
        this.gameObject.rigidbody.angularVelocity = new Vector3(0, 0, 0);
    }

    public void ballQte(bool flag)
    {

        //QTE fail, let ball change to a random pos and spin other direction.
        if (flag)
        {
            // Failure replaces the stored hitVelocity with a random sideways, backward one. It
            // takes effect only when hitBall() is next called.
            hitVelocity = new Vector3(UnityEngine.Random.Range(-6.0f, 6.0f), 20.0f, -30);
        }
        //QTE happened, let ball be pause, only flip its position.
        transform.position = new Vector3(transform.position.x + 0.05f, transform.position.y + 0.05f, transform.position.z - 0.04f);
    }

}

/// <summary>
/// The ball travels straight for the first 70% of flyTime. The whole correction toward the end
/// point is applied in the remaining 30%.
/// </summary>
public class Ball_ChangeUp : Ball
{
    // Only 30%   in the front chage up body  then  70% change up acelerate
    private const float STRAIGHT_FLY_TIME_PERCENT = 0.7f;
    private static float straightFlyTime, accelerateFlyTime;

    // Call pitch ball in first call
    public override void pitch(Transform endPoint, Transform startPoint)
    {
        // Init its parameter 
        pitchType = PITCH_TYPE.changeUp;
        this.state = BallState.pitched;
        // With the 1.0..1.5 range, the accelerating phase lasts 0.3 to 0.45 s before
        // deflectionFlytime is subtracted.
        this.flyTime = UnityEngine.Random.Range(1.0f, 1.5f) - Ball.deflectionFlytime;
        straightFlyTime = this.flyTime * STRAIGHT_FLY_TIME_PERCENT;
        accelerateFlyTime = this.flyTime - straightFlyTime;

        // Vo + gt = Vt
        this.startVelocity.x = UnityEngine.Random.Range(-0.15f, -0.05f);
        this.startVelocity.y = UnityEngine.Random.Range(0.3f, 0.4f);
        this.startVelocity.z = this.flyDistance / this.flyTime;

        // a = 2(x-Vo*t-1/2*(Vot)^2)/t^2
        this.flyAccelerate.x = (endPoint.position.x - startPoint.position.x - (this.startVelocity.x * straightFlyTime) - (this.startVelocity.x * accelerateFlyTime)) * 2.0f / (accelerateFlyTime * accelerateFlyTime);
        this.flyAccelerate.y = (endPoint.position.y - startPoint.position.y - (this.startVelocity.y * straightFlyTime) - (this.startVelocity.y * accelerateFlyTime)) * 2.0f / (accelerateFlyTime * accelerateFlyTime);
        this.flyAccelerate.z = 0.0f;

        // When ball be pitch, it will have rotation angle with torq
        this.startRotation = new Vector3(0.0f, 0.0f, 90.0f + 180);
        this.startTorque = new Vector3(-12.0f, 0.0f, 0.0f);

        this.pitchBall();
    }

    // black is change up , we don't offer hard in player pitch side
    public override HitResult hit(HitInfo hitInfo, int index)
    {
        // Across every subclass, condition -1 pairs with hitGood, 0 with hitNormal, and 1 with
        // hitBad. So the window narrows for the lesser gestures.
        int hitCondition = 0;
        //Std. hit condition
        // index 0  Player, else AI  , All kind of gesture  
        // 0 is noraml, 1 is hard 
        switch (hitInfo.gestureType)
        {
            case GestureType.SlowLine:
                hitCondition = 0;
                break;
            case GestureType.Fastline:
                hitCondition = 0;
                break;
            case GestureType.left_curve:
                hitCondition = 1;
                break;
            case GestureType.right_curve:
                hitCondition = 1;
                break;
            case GestureType.reverse:
                hitCondition = -1;
                break;
            default:
                hitCondition = 1;
                break;
        }
        if (!this.checkIsHitted(hitInfo, index, hitCondition))
        {
            this.hitType = HitType.strike;
            return HitResult.strike;
        }

        // The state changes only after the timing check passes, so a strike leaves the ball
        // pitched and its FixedUpdate keeps steering it.
        this.state = BallState.hitted;
        switch (hitInfo.gestureType)
        {
            case GestureType.SlowLine:
                return this.hitNormal(hitInfo, index);
            case GestureType.Fastline:
                return this.hitNormal(hitInfo, index);
            case GestureType.left_curve:
                return this.hitBad(hitInfo);
            case GestureType.right_curve:
                return this.hitBad(hitInfo);
            case GestureType.reverse:
                return this.hitGood(hitInfo, index);
            default:
                return this.hitBad(hitInfo);
        }
    }

    void FixedUpdate()
    {
        // Force is applied only between the straight phase and flyTime. After flyTime the ball
        // coasts with the velocity it has reached.
        if (state == BallState.pitched && !firstTimeFlag && Time.time - startTime < flyTime && Time.time - startTime > straightFlyTime)
        {
            rigidbody.AddForce(flyAccelerate, ForceMode.Acceleration);
        }
    }
}

public class Ball_Curve : Ball
{
    // Call pitch ball in first call
    public override void pitch(Transform endPoint, Transform startPoint)
    {
        pitchType = PITCH_TYPE.curve;
        this.state = BallState.pitched;
        this.flyTime = UnityEngine.Random.Range(1.0f, 1.5f) - Ball.deflectionFlytime;

        // Vo=x/t+1/2gt
        this.startVelocity.x = UnityEngine.Random.Range(2.0f, 3.0f);
        this.startVelocity.y = UnityEngine.Random.Range(1.5f, 2.0f);
        this.startVelocity.z = this.flyDistance / this.flyTime;

        // a=2(Xt2-Voxt2-1/2igt2)/t3
        this.flyAccelerate.x = (endPoint.position.x - startPoint.position.x - (this.startVelocity.x * this.flyTime)) * 2.0f / (flyTime * flyTime);
        this.flyAccelerate.y = (endPoint.position.y - startPoint.position.y - (this.startVelocity.y * this.flyTime)) * 2.0f / (flyTime * flyTime);
        this.flyAccelerate.z = 0.0f;

        // When ball be pitch, it will have rotation angle with torq
        this.startTorque = new Vector3(18.0f, 0.0f, 0.0f);

        this.pitchBall();
    }

    // curve, we don't offer normal 
    public override HitResult hit(HitInfo hitInfo, int index)
    {
        int hitCondition = 0;
        // index 0  player
        // else AI trace player hit range
        switch (hitInfo.gestureType)
        {
            case GestureType.SlowLine:
                hitCondition = 0;
                break;
            case GestureType.Fastline:
                hitCondition = 0;
                break;
            case GestureType.left_curve:
                hitCondition = 1;
                break;
            case GestureType.right_curve:
                hitCondition = -1;
                break;
            case GestureType.reverse:
                hitCondition = 1;
                break;
            default:
                hitCondition = 1;
                break;
        }
        if (!this.checkIsHitted(hitInfo, index, hitCondition))
        {
            this.hitType = HitType.strike;
            return HitResult.strike;
        }

        this.state = BallState.hitted;
        switch (hitInfo.gestureType)
        {
            case GestureType.SlowLine:
                return this.hitNormal(hitInfo, index);
            case GestureType.Fastline:
                return this.hitNormal(hitInfo, index);
            case GestureType.left_curve:
                return this.hitBad(hitInfo);
            case GestureType.right_curve:
                return this.hitGood(hitInfo, index);
            case GestureType.reverse:
                return this.hitBad(hitInfo);
            default:
                return this.hitBad(hitInfo);
        }
    }

    void FixedUpdate()
    {
        if (state == BallState.pitched && !firstTimeFlag)
        {
            ballPitchBehaviour();
        }
    }
    public void ballPitchBehaviour()
    {
        if (Time.time - startTime < flyTime)
        {
            rigidbody.AddForce(flyAccelerate, ForceMode.Acceleration);
        }
    }
}

public class Ball_Fast : Ball
{

    // Call pitch ball in first call 
    public override void pitch(Transform endPoint, Transform startPoint)
    {
        pitchType = PITCH_TYPE.fast;
        this.state = BallState.pitched;
        this.flyTime = UnityEngine.Random.Range(0.8f, 1.0f) - Ball.deflectionFlytime;

        //Vz=d/t
        this.startVelocity.z = this.flyDistance / this.flyTime;
        //Vx = (x2-x1)/t
        this.startVelocity.x = (endPoint.position.x - startPoint.position.x) / this.flyTime;
        //Vy = (y2-y1)/t
        this.startVelocity.y = (endPoint.position.y - startPoint.position.y) / this.flyTime;

        //Fast so no acceelration
        this.flyAccelerate = Vector3.zero;

        // When ball be pitch, it will have rotation angle with torq
        this.startRotation = new Vector3(0.0f, 0.0f, 270f);
        // pitchBall() then sets maxAngularVelocity to 25, overwriting this value.
        this.rigidbody.maxAngularVelocity = 20.0f;
        this.startTorque = new Vector3(12.0f, 0.0f, 0.0f);

        this.pitchBall();
    }

    // In fast curve we don't offer incom
    public override HitResult hit(HitInfo hitInfo, int index)
    {
        // index 0  player
        // else AI trace player hit range
        int hitCondition = 0;
        switch (hitInfo.gestureType)
        {
            case GestureType.SlowLine:
                hitCondition = -1;
                break;
            case GestureType.Fastline:
                hitCondition = -1;
                break;
            case GestureType.left_curve:
                hitCondition = 1;
                break;
            case GestureType.right_curve:
                hitCondition = 1;
                break;
            case GestureType.reverse:
                hitCondition = 0;
                break;
            default:
                hitCondition = 1;
                break;
        }
        if (!this.checkIsHitted(hitInfo, index, hitCondition))
        {
            this.hitType = HitType.strike;
            return HitResult.strike;
        }

        this.state = BallState.hitted;
        switch (hitInfo.gestureType)
        {
            case GestureType.SlowLine:
                return this.hitGood(hitInfo, index);
            case GestureType.Fastline:
                return this.hitGood(hitInfo, index);
            case GestureType.left_curve:
                return this.hitBad(hitInfo);
            case GestureType.right_curve:
                return this.hitBad(hitInfo);
            case GestureType.reverse:
                return this.hitNormal(hitInfo, index);
            default:
                return this.hitBad(hitInfo);
        }
    }
}

public class Ball_Hard : Ball
{


    // Acctually , this image hard is like double curve, so should calculate left and right value
    private float rightFlyTime, leftFlyTime;
    private Vector3 leftFlyAccelerate, rightFlyAccelerate;
    private float deltaX;

    
    // Call pitch ball in first call
    // After many test( funny size for parameter, it should request all ramdom parameter(flytime) value of , but it also help us to caluate pitch direction )
    public override void pitch(Transform endPoint, Transform startPoint)
    {
        pitchType = PITCH_TYPE.hard;
        this.state = BallState.pitched;
        this.flyTime = UnityEngine.Random.Range(1.2f, 1.5f) - Ball.deflectionFlytime;
        this.rightFlyTime = UnityEngine.Random.Range(0.8f, 1.0f);
        // leftFlyTime must stay positive. With flyTime 1.2..1.5 and rightFlyTime 0.8..1.0 it can
        // be as small as 0.2 s, and deflectionFlytime shortens it further. A non-positive value
        // breaks the division below.
        this.leftFlyTime = flyTime - this.rightFlyTime;


        this.startVelocity.x = UnityEngine.Random.Range(-1.0f, -1.2f);
        this.startVelocity.y = UnityEngine.Random.Range(0.4f, 0.5f);
        this.startVelocity.z = this.flyDistance / this.flyTime;

        // Over rightFlyTime this acceleration turns vx into -vx: vx + (-2vx / t) * t = -vx. The
        // ball swings back the other way.
        this.leftFlyAccelerate.x = (-2.0f * this.startVelocity.x) / this.rightFlyTime;
        this.leftFlyAccelerate.y = 0.0f;
        this.leftFlyAccelerate.z = 0.0f;

        // This second phase uses x velocity +|vx| after the reversal, and closes the remaining gap
        // in leftFlyTime.
        this.rightFlyAccelerate.x = (endPoint.position.x - startPoint.position.x + (this.startVelocity.x * leftFlyTime)) * 2.0f / (leftFlyTime * leftFlyTime);
        this.rightFlyAccelerate.y = (endPoint.position.y - startPoint.position.y - (this.startVelocity.y * this.rightFlyTime) - (this.startVelocity.y * this.leftFlyTime)) * 2.0f / (leftFlyTime * leftFlyTime);
        this.rightFlyAccelerate.z = 0.0f;

        // After ball pitch, it will have its initial rotation angle with torq
        this.startTorque = new Vector3(18.0f, 0.0f, 0.0f);

        this.pitchBall();
    }

    // In hard curve we don't offer bad ball
    public override HitResult hit(HitInfo hitInfo, int index)
    {
        int hitCondition = 0;
        // index 0  player
        // else AI trace player hit range
        switch (hitInfo.gestureType)
        {
            case GestureType.SlowLine:
                hitCondition = 0;
                break;
            case GestureType.Fastline:
                hitCondition = 0;
                break;
            case GestureType.left_curve:
                hitCondition = -1;
                break;
            case GestureType.right_curve:
                hitCondition = 1;
                break;
            case GestureType.reverse:
                hitCondition = 1;
                break;
            default:
                hitCondition = 1;
                break;
        }
        if (!this.checkIsHitted(hitInfo, index, hitCondition))
        {
            this.hitType = HitType.strike;
            return HitResult.strike;
        }

        this.state = BallState.hitted;
        switch (hitInfo.gestureType)
        {
            case GestureType.SlowLine:
                return this.hitNormal(hitInfo, index);
            case GestureType.Fastline:
                return this.hitNormal(hitInfo, index);
            case GestureType.left_curve:
                return this.hitGood(hitInfo, index);
            case GestureType.right_curve:
                return this.hitBad(hitInfo);
            case GestureType.reverse:
                return this.hitBad(hitInfo);
            default:
                return this.hitBad(hitInfo);
        }
    }
    void FixedUpdate()
    {
        // Unlike the other curving pitches, this does not check firstTimeFlag.
        if (state == BallState.pitched)
        {
            ballPitchBehaviour();
        }
    }
    public void ballPitchBehaviour()
    {
        if (Time.time - startTime < rightFlyTime)
        {
            this.rigidbody.AddForce(leftFlyAccelerate, ForceMode.Acceleration);
        }
        else if (Time.time - startTime < flyTime)
        {
            this.rigidbody.AddForce(rightFlyAccelerate, ForceMode.Acceleration);
        }
    }
}

public class Ball_Knucle : Ball
{

    // Call pitch ball in first call
    // After many test( funny size for parameter, it should request all ramdom parameter(flytime) value of , but it also help us to caluate pitch direction )
    public override void pitch(Transform endPoint, Transform startPoint)
    {

        pitchType = PITCH_TYPE.knucle;
        this.state = BallState.pitched;
        this.flyTime = UnityEngine.Random.Range(1.5f, 2.0f) - Ball.deflectionFlytime;

        // Vo=x/t+1/2gt
        this.startVelocity.x = (endPoint.position.x - startPoint.position.x) / this.flyTime;
        this.startVelocity.y = (endPoint.position.y - startPoint.position.y) / this.flyTime;
        this.startVelocity.z = this.flyDistance / this.flyTime;

        // a=2(Xt2-Voxt2-1/2igt2)/t3
        this.flyAccelerate.x = 0.0f;
        this.flyAccelerate.y = 0.0f;
        this.flyAccelerate.z = 0.0f;

        // When ball be pitch, it will have rotation angle with torq
        this.startRotation = new Vector3(0.0f, 0.0f, 270.0f);
        this.startTorque = new Vector3(2.0f, 0.0f, 0.0f);

        this.pitchBall();
    }

    // Knucle.ball, we don't offer bad hit
    public override HitResult hit(HitInfo hitInfo, int index)
    {
        int hitCondition = 0;
        // index 0  player
        // else AI trace player hit range
        switch (hitInfo.gestureType)
        {
            case GestureType.SlowLine:
                hitCondition = -1;
                break;
            case GestureType.Fastline:
                hitCondition = -1;
                break;
            case GestureType.left_curve:
                hitCondition = 1;
                break;
            case GestureType.right_curve:
                hitCondition = 1;
                break;
            case GestureType.reverse:
                hitCondition = 0;
                break;
            default:
                hitCondition = 1;
                break;
        }
        if (!this.checkIsHitted(hitInfo, index, hitCondition))
        {
            this.hitType = HitType.strike;
            return HitResult.strike;
        }

        this.state = BallState.hitted;
        switch (hitInfo.gestureType)
        {
            case GestureType.SlowLine:
                return this.hitGood(hitInfo, index);
            case GestureType.Fastline:
                return this.hitGood(hitInfo, index);
            case GestureType.left_curve:
                return this.hitBad(hitInfo);
            case GestureType.right_curve:
                return this.hitBad(hitInfo);
            case GestureType.reverse:
                return this.hitNormal(hitInfo, index);
            default:
                return this.hitBad(hitInfo);
        }
    }
}

public class Ball_Screw : Ball
{

    // Call pitch ball in first call
    // After many test( funny size for parameter, it should request all ramdom parameter(flytime) value of , but it also help us to caluate pitch direction )
    public override void pitch(Transform endPoint, Transform startPoint)
    {
        pitchType = PITCH_TYPE.screw;
        this.state = BallState.pitched;
        this.flyTime = UnityEngine.Random.Range(1.2f, 1.5f) - Ball.deflectionFlytime;

        // Vo=x/t+1/2gt
        this.startVelocity.x = UnityEngine.Random.Range(-1.5f, -2.0f);
        this.startVelocity.y = UnityEngine.Random.Range(1.0f, 1.5f);
        this.startVelocity.z = this.flyDistance / this.flyTime;

        // a=2(Xt2-Voxt2-1/2igt2)/t3
        this.flyAccelerate.x = (endPoint.position.x - startPoint.position.x - (this.startVelocity.x * this.flyTime)) * 2.0f / (flyTime * flyTime);
        this.flyAccelerate.y = (endPoint.position.y - startPoint.position.y - (this.startVelocity.y * this.flyTime)) * 2.0f / (flyTime * flyTime);
        this.flyAccelerate.z = 0.0f;

        // When ball be pitch, it will have rotation angle with torq
        this.startRotation = new Vector3(0.0f, 0.0f, 270.0f);
        this.startTorque = new Vector3(12.0f, 0.0f, 0.0f);

        this.pitchBall();
    }

    // screw ball, we don't green stew and bad ball
    public override HitResult hit(HitInfo hitInfo, int index)
    {
        int hitCondition = 0;
        // index 0  player
        // else AI trace player hit range
        switch (hitInfo.gestureType)
        {
            case GestureType.SlowLine:
                hitCondition = 0;
                break;
            case GestureType.Fastline:
                hitCondition = 0;
                break;
            case GestureType.left_curve:
                hitCondition = -1;
                break;
            case GestureType.right_curve:
                hitCondition = 1;
                break;
            case GestureType.reverse:
                hitCondition = 1;
                break;
            default:
                hitCondition = 1;
                break;
        }
        if (!this.checkIsHitted(hitInfo, index, hitCondition))
        {
            this.hitType = HitType.strike;
            return HitResult.strike;
        }

        this.state = BallState.hitted;
        switch (hitInfo.gestureType)
        {
            case GestureType.SlowLine:
                return this.hitNormal(hitInfo, index);
            case GestureType.Fastline:
                return this.hitNormal(hitInfo, index);
            case GestureType.left_curve:
                return this.hitGood(hitInfo, index);
            case GestureType.right_curve:
                return this.hitBad(hitInfo);
            case GestureType.reverse:
                return this.hitBad(hitInfo);
            default:
                return this.hitBad(hitInfo);
        }
    }
    void FixedUpdate()
    {
        if (state == BallState.pitched && Time.time - startTime < flyTime && !firstTimeFlag)
        {
            rigidbody.AddForce(flyAccelerate, ForceMode.Acceleration);
        }
    }
}
