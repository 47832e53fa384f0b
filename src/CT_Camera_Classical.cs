/*
 * Drives the game camera through a set of states. Each public override moves the camera to a
 * preset transform or a computed spot, sets the field of view, may stop or play an animation clip,
 * and records a CameraState. LateUpdate then re-aims the camera every frame according to that
 * state, while Update orbits it during results. catchBallCam must run before the catchBallCam
 * state is serviced, because it stores the fielder and the per-frame drift that LateUpdate reads.
 * hideCamera and resumeCamera park and restore the state through oldState.
 */
using UnityEngine;

/// <summary>
/// 
/// CT : Bt_Camera_Classical
///
/// The Camera that use in the classical style
/// </summary>
public class CT_Camera_Classical : CT_Camera 
{
    // The Transform that use to animation 
    public Transform PS_rise_Start;

    public Transform PS_rise_Start2;

    public Transform PS_rise_Start3;

    public Transform PS_rise_Start4;

    public Transform PS_rise_Start5;

    public CT_Game ct_game;

    public CT_Balls ct_balls;

    public bool ballMoveClose;

    public Vector3 ballRallCamera = new Vector3(0.0f, -5.0f, -7.0f);

    private float lookAtBallDeltax = 0.0f;

    private float lookAtBallDeltaz = 0.0f;

    public CT_Fielder_Classical ct_fielder;

    /// <summary>
    /// Default view angle in degrees, restored by most state setters; Runner and exchange widen it
    /// to 100 instead.
    /// </summary>
    private const float CAMERA_ORG_FIELD_OF_VIEW = 60;

    public Transform pitchQteTransform;

    /// <summary>
    /// Peak height stored by ballMoveCloseCameraAnimation; ballMoveFarCameraAnimation uses its own
    /// local copy instead.
    /// </summary>
    private float high;

    public GameObject middleAround;

    public Transform exchangePosition;

    /// <summary>
    /// The value of i picks the start pose: 0 uses orgTransform and 1 uses OffenseTransform. Any
    /// other value keeps the current pose but still stops the animation, resets the field of view
    /// and sets the state to wait.
    /// </summary>
    public override void init(int i)
    {
        this.state = CameraState.wait;
        mCamera.animation.Stop();
        if( i == 0 )
        {
            mCamera.transform.position = this.orgTransform.position;
            mCamera.transform.rotation = this.orgTransform.rotation;
        }
        if (i == 1)
        {
            mCamera.transform.position = this.OffenseTransform.position;
            mCamera.transform.rotation = this.OffenseTransform.rotation;
        }
        mCamera.camera.fieldOfView = CAMERA_ORG_FIELD_OF_VIEW;
    }

    /// <summary>
    /// Per-frame drift computed in catchBallCam and subtracted from the camera position in
    /// LateUpdate.
    /// </summary>
    private float moveLookAtHitterX;

    private float moveLookAtHitterZ;

    private GameObject fielder;

    void Update()
    {
        if (curBall != null && state == CameraState.lookAtBall)
        {
        }
        else if (state == CameraState.result)
        {
            // Orbits 0.1 degrees per frame around the vertical axis through middleAround, so the
            // speed depends on frame rate; LateUpdate then re-aims at middleAround.
            mCamera.transform.RotateAround(middleAround.transform.position, Vector3.up, 0.1f);
        }
        else if (state == CameraState.catchBallCam)
        {
            

        }

    }

    private void ballRollDistance()
    {
    }

    /// <summary>
    /// Runs after Update and after animation evaluation, so these LookAt calls override any
    /// rotation an animation clip set this frame. States not listed here, such as wait, everyInner,
    /// saveBallCam and pitchqte2, leave the pose untouched.
    /// </summary>
    void LateUpdate()
    {
        switch (state)
        {
            case CameraState.lookAtBall:
                // Ball-tracking states skip aiming while curBall is null, keeping the last
                // rotation.
                if (curBall != null)
                {
                    mCamera.transform.LookAt(curBall.transform);
                }
                break;
            case CameraState.changePlayer:
                mCamera.transform.LookAt(hitter.transform);
                break;
            case CameraState.pickupBall:
                if (curBall != null)
                {
                    mCamera.transform.LookAt(curBall.transform);
                }
                break;
            case CameraState.ballRoll:
                if (curBall != null)
                {
                    mCamera.transform.LookAt(curBall.transform);
                }
                break;
            case CameraState.hitterqte1:
                if (curBall != null)
                {
                    mCamera.transform.LookAt(curBall.transform);
                }
                break;
            case CameraState.hitterqte2:
                if (curBall != null)
                {
                    mCamera.transform.LookAt(curBall.transform);
                }
                break;
            case CameraState.pitchqte1:
                mCamera.transform.LookAt(pitchQteTransform.transform);
                break;
            case CameraState.result:
                mCamera.transform.LookAt(middleAround.transform);
                break;
            case CameraState.catchBallCam:
                // The drift is applied except when both isFirstTime and courseStart are set; in
                // that case the camera stays in place and only tracks the fielder.
                if (!GameData.isFirstTime  || !GameData.courseStart)
                {
                    mCamera.transform.position = new Vector3(mCamera.transform.position.x - moveLookAtHitterX,
                                                                mCamera.transform.position.y,
                                                                mCamera.transform.position.z - moveLookAtHitterZ);
                }
                mCamera.transform.LookAt(fielder.transform);
                break;
            default:
                break;
        }
    }

