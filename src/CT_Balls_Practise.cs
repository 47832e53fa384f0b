/*
 * Runs one practice pitch from launch to strike. pitch picks a ball behaviour by its type string,
 * swaps that component onto the shared ball and launches it to one of the end positions, and
 * ballDestribe then shows the pitch's type sign and speed digits. When GameData.correctGesture is
 * set and the pitch is one of five known types, Update freezes the ball at a random depth and
 * shows a gesture hint until CT_Game_Practise sees the matching gesture. hit1 copies the finished
 * gesture into the static hitInfo, rescales its length and passes it to the ball. Update also
 * turns an unswung ball that passes the plate into a strike.
 */
using UnityEngine;
using System;

public class CT_Balls_Practise : CT_Balls
{
	public GestureChecker gc;
	/// <summary>
	/// Static, so one instance is shared by every CT_Balls_Practise; hit2 reuses whatever the last
	/// hit1 stored in it.
	/// </summary>
	public static HitInfo hitInfo = new HitInfo();
	private string ballStr;
	public GameObject ballDes;
	public GameObject ballDes_var;
	public GameObject ballDes_vel1;
	public GameObject ballDes_vel2;
	public GameObject ballDes_vel3;
	public GameObject ballDes_unit;
	/// <summary>
	/// Depth, drawn between -1 and -0.1, that the ball's z must pass before Update freezes it for
	/// the gesture hint.
	/// </summary>
	private float firstAppearLine;
	public GUI_Controler_practise gui_class;
	public GameObject gray;
	
	// vel
	public Texture[] tt_vel=new Texture[10];
	// sign
	public Texture[] signTT=new Texture[5];

	public override void init()
	{
		if(GameData.isPractise)
			{
				// Ball type 31 is forced only in practice mode; the RecordCreateBall history is
				// cleared on every init, so pitch's compareLast starts from an empty record.
				GameData.ballType = 31;
			}
		RecordCreateBall.clear();
	}

    public override void pitch()
    {
        // Index 0 makes pitch set offencedPitched, the state that Update's strike check looks for.
        pitch(base.createBall(),0);
    }

	// ball description
	public override void ballDestribe()
	{
		ballDes.SetActiveRecursively(true);
		// Sign textures follow the firstType numbering from judgeCorrectChecker: 0 Ball_Fast, 1
		// Ball_Curve, 2 Ball_Screw, 3 Ball_Knucle, 4 Ball_ChangeUp; any other string leaves the
		// previous texture.
		switch(ballStr)
		{
			case "Ball_ChangeUp":
				ballDes_var.guiTexture.texture=signTT[4];
				break;
			case "Ball_Curve":
				ballDes_var.guiTexture.texture=signTT[1];
				break;
			case "Ball_Fast":
				ballDes_var.guiTexture.texture=signTT[0];
				break;
			case "Ball_Knucle":
				ballDes_var.guiTexture.texture=signTT[3];
				break;
			case "Ball_Screw":
				ballDes_var.guiTexture.texture=signTT[2];
				break;
		}

		// Splits the speed, taken modulo 1000, into digits: for 145, bai is 1, shi is
		// (int)(45*0.1f) = 4 and ge is 5; vel1 shows ones, vel2 tens, vel3 hundreds.
		int speed = ct_ball.ballSpeed%1000;
		int bai = speed/100;
		int shi = (int)((speed-bai*100)*0.1f);
		int ge = speed-bai*100-shi*10;
	
		// Below 100 the hundreds slot is emptied, so 87 shows only 8 and 7.
		if(speed<100)
		{
			ballDes_vel1.guiTexture.texture=tt_vel[ge];
			ballDes_vel2.guiTexture.texture=tt_vel[shi];
			ballDes_vel3.guiTexture.texture=null;
		}
		else
		{
			ballDes_vel1.guiTexture.texture=tt_vel[ge];
			ballDes_vel2.guiTexture.texture=tt_vel[shi];
			ballDes_vel3.guiTexture.texture=tt_vel[bai];
		}
		
		// All five elements restart the same clip so they animate together.
		ballDes_unit.animation.Play("ball_destribe1");
		ballDes_vel1.animation.Play("ball_destribe1");
		ballDes_vel2.animation.Play("ball_destribe1");
		ballDes_vel3.animation.Play("ball_destribe1");
		ballDes_var.animation.Play("ball_destribe1");
	}
		
    public override string createBall()
    {
        return(base.createBall());
    }

