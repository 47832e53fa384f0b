/*
 * Places and aims the practice camera for each stage of a pitch. setState and the stage methods
 * set a state and usually a fixed position, rotation or field of view. LateUpdate then aims the
 * camera at the ball, the hitter or the pitch QTE target, depending on the current state. After a
 * hit, moveCamera picks a rise position or a far position whose height comes from the ball's
 * vertical speed. hideCamera and resumeCamera share oldState to suspend and restore the state.
 */
using UnityEngine;

public class CT_Camera_Practise : CT_Camera
{
    public Vector3 ballRallCamera = new Vector3(0.0f, -5.0f, -7.0f);
    public Transform PS_rise_Start;
	public Transform PS_rise_Start2;
	public Transform PS_rise_Start3;
	public Transform PS_rise_Start4;		// change anime to next  position
	public Transform PS_rise_Start5;
    /// <summary>
    /// Default field of view, restored by init and changePlayer after Runner widens it to 100.
    /// </summary>
    private const float CAMERA_ORG_FIELD_OF_VIEW = 60.0f;

    public CT_Game ct_game;
    public CT_Balls ct_balls;
	private float lookAtBallDeltax;
	private float lookAtBallDeltaz;
		
    public Transform pitchQteTransform;

    public override void init(int i)
    {
		state=CT_Camera.CameraState.wait;

		// Animation is stopped first so a running clip does not overwrite the reset position and
		// rotation.
		mCamera.animation.Stop();
		mCamera.transform.position = orgTransform.position;
		mCamera.transform.rotation = orgTransform.rotation;
		mCamera.camera.fieldOfView=CAMERA_ORG_FIELD_OF_VIEW;
    }

    public override void innerInterval()
    {
    }

    private void ballRollDistance()
    {
    }

	void Update()
	{
		if (curBall != null && state == CT_Camera.CameraState.lookAtBall)
			{
			}
		else if(state == CT_Camera.CameraState.changePlayer)
			{
			}
		else if (state == CT_Camera.CameraState.ballRoll)
			{
			}
	}
	
    /// <summary>
    /// Aiming happens in LateUpdate, after every Update has moved the ball, so the view follows
    /// this frame's position; states not listed leave the rotation alone.
    /// </summary>
    void LateUpdate()
    {
        switch (state)
        {
            case CT_Camera.CameraState.lookAtBall:
                if (curBall != null)
                {
                    mCamera.transform.LookAt(curBall.transform);
				}
                break;

            case CT_Camera.CameraState.changePlayer:
                mCamera.transform.LookAt(hitter.transform);
                break;

            case CT_Camera.CameraState.pickupBall:
                if (curBall != null)
                {
                    mCamera.transform.LookAt(curBall.transform);
                }
                break;

            case CT_Camera.CameraState.ballRoll:
                if (curBall != null)
                {
                    mCamera.transform.LookAt(curBall.transform);
                }
                break;

            case CT_Camera.CameraState.hitterqte1:
                if (curBall != null)
                {
                    mCamera.transform.LookAt(curBall.transform);
                }
                break;

            case CT_Camera.CameraState.hitterqte2:
                if (curBall != null)
                {
                    mCamera.transform.LookAt(curBall.transform);
                }
                break;

            case CT_Camera.CameraState.pitchqte1:
                // pitchqte1 aims at a fixed transform instead of the ball.
                mCamera.transform.LookAt(pitchQteTransform.transform);
                break;

            default:
                break;
        }
    }

    public override void exchange()
    {
    }


    public override CT_Camera.StateChangeResult setState(CT_Camera.CameraState newState)
    {
        // lookAtBall needs a ball: without one the state is left unchanged and cur_ball_null is
        // returned; otherwise moveCamera places the camera before the state switches.
        if (newState == CT_Camera.CameraState.lookAtBall)
        {
            if (curBall == null)
            {
                return CT_Camera.StateChangeResult.cur_ball_null;
            }
            moveCamera();
        }
        state = newState;
        return CT_Camera.StateChangeResult.correct;
    }