    /// <summary>
    /// Sets the state.
    /// </summary>
    /// <param name="newState">New state.</param>
    public override StateChangeResult setState(CameraState newState)
    {
        // Switching to lookAtBall needs a ball. Without one, this returns cur_ball_null and leaves
        // the old state in place; otherwise moveCamera positions the camera before the state
        // changes. Other states are only recorded here, without repositioning.
        if( newState == CameraState.lookAtBall)
        { 
            if( this.curBall == null)
            {
                return StateChangeResult.cur_ball_null;
            }
            this.moveCamera();
        }
        this.state = newState;
        return StateChangeResult.correct;
    }



    // ballMove

    public void ballMoveCloseCameraAnimation()
    {
        // Peak rise above the current point, taken from v² = 2gh; for example, vy = 10 and g =
        // -9.81 gives 100 / 19.62, about 5.1.
        high = ( (curBall.gameObject.rigidbody.velocity.y * curBall.gameObject.rigidbody.velocity.y) /     ( -2f * Physics.gravity.y));
        // A ball heading toward positive x mirrors the camera across x = 0.
        if (curBall.gameObject.rigidbody.velocity.x> 0f)
        {
            mCamera.transform.position = new Vector3(-mCamera.transform.position.x, mCamera.transform.position.y, mCamera.transform.position.z);
        }

    }
    
    public void ballMoveFarCameraAnimation()
    {
        float high = ((curBall.gameObject.rigidbody.velocity.y * curBall.gameObject.rigidbody.velocity.y) / (-2f * Physics.gravity.y));
        // Sideways speed above 5 in either direction uses PS_rise_Start4; slower balls use
        // PS_rise_Start5. Height is 60% of the predicted peak, so vy = 20 gives a peak of about
        // 20.4 and a camera y of about 12.2.
        if (Mathf.Abs((curBall.rigidbody.velocity.x)) > 5f)
        {
            mCamera.transform.position = new Vector3(PS_rise_Start4.position.x, high * 0.6f, PS_rise_Start4.position.z);
            // Mirrors the chosen spot to the other side when the ball travels toward positive x.
            if (curBall.rigidbody.velocity.x > 0f)
            {
                mCamera.transform.position = new Vector3(-mCamera.transform.position.x, mCamera.transform.position.y, mCamera.transform.position.z);
            }
        }
        else
        {
            mCamera.transform.position = new Vector3(PS_rise_Start5.position.x, high * 0.6f, PS_rise_Start5.position.z);
            if (curBall.rigidbody.velocity.x > 0f)
            {
                mCamera.transform.position = new Vector3(-mCamera.transform.position.x, mCamera.transform.position.y, mCamera.transform.position.z);
            }
        }
    }



    /// <summary>
    /// Moves the camera.
    /// </summary>
    public override void moveCamera()
    {
        // When both isFirstTime and courseStart are set, the foul and weak-hit checks are skipped
        // and the far placement is always used.
        if(!GameData.isFirstTime || !GameData.courseStart)
        {
            if (curBall != null)
            {
                mCamera.transform.LookAt(curBall);
            }
            // The clip is stopped before repositioning so it cannot override the new pose.
            mCamera.animation.Stop();


            // Fouls, and hits without hitGoodFlag, both start at PS_rise_Start and play
            // hit_anim_0.
            if (ct_game.hitterHitResult == HitResult.foul)
            {
                mCamera.transform.position = PS_rise_Start.position;
                mCamera.animation.Play("hit_anim_0");
            }
            else if (ct_game.hitterHitResult == HitResult.hit && ct_balls.ct_ball.hitGoodFlag == false)
            {
                mCamera.transform.position = PS_rise_Start.position;
                mCamera.animation.Play("hit_anim_0");
            }

            else
            {

                
                float moveDistance = (-2f * ct_balls.ct_ball.hitVelocity.y / Physics.gravity.y) -
                        (ct_balls.ct_ball.hitVelocity.y - Mathf.Sqrt(ct_balls.ct_ball.hitVelocity.y * ct_balls.ct_ball.hitVelocity.y + 2f * Physics.gravity.y * (FielderInfo.deltaFielderHigh - ct_balls.ct_ball.orgPoint.y))) / -Physics.gravity.y;
                // Good hits take the far placement, which is based on the ball's current velocity.
                ballMoveFarCameraAnimation();

                
            }
        }
        else
        {
            ballMoveFarCameraAnimation();
        }
    }