	private void judgeCorrectChecker(string str)
	{
		// Each of the five known types, only while GameData.correctGesture holds, draws a new
		// trigger depth and sets firstType to its sign index; other types such as Ball_Slider
		// leave firstTime as it was.
		if(RecordCreateBall.compareTwoStr(str,"Ball_ChangeUp") && GameData.correctGesture)
		{
			firstAppearLine=UnityEngine.Random.Range(-1.0f,-0.1f);
			firstType=4;
			firstTime=true;
		}
		if(RecordCreateBall.compareTwoStr(str,"Ball_Curve") && GameData.correctGesture)
		{
			firstAppearLine=UnityEngine.Random.Range(-1.0f,-0.1f);
			firstType=1;
			firstTime=true;
		}
		if(RecordCreateBall.compareTwoStr(str,"Ball_Fast") && GameData.correctGesture)
		{
			firstAppearLine=UnityEngine.Random.Range(-1.0f,-0.1f);
			firstType=0;
			firstTime=true;
		}
		if(RecordCreateBall.compareTwoStr(str,"Ball_Knucle") && GameData.correctGesture)
		{
			firstAppearLine=UnityEngine.Random.Range(-1.0f,-0.1f);
			firstType=3;
			firstTime=true;
		}
		if(RecordCreateBall.compareTwoStr(str,"Ball_Screw") && GameData.correctGesture)
		{
			firstAppearLine=UnityEngine.Random.Range(-1.0f,-0.1f);
			firstType=2;
			firstTime=true;
		}
    }
	public override void pitch(string tmpStr, int indexpitch)
	{
		// The result is reset before launch so Update and the game's hitBall start from no result.
		ballHitResult=BallHitResult.NO_HIT;

		if(indexpitch == 0)
		{
			state=CT_Balls.BallState.offencedPitched;
		}
		else
		{
			state=CT_Balls.BallState.defencedPitched;
		}

		// The ball behaviour component is replaced only when the type differs from the last
		// recorded one; a repeated type keeps the existing component.
		if(!RecordCreateBall.compareLast(tmpStr))
		{
			UnityEngine.Object.Destroy(ball.GetComponent<Ball>());
			ball.AddComponent(tmpStr);
			RecordCreateBall.setThisBall(tmpStr);
		}
		// ballStr must be set before ballDestribe reads it, and judgeCorrectChecker must run here
		// because the game's ballCreateDelay reads firstTime right after this pitch.
		ballStr=tmpStr;	
		judgeCorrectChecker(tmpStr);
		ct_ball = ball.GetComponent(tmpStr) as Ball;
		ct_ball.transform.parent = transform;

		// Picks the endPosition slot, so endPosition needs at least four entries; fast and knuckle
		// go to 0, change-up to 1, unlisted types to 0.
		index = 2;

		if(RecordCreateBall.compareTwoStr(tmpStr, "Ball_Fast") || RecordCreateBall.compareTwoStr(tmpStr, "Ball_Knucle"))
		{
			index = 0;
		}
		else if(RecordCreateBall.compareTwoStr(tmpStr, "Ball_ChangeUp"))
		{
			index = 1;
		}
		else if(RecordCreateBall.compareTwoStr(tmpStr, "Ball_Slider") || RecordCreateBall.compareTwoStr(tmpStr, "Ball_Hard") || RecordCreateBall.compareTwoStr(tmpStr, "Ball_Curve") || RecordCreateBall.compareTwoStr(tmpStr, "Ball_Screw") || RecordCreateBall.compareTwoStr(tmpStr, "Ball_Sinker"))
		{
			// Random 0 to 3; Screw's 3 becomes 1 and Curve's 2 becomes 0, so Screw lands on 0, 1
			// or 2 with 1 twice as likely, and Curve on 0, 1 or 3 with 0 twice as likely.
			index = UnityEngine.Random.Range(0,4);
			if(RecordCreateBall.compareTwoStr(tmpStr, "Ball_Screw") && index == 3)
			{
				index = 1;
			}
			if(RecordCreateBall.compareTwoStr(tmpStr, "Ball_Curve") && index == 2)
			{
				index = 0;
			}
		}
		else
		{
			index = 0;
		}
		
		ball.gameObject.SetActiveRecursively(true);

		// The ball is activated before init and pitch run, and init must come before pitch.
		ct_ball.init(startPosition, middlePosition, endPosition[index], ballShadow, ct_random, ballQteTransform);
		ct_ball.pitch(endPosition[index], startPosition);
		ct_ball.ballShadow.gameObject.SetActiveRecursively(true);
		ballDestribe();
    }
	public override HitResult hit1()
	{
		state = CT_Balls.BallState.hitted;

		// getGestureLen must run before gestureDistance is read because it overwrites
		// GestureChecker.length.
		hitInfo.gestureType = GestureChecker.gestureType;
		hitInfo.gestureTime = GestureChecker.duringTime;
		getGestureLen(0, hitInfo.gestureType);
		hitInfo.gestureDistance = GestureChecker.length;
		hitInfo.ballPos = ball.transform.position;
		
		return ct_ball.hit(hitInfo, 0);
	}

	public override HitResult hit2(int ballType)
	{
		return ct_ball.hit(hitInfo, 1);
	}