    public void ballMoveCloseCameraAnimation()
    {
        // The peak height of a throw is vy²/(2g), and 0.6 of it sets the camera height; for
        // example, vy 10 and gravity -9.81 give 100/19.62*0.6 ≈ 3.06.
        float range = 0.6f * (curBall.gameObject.rigidbody.velocity.y * curBall.gameObject.rigidbody.velocity.y / (-2 * Physics.gravity.y));
        AnimationClip animClip = new AnimationClip();
		AnimationCurve directionCurve= new AnimationCurve();
		// The camera goes to the side opposite the ball's sideways motion, negating x when vx is
		// positive.
		if(curBall.gameObject.rigidbody.velocity.x > 0)
		{
			directionCurve = new AnimationCurve(new Keyframe(0.0f, -this.gameObject.transform.position.x));
		}
		else
		{
			directionCurve = new AnimationCurve(new Keyframe(0.0f, this.gameObject.transform.position.x));
		}

        AnimationCurve heightCurve = new AnimationCurve(new Keyframe(0.0f, range));

        AnimationCurve orgAngleCurve = new AnimationCurve(new Keyframe(0.0f, this.gameObject.transform.position.z));
        float rotateAngle = this.gameObject.transform.position.z;
        float duration = 4.0f;
        // Runs for time 0 and time 4 only, keying z from its start down to start minus 16 over
        // four seconds.
        for (float time = 0.0f; time <= duration; time += duration)
        {
            orgAngleCurve.AddKey(new Keyframe(time, rotateAngle - 4 * time));
        }

        animClip.ClearCurves();
		// The empty path animates the object that owns the Animation, mCamera itself.
		animClip.SetCurve(string.Empty, typeof(Transform), "localPosition.x", directionCurve);
        animClip.SetCurve(string.Empty, typeof(Transform), "localPosition.y", heightCurve);
        animClip.SetCurve(string.Empty, typeof(Transform), "localPosition.z", orgAngleCurve);

        mCamera.animation.Stop();
        mCamera.animation.AddClip(animClip, "transform");
        mCamera.animation.Play("transform");
        mCamera.animation.wrapMode = WrapMode.Clamp;
    }
    public void ballMoveFarCameraAnimation()
    {
        float range = 0.6f * (curBall.gameObject.rigidbody.velocity.y * curBall.gameObject.rigidbody.velocity.y / (-2 * Physics.gravity.y));

		// Sideways speed above 5 in either direction picks PS_rise_Start4, else PS_rise_Start5;
		// the position is set at once, and x is mirrored when vx is positive, so vx -8 uses Start4
		// as it is.
		if(Mathf.Abs(curBall.rigidbody.velocity.x) > 5)
        {
			mCamera.transform.position = new Vector3(PS_rise_Start4.position.x, range, PS_rise_Start4.position.z);
			if(curBall.rigidbody.velocity.x > 0)
			{
				mCamera.transform.position = new Vector3(-mCamera.transform.position.x, mCamera.transform.position.y, mCamera.transform.position.z);
			}
        }
        else
        {
			mCamera.transform.position = new Vector3(PS_rise_Start5.position.x, range, PS_rise_Start5.position.z);
			if(curBall.rigidbody.velocity.x > 0)
			{
				mCamera.transform.position = new Vector3(-mCamera.transform.position.x, mCamera.transform.position.y, mCamera.transform.position.z);
			}
        }
    }
    public override void moveCamera()
    {
		// Only when GameData.isFirstTime and GameData.courseStart are both true does the camera go
		// straight to the far position.
		if(GameData.isFirstTime==false || GameData.courseStart == false)
		{
	        if (curBall != null)
	        {
	            mCamera.transform.LookAt(curBall);
	        }
	        mCamera.animation.Stop();
	        // Fouls and hits without hitGoodFlag use the rise start and the hit_anim_0 clip; good
	        // hits use the far position.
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
	            float time = (-2 * ct_balls.ct_ball.hitVelocity.y / Physics.gravity.y) - (ct_balls.ct_ball.hitVelocity.y - (Mathf.Sqrt(ct_balls.ct_ball.hitVelocity.y * ct_balls.ct_ball.hitVelocity.y + 2 * Physics.gravity.y * (FielderInfo.deltaFielderHigh - ct_balls.ct_ball.orgPoint.y)))) / -Physics.gravity.y;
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
		// A wide 100 degree view for the runner shot; changePlayer and init restore 60.
		mCamera.camera.fieldOfView=100;
        state = CT_Camera.CameraState.lookAtRunner;
        mCamera.animation.Stop();
        mCamera.transform.position = RunnerTransform.position;
        mCamera.transform.rotation = RunnerTransform.rotation;
    }
    public override void changePlayer()
    {
		mCamera.camera.fieldOfView=CAMERA_ORG_FIELD_OF_VIEW;

        mCamera.animation.Stop();
        state = CT_Camera.CameraState.changePlayer;
        mCamera.transform.position = ChangePlayerTransform.position;
        mCamera.transform.rotation = ChangePlayerTransform.rotation;
    }

    public override void pickupBall(GameObject hitter)
    {
        state = CT_Camera.CameraState.pickupBall;
        mCamera.transform.LookAt(hitter.transform);
    }

    public override void hideCamera()
    {
        // A second hideCamera before resumeCamera stores wait in oldState, so resume then leaves
        // the camera in wait.
        oldState = state;
        state = CT_Camera.CameraState.wait;
    }

    public override void resumeCamera()
    {
        state = oldState;
    }

    public override void result()
    {
        state = CT_Camera.CameraState.wait;
        mCamera.transform.position = resultTransform.position;
        mCamera.transform.rotation = resultTransform.rotation;
    }

    public override void saveBallCam(GameObject hitter)
    {
    }

    public override void catchBallCam(GameObject hitter)
    {
        state = CT_Camera.CameraState.catchBallCam;

        mCamera.animation.Stop();

        // The target sits 8 units along the hitter's facing, 1 to the side and 2 up.
        float worldPosX = hitter.gameObject.transform.position.x + 8 * hitter.gameObject.transform.forward.x + 1;
        float worldPosY = hitter.gameObject.transform.position.y + hitter.gameObject.transform.forward.y + 2;
        float worldPosZ = hitter.gameObject.transform.position.z + 8 * hitter.gameObject.transform.forward.z;

        // Outside these three limits the camera keeps its own x and z; a hitter at (0,0,-80)
        // facing (0,0,-1) gives z -88, below -85.5, so only the height changes.
        if (worldPosZ < -85.5f || worldPosZ + worldPosX < -101.0f || worldPosX - worldPosZ > 101.0f)
        {
            worldPosX = mCamera.transform.position.x;
            worldPosZ = mCamera.transform.position.z;
        }

        mCamera.transform.position = new Vector3(worldPosX, worldPosY, worldPosZ);
        mCamera.transform.rotation = Quaternion.Euler(Vector3.zero);
        mCamera.transform.LookAt(hitter.gameObject.transform);
    }

    public void ballRollCameraAnimaition()
    {
    }

    public override void ballRoll(GameObject ball)
    {
    }

	public override void hitBallQte1()
	{
		state = CT_Camera.CameraState.hitterqte1;
		mCamera.transform.position = qteTransform1.position;
        mCamera.transform.rotation = qteTransform1.rotation;

        mCamera.animation.Stop();
        mCamera.animation.wrapMode = WrapMode.Clamp;
		mCamera.animation.Play("hit_qte_1");
		// The spark appears at the ball only while the ball object is active; otherwise it is
		// hidden.
		if (curBall.gameObject.active)
		{
            spark.transform.position = curBall.transform.position;
            spark.active = true;
		}
		else
		{
			spark.active = false;
		}
	}
	public override void hitBallQte2()
	{
		// Turns off the spark that hitBallQte1 showed.
		spark.active = false;
		state = CT_Camera.CameraState.hitterqte2;
        mCamera.transform.position = qteTransform2.position;
        mCamera.transform.rotation = qteTransform2.rotation;
	}
    public override void pitchBallQte1()
    {
        state = CT_Camera.CameraState.pitchqte1;
        mCamera.transform.position = qteTransform3.position;
        mCamera.transform.rotation = qteTransform3.rotation;

		mCamera.animation.Stop();
        mCamera.animation.wrapMode = WrapMode.Clamp;
		mCamera.animation.Play("pitch_qte_1");
	}

    public override void pitchBallQte2()
    {
        state = CT_Camera.CameraState.pitchqte2;
        mCamera.transform.position = OffenseTransform.position;
        mCamera.transform.rotation = OffenseTransform.rotation;
        
		// Stopping the animation after placement keeps pitch_qte_1 from moving the camera away
		// from OffenseTransform.
		mCamera.animation.Stop();
    }
}