    public override void Runner()
    {
        // Runner view uses a wide 100-degree angle from the fixed RunnerTransform pose.
        mCamera.camera.fieldOfView = 100f;
        this.state = CameraState.lookAtRunner;
        mCamera.transform.position = RunnerTransform.position;
        mCamera.transform.rotation = RunnerTransform.rotation;
    }

    public override void changePlayer()
    {
        mCamera.camera.fieldOfView = CAMERA_ORG_FIELD_OF_VIEW;
        this.state = CameraState.changePlayer;
        mCamera.transform.position = ChangePlayerTransform.position;
        mCamera.transform.rotation = ChangePlayerTransform.rotation;
    }

    /// <summary>
    /// Picks up the ball.
    /// </summary>
    /// <param name='hitter'>
    /// Hitter.
    /// </param>
    public override void pickupBall(GameObject hitter)
    {
        mCamera.camera.fieldOfView = CAMERA_ORG_FIELD_OF_VIEW;
        this.state = CameraState.pickupBall;
        // This is only an initial aim. In the pickupBall state, LateUpdate re-aims at curBall each
        // frame whenever a ball exists.
        mCamera.transform.LookAt(hitter.transform);
    }

    public override void hideCamera()
    {
        // With state set to wait, LateUpdate does nothing. Calling hideCamera twice stores wait in
        // oldState, so resumeCamera would then restore wait.
        oldState = state;
        state = CameraState.wait;
    }

    public override void resumeCamera()
    {
        state = oldState;
    }

    public override void result()
    {
        mCamera.camera.fieldOfView = CAMERA_ORG_FIELD_OF_VIEW;
        this.state = CameraState.result;
        // Only the position is set; the rotation comes from LateUpdate aiming at middleAround.
        mCamera.transform.position = resultTransform.position;
    }

    public override void innerInterval()
    {
        // everyInner is not handled in LateUpdate, so this pose stays fixed.
        this.state = CameraState.everyInner;
        mCamera.camera.fieldOfView = CAMERA_ORG_FIELD_OF_VIEW;
        mCamera.transform.position = resultTransform.position;
        mCamera.transform.rotation = resultTransform.rotation;
    }

    /// <summary>
    /// when the ball is catched the camera shows the fielder
    /// </summary>
    /// <param name="hitter"></param>
    public override void catchBallCam(GameObject hitter)
    {
        mCamera.camera.fieldOfView = CAMERA_ORG_FIELD_OF_VIEW;
        this.state = CameraState.catchBallCam;
        fielder = hitter;
        
        mCamera.animation.Stop();

        float x;
        float y;
        float z;

        // The camera goes 15 units toward x = 0 from the fielder, 4 up and 15 further in z. A
        // fielder at (-30, 0, 60) gives a camera at (-15, 4, 75).
        if (fielder.transform.position.x < 0f)
        {

            x = fielder.gameObject.transform.position.x + 15f;
            y = fielder.gameObject.transform.position.y + 4f;
            z = fielder.gameObject.transform.position.z + 15f;
            
        }

        else
        {
            x = fielder.gameObject.transform.position.x - 15f;
            y = fielder.gameObject.transform.position.y + 4f;
            z = fielder.gameObject.transform.position.z + 15f; 
        }

        mCamera.transform.position = new Vector3(x, y, z);        


        mCamera.transform.rotation = Quaternion.Euler(Vector3.zero);
        mCamera.transform.LookAt(fielder.gameObject.transform);

        Vector2 camera2d = new Vector2(mCamera.transform.position.x, mCamera.transform.position.z);
        Vector2 outfielder2d;
        if (fielder.transform.position.x < 0f)
        {
            // The drift target is 8 units toward x = 0 from the fielder, for example (-22, 60) for
            // the fielder above.
            outfielder2d = new Vector2(fielder.transform.position.x + 8f, fielder.transform.position.z);
        }
        else
        {
            outfielder2d = new Vector2(fielder.transform.position.x - 8f, fielder.transform.position.z);
        }
        // With these fixed offsets, the xz gap is always 7 in x and 15 in z, so distance is
        // sqrt(274), about 16.55, and never zero.
        float distance = Mathf.Sqrt((camera2d.x - outfielder2d.x) * (camera2d.x - outfielder2d.x) + (camera2d.y - outfielder2d.y) * (camera2d.y - outfielder2d.y));

        // LateUpdate subtracts these, so the camera moves 0.02 units per frame toward the target:
        // about 0.0085 in x and 0.0181 in z. For a fielder at positive x, the x step changes sign.
        moveLookAtHitterX = (0.02f * (camera2d.x - outfielder2d.x)) / distance;
        moveLookAtHitterZ = (0.02f * (camera2d.y - outfielder2d.y)) / distance;
    }