	private void getGestureLen(int index, GestureType gestureType)
	{
		// These defaults give 2000 + (1/1)*0.5*1500 = 2750 for any gesture type not listed below.
		float velocity=1.0f,length=1.0f;

		// With voiceFlag 1 on a screen 320 pixels wide or less, the time is cut by 20 percent
		// before clamping.
		if((GameData.voiceFlag==1)&&(Screen.width<=320))
		{
			hitInfo.gestureTime=hitInfo.gestureTime*0.8f;
		}

		if(hitInfo.gestureType == GestureType.Fastline || hitInfo.gestureType == GestureType.SlowLine)
		{
			if(hitInfo.gestureTime<0.01f)
			{
				hitInfo.gestureTime=0.01f;
			}
			if(hitInfo.gestureTime>0.08f)
			{
				hitInfo.gestureTime=0.08f;
			}

			// Shorter swipes give longer lengths: time 0.03 gives length 0.05, and 0.05/0.07*750 ≈
			// 536, so 2536.
			length = 0.08f-hitInfo.gestureTime;
			velocity=0.07f;
		}
		else if((hitInfo.gestureType == GestureType.left_curve) || (hitInfo.gestureType == GestureType.right_curve))
		{
			if(hitInfo.gestureTime<0.06f)
			{
				hitInfo.gestureTime=0.06f;
			}

			if(hitInfo.gestureTime>0.18f)
			{
				hitInfo.gestureTime=0.18f;
			}

			velocity=0.06f*2;
			length = 0.18f - hitInfo.gestureTime;
		}
		else if((hitInfo.gestureType == GestureType.reverse))
		{
			if(hitInfo.gestureTime<0.08f)
			{
				hitInfo.gestureTime=0.08f;
			}
			if(hitInfo.gestureTime>0.2f)
			{
				hitInfo.gestureTime=0.2f;
			}

			velocity=0.06f*2;
			length = 0.2f - hitInfo.gestureTime;
		}	

		// The result always falls between 2000 and 2750: at each type's upper clamp the length is
		// 0, and at its lower clamp the length equals velocity.
		GestureChecker.length = 2000+Mathf.Abs(length/velocity)*0.5f*1500;
	}


	public void Update()
	{
		// Past z 4.4, an unswung pitch or a swing the game scored as a strike becomes a strike;
		// switching state to wait stops this from firing again next frame.
		if(ball.transform.position.z > 4.4f)
		{
			if((state == CT_Balls.BallState.offencedPitched && ct_game.hitterHitResult == HitResult.NOT_HIT)
				|| (state == CT_Balls.BallState.hitted && ct_game.hitterHitResult == HitResult.strike))
			{
				ballHitResult = BallHitResult.strike;
                state = CT_Balls.BallState.wait;
                ct_ball.gameObject.SetActiveRecursively(false);
				ct_ball.ballShadow.SetActiveRecursively(false);
                // score charges -2 through ct_game after 0.1 seconds; gcManage resets the gesture
                // checker and turns input off.
                Invoke("score", 0.1f);
                Invoke("gcManage", 0.0f);
			}
        }
		if(firstTime)
		{
			if(ball.transform.position.z > firstAppearLine)
			{
				// Freezes the ball at the trigger depth and enables input; clearing firstTime
				// makes this run once per pitch, and the ball stays still until CT_Game_Practise
				// sees the matching gesture.
				ball.rigidbody.velocity=Vector3.zero;
				ball.rigidbody.angularVelocity=Vector3.zero;
				gc._isInputing=true;
				firstTime=false;
				
				// set comment sign
				finger.active=true;
				sign.active=true;
				ballTyeSign.active=true;
				
				// The sign texture index equals firstType.
				if(firstType==0)
					sign.guiTexture.texture=signTT[0];
				else if(firstType==3)
					sign.guiTexture.texture=signTT[3];
				else if(firstType==1)
					sign.guiTexture.texture=signTT[1];
				else if(firstType==2)
					sign.guiTexture.texture=signTT[2];						
				else if(firstType==4)
					sign.guiTexture.texture=signTT[4];
				
				sign.animation.wrapMode=WrapMode.Clamp;
				sign.animation.Play("sign");
				ballTyeSign.animation.wrapMode=WrapMode.Clamp;
				ballTyeSign.animation.Play("sign1");
				
				ct_ball.firstTimeFlag=true;
	
				// Fast and knuckle share one finger loop, which runs until CT_Game_Practise stops
				// it after a correct gesture.
				finger.animation.wrapMode = WrapMode.Loop;
				switch(firstType)
				{
					case 0:
						finger.animation.Play("fast_finger");
						break;
					case 3:
						finger.animation.Play("fast_finger");
						break;
					case 1:
						finger.animation.Play("curve_finger");
						break;
					case 2:
						finger.animation.Play("screw_finger");
						break;
					case 4:
						finger.animation.Play("changeup_finger");
						break;
				}

				// Turns the practice GUI and gray overlay on; CT_Game_Practise restores both after
				// the right gesture.
				gui_class.state=GUI_Controler_practise.GUI_State_practise.everyInner;
				gray.active=true;
			}
		}
	}
	private void gcManage()
	{
		gc.setBallState();
        gc._isInputing = false;
	}
    private void score()
    {
        ct_game.score(-2);
    }
}