    public override void saveBallCam(GameObject hitter)
    {
        state = CameraState.saveBallCam;
        mCamera.camera.fieldOfView = CAMERA_ORG_FIELD_OF_VIEW;
        mCamera.animation.Stop();


        float x;
        float y;
        float z;

        // The camera sits 8 units along the fielder's facing direction, shifted 1 unit in x and
        // about 2 units up. saveBallCam is not handled in LateUpdate, so this pose stays fixed.
        x = hitter.gameObject.transform.position.x + 8f * hitter.gameObject.transform.forward.x+1f;
        y = hitter.gameObject.transform.position.y + hitter.gameObject.transform.forward.y + 2f;
        z = hitter.gameObject.transform.position.z + 8f * hitter.gameObject.transform.forward.z;

        mCamera.transform.position = new Vector3(x, y, z);
        mCamera.transform.rotation = Quaternion.Euler(Vector3.zero);
        mCamera.transform.LookAt(hitter.gameObject.transform);
    }

    public void ballRollCameraAnimaition()
    {

    }


    /// <summary>
    /// Balls the roll.
    /// </summary>
    /// <param name='ball'>
    /// Ball.
    /// </param>
    public override void ballRoll(GameObject ball)
    {
    }

    /// <summary>
    /// Qtes1 show bat
    /// </summary>
    public override void hitBallQte1()
    {
        mCamera.camera.fieldOfView = CAMERA_ORG_FIELD_OF_VIEW;
        this.state = CameraState.hitterqte1;
        mCamera.transform.position = qteTransform1.position;
        mCamera.transform.rotation = qteTransform1.rotation;
        mCamera.animation.Stop();
        // Once plays hit_qte_1 a single time. While in hitterqte1, LateUpdate overrides the clip's
        // rotation to track the ball.
        mCamera.animation.wrapMode = WrapMode.Once;
        mCamera.animation.Play("hit_qte_1");
        // The spark effect appears at the ball only when the ball object is active; otherwise it
        // is hidden.
        if(curBall.gameObject.active)
        {
            spark.transform.position = curBall.transform.position;
            spark.active = true;
        }
        else 
        {
            spark.active = false;
        }
    }

    /// <summary>
    /// Qte2 shows ball
    /// </summary>
    public override void hitBallQte2()
    {
        mCamera.camera.fieldOfView = CAMERA_ORG_FIELD_OF_VIEW;
        // Hides the spark left on by hitBallQte1.
        spark.active = false;
        this.state = CameraState.hitterqte2;
        mCamera.transform.position = qteTransform2.position;
        mCamera.transform.rotation = qteTransform2.rotation;
    }

    /// <summary>
    ///  the camera shows the size of the pitch circle
    /// </summary>
    public override void pitchBallQte1()
    {
        mCamera.camera.fieldOfView = CAMERA_ORG_FIELD_OF_VIEW;
        // In pitchqte1, LateUpdate aims at pitchQteTransform each frame, overriding the rotation
        // from pitch_qte_1.
        this.state = CameraState.pitchqte1;
        mCamera.transform.position = qteTransform3.position;
        mCamera.transform.rotation = qteTransform3.rotation;
        mCamera.animation.Stop();
        mCamera.animation.wrapMode = WrapMode.Once;
        mCamera.animation.Play("pitch_qte_1");
    }

    /// <summary>
    /// move as fast as posible for pitching
    /// </summary>
    public override void pitchBallQte2()
    {
        mCamera.camera.fieldOfView = CAMERA_ORG_FIELD_OF_VIEW;
        // pitchqte2 is not handled in LateUpdate, so the offense pose holds until the next state
        // change.
        this.state = CameraState.pitchqte2;
        mCamera.transform.position = OffenseTransform.position;
        mCamera.transform.rotation = OffenseTransform.rotation;
        mCamera.animation.Stop();
    }


    /// <summary>
    /// Catcher exchanges the pitch
    /// </summary>
    public override void exchange()
    {
        // This is a fixed pose with a wide 100-degree view; the exchanage state is not handled in
        // LateUpdate.
        this.state = CameraState.exchanage;
        mCamera.camera.fieldOfView = 100f;
        mCamera.transform.position = exchangePosition.position;
        mCamera.transform.rotation = exchangePosition.rotation;
    }
}
