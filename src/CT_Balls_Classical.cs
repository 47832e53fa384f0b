/*
 * Drives one pitch and the swing against it in the classical mode. pitch swaps the ball's
 * behaviour component when the type differs from the last one, picks an end-position index and
 * arms pitchFps. Update then waits a few frames before initialising and launching the ball, and
 * declares a strike once the ball passes z 4.4 unswung or missed. On a type's first appearance it
 * also freezes the ball to show a tutorial hint. hit1 handles a player swipe and hit2 an automatic
 * swing; both fill the shared static hitInfo and turn gesture timing into a power value in
 * GestureChecker.length.
 */
using UnityEngine;

public class CT_Balls_Classical : CT_Balls 
{
	/// <summary>
	/// Static, so one object is shared by every instance; hit1 and hit2 overwrite its fields before
	/// each hit, so a value read from it holds only until the next swing.
	/// </summary>
	public static HitInfo hitInfo=new HitInfo();
	
	public GestureChecker gc;
	private string ballStr;
	
	
	public GameObject ballDes;
	public GameObject ballDes_var;
	public GameObject ballDes_vel1;
	public GameObject ballDes_vel2;
	public GameObject ballDes_vel3;
	public Texture[] tt_vel=new  Texture[10];
	public GameObject ballDes_unit;
	public Texture[] signTT=new Texture[5];
	


	public override void init()
	{
		RecordCreateBall.clear();
		if(GameData.DIFF==0)
		{
			// 31 has the low five bits set, so the bit counting in
			// CT_BallTypeCreate_Classical.init treats all five types as unlocked, whatever the
			// difficulty.
			GameData.ballType=31;
		}
		else
		{
			GameData.ballType=31;
		}
	}
	
	/// <summary>
	/// Shows the pitch summary: the type sign matching ballStr, then the speed split into decimal
	/// digits, each drawn with the tt_vel texture of that digit. A name outside the switch leaves
	/// the previous sign texture in place.
	/// </summary>
	public override void ballDestribe()
	{
		ballDes.SetActiveRecursively(true);
		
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
		
		// Only the last three digits are shown. For ballSpeed 1234 this gives 234, so speed1=2,
		// speed2=(234-200)*0.1 truncated to 3, and speed3=234-200-30=4.
		int ballSpeed=ct_ball.ballSpeed%1000;
		int speed1=ballSpeed/100;
		int speed2=(int)((ballSpeed-speed1*100)*0.1f);
		int speed3=ballSpeed-speed1*100-speed2*10;	
		// Below 100 the hundreds slot is cleared so no leading zero is shown; vel1 holds the
		// units, vel2 the tens and vel3 the hundreds.
		if(ballSpeed<100)
		{
			ballDes_vel1.guiTexture.texture=tt_vel[speed3];
			ballDes_vel2.guiTexture.texture=tt_vel[speed2];
			ballDes_vel3.guiTexture.texture=null;
		}
		else
		{
			ballDes_vel1.guiTexture.texture=tt_vel[speed3];
			ballDes_vel2.guiTexture.texture=tt_vel[speed2];
			ballDes_vel3.guiTexture.texture=tt_vel[speed1];
		}
		
		
		ballDes_unit.animation.Play("ball_destribe1");
		ballDes_vel1.animation.Play("ball_destribe1");
		ballDes_vel2.animation.Play("ball_destribe1");
		ballDes_vel3.animation.Play("ball_destribe1");
		ballDes_var.animation.Play("ball_destribe1");
	}

	public override void pitch()
	{
		pitch(createBall(),0);
	}
	
	public override string createBall()
	{
		return base.createBall();
	}
	
	/// <summary>
	/// z coordinate the ball must pass before the tutorial stop in Update; judgeIsFirst sets it to
	/// a random value from -0.9 to -0.3.
	/// </summary>
	private float firstAppearLine;
	
	/// <summary>
	/// Arms the tutorial stop for a type whose first-seen counter in GameData is still below 1. It
	/// sets firstTime, firstAppearLine and firstType, and requests the finger hint. The firstType
	/// numbers match the signTT indices that ballDestribe uses for the same names: Fast 0, Curve 1,
	/// Screw 2, Knucle 3, ChangeUp 4.
	/// </summary>
	private void judgeIsFirst(string str)//judge the first ball type
	{
		if(GameData.firstChangeUp<1.0f&&RecordCreateBall.compareTwoStr(str,"Ball_ChangeUp"))
		{
			firstTime=true;
			firstAppearLine=Random.Range(-0.9f,-0.3f);
			firstType=4;
			
			GameData.showFinger=true;
		}
		if(GameData.firstCurve<1&&RecordCreateBall.compareTwoStr(str,"Ball_Curve"))
		{
			firstTime=true;
			firstAppearLine=Random.Range(-0.9f,-0.3f);
			firstType=1;
			
			GameData.showFinger=true;
		}
		if(GameData.firstFast<1&&RecordCreateBall.compareTwoStr(str,"Ball_Fast"))
		{
			firstTime=true;
			firstAppearLine=Random.Range(-0.9f,-0.3f);
			firstType=0;
			
			GameData.showFinger=true;
		}
		if(GameData.firstKnucle<1&&RecordCreateBall.compareTwoStr(str,"Ball_Knucle"))
		{
			firstTime=true;
			firstAppearLine=Random.Range(-0.9f,-0.3f);
			firstType=3;
			
			GameData.showFinger=true;
		}
		if(GameData.firstScrew<1&&RecordCreateBall.compareTwoStr(str,"Ball_Screw"))
		{
			firstTime=true;
			firstAppearLine=Random.Range(-0.9f,-0.3f);
			firstType=2;
			
			GameData.showFinger=true;
		}
	}
	
	
	/// <summary>
	/// indexpitch 0 marks a pitch against the player and any other value a defended pitch. Only
	/// index 0 can arm the first-appearance tutorial, and only when isFirstTime or courseStart is
	/// false.
	/// </summary>
	public override void pitch(string tmpStr,int indexpitch)
	{

		ballHitResult=BallHitResult.NO_HIT;
		if(indexpitch==0)
		{
			state=BallState.offencedPitched;	
		}
		else
		{
			state=BallState.defencedPitched;
		}
		
		// The Ball script is replaced only when the type differs from the recorded last one, so
		// repeated pitches of the same type reuse the component already on the ball.
		if(!RecordCreateBall.compareLast(tmpStr))
		{
			//add scirpt to gameobject
			Destroy(ball.GetComponent<Ball>());
			ball.AddComponent(tmpStr);	
			//record the type of ball created currently
			RecordCreateBall.setThisBall(tmpStr);
		}
		
		ballStr=tmpStr;

		
		if(!GameData.isFirstTime||!GameData.courseStart)
		{
			if(indexpitch==0)
			{
				judgeIsFirst(tmpStr);
			}
		}
		
		//get the ball component by name
		ct_ball=ball.GetComponent(tmpStr)as Ball;
		ct_ball.transform.parent=this.transform;
		
		//get the end position by random method
		index=2;
		if(RecordCreateBall.compareTwoStr(tmpStr,"Ball_Fast")||RecordCreateBall.compareTwoStr(tmpStr,"Ball_Knucle"))
		{
			index=0;
		}else if(RecordCreateBall.compareTwoStr(tmpStr,"Ball_ChangeUp"))
		{
			index=1;
		}else if(RecordCreateBall.compareTwoStr(tmpStr,"Ball_Slider")
		         ||RecordCreateBall.compareTwoStr(tmpStr,"Ball_Hard")
		         ||RecordCreateBall.compareTwoStr(tmpStr,"Ball_Curve")
		         ||RecordCreateBall.compareTwoStr(tmpStr,"Ball_Screw")
		         ||RecordCreateBall.compareTwoStr(tmpStr,"Ball_Sinker"))
		{
			index=Random.Range(0,4);
			if(RecordCreateBall.compareTwoStr(tmpStr,"Ball_Screw")&&index==3)
			{
				index=0;
			}
			if(RecordCreateBall.compareTwoStr(tmpStr,"Ball_Curve")&&index==2)
			{
				index=0;
			}
			
			if(firstTime)
			{
				index=0;
			}
		}else
		{
			index=0;
		}
		
		// Starts the launch countdown. Update moves pitchFps from 1 to 2 to 3 and launches on the
		// third call, so the ball leaves several frames after pitch returns.
		pitchFps=1;
	}
	
	
	/// <summary>
	/// 0 while idle; any value from 1 upward means a launch is pending.
	/// </summary>
	private int pitchFps=0;
	
	//hit ball
	public override HitResult hit1()
	{
		state=BallState.hitted;
		hitInfo.gestureType=GestureChecker.gestureType;
		hitInfo.gestureTime=GestureChecker.duringTime;
		getGestureLen(0,hitInfo.gestureType);
		hitInfo.gestureDistance=GestureChecker.length;
		hitInfo.ballPos=ball.transform.position;
		
		return ct_ball.hit(hitInfo,0);
	}
	
	//hit ball by auto
	public override HitResult hit2(int ballType)
	{
		state=BallState.hitted;
		hitInfo.gestureType=gc.randomGestureType(ballType);
		getGestureLen(1,hitInfo.gestureType);
		hitInfo.gestureDistance=GestureChecker.length;
		hitInfo.ballPos=ball.transform.position;
		return ct_ball.hit(hitInfo,1);
	}
	
	//caculate the power of hitting ball according to the gesture
	private void getGestureLen(int index, GestureType gestureType)
	{
		// ratio and limit both start at 1, so a gesture outside the three families gets
		// ratio/limit=1, the largest bonus.
		float limit=1;
		float ratio=1;
		
		// With voiceFlag 1 on screens at most 320 pixels wide, the duration is cut by 15% before
		// clamping, which raises the power of the same swipe.
		if(GameData.voiceFlag==1 && Screen.width<=320)
		{
			hitInfo.gestureTime = hitInfo.gestureTime*0.85f;
		}
		
		if(index==0)
		{
			if(GameData.DIFF==1) 
			{
				if(hitInfo.gestureType==GestureType.Fastline
				   ||hitInfo.gestureType==GestureType.SlowLine)
				{
					if(hitInfo.gestureTime<0.01f)
					{
						hitInfo.gestureTime=0.01f;
					}
					if(hitInfo.gestureTime>0.08f)
					{
						hitInfo.gestureTime=0.08f;
					}
					ratio=0.08f-hitInfo.gestureTime;
					limit=0.08f-0.01f;
				}
				else if(hitInfo.gestureType==GestureType.left_curve
						||hitInfo.gestureType==GestureType.right_curve)
				{
					if(hitInfo.gestureTime<0.06f)
					{
						hitInfo.gestureTime=0.06f;
					}
					if(hitInfo.gestureTime>0.18f)
					{
						hitInfo.gestureTime=0.18f;
					}
					// Curve window 0.06–0.18 s: a 0.12 s swipe gives ratio 0.06/0.12=0.5, so
					// length=2000+0.5*0.45*1500=2337.5.
					limit=0.18f-0.06f;
					ratio=0.18f-hitInfo.gestureTime;
				}
				else if(hitInfo.gestureType==GestureType.reverse)
				{
					if(hitInfo.gestureTime<0.08f)
					{
						hitInfo.gestureTime=0.08f;
					}
					if(hitInfo.gestureTime>0.20f)
					{
						hitInfo.gestureTime=0.20f;
					}
					limit=0.20f-0.08f;
					ratio=0.20f-hitInfo.gestureTime;
				}
				
				if(GameData.DIFF==1)
				{
					GestureChecker.length=2000+(Mathf.Abs(ratio/limit))*0.45f*1500;
				}
				else
				{
					GestureChecker.length=2000+(Mathf.Abs(ratio/limit))*0.42f*1500;
				}
			}
			else
			{
				if(hitInfo.gestureType==GestureType.Fastline
				   ||hitInfo.gestureType==GestureType.SlowLine)
				{
					if(hitInfo.gestureTime<0.01f)
					{
						hitInfo.gestureTime=0.01f;
					}
					if(hitInfo.gestureTime>0.08f)
					{
						hitInfo.gestureTime=0.08f;
					}
					ratio=0.08f-hitInfo.gestureTime;
					limit=0.07f;
				}
				else if(hitInfo.gestureType==GestureType.left_curve
						||hitInfo.gestureType==GestureType.right_curve)
				{
					if(hitInfo.gestureTime<0.06f)
					{
						hitInfo.gestureTime=0.06f;
					}
					if(hitInfo.gestureTime>0.18f)
					{
						hitInfo.gestureTime=0.18f;
					}
					limit=0.18f-0.06f;
					ratio=0.18f-hitInfo.gestureTime;
				}
				else if(hitInfo.gestureType==GestureType.reverse)
				{
					if(hitInfo.gestureTime<0.08f)
					{
						hitInfo.gestureTime=0.08f;
					}
					if(hitInfo.gestureTime>0.20f)
					{
						hitInfo.gestureTime=0.20f;
					}
					limit=0.20f-0.08f;
					ratio=0.20f-hitInfo.gestureTime;
				}
				
				// This branch runs only when DIFF is not 1, so it uses the 0.42 factor.
				if(GameData.DIFF==1)
				{
					GestureChecker.length=2000+(Mathf.Abs(ratio/limit))*0.45f*1500;
				}
				else
				{
					GestureChecker.length=2000+(Mathf.Abs(ratio/limit))*0.42f*1500;
				}
			}
		}
		else
		{
			// Automatic swings ignore the gesture and draw ratioTmp: 0.2–0.7 at max difficulty,
			// 0–0.4 at DIFF 1, and otherwise a 0.34-wide window raised by a fan-rank bonus.
			float ratioTmp=0.1f;
			if(GameData.isMaxDiff)
			{
				ratioTmp=Random.Range(0.2f,0.7f);
			}
			else if(GameData.DIFF==1)
			{
				ratioTmp=Random.Range(0f,0.4f);
			}
			else
			{
				float levelNum=0;
				if(GameData.nowFansRank==0)
				{
					levelNum=0;
				}
				else if(GameData.nowFansRank>=1&&GameData.nowFansRank<=10)
				{
					// levelNum grows with fan rank in steps of 1/1800: 2 per rank up to 10, 3 per
					// rank up to 20, and 4 per rank up to 30. Other ranks get 90/1800=0.05. Rank
					// 15 gives (20+5*3)/1800≈0.0194.
					levelNum=1f/(10.0f*20.0f*9.0f)*GameData.nowFansRank*2f;
				}
				else if(GameData.nowFansRank>=11&&GameData.nowFansRank<=20)
				{
					levelNum=20.0f/(10.0f*20.0f*9.0f)+1f/(10.0f*20.0f*9.0f)*(GameData.nowFansRank-10)*3f;
				}
				else if(GameData.nowFansRank>=21&&GameData.nowFansRank<=30)
				{
					levelNum=50.0f/(10.0f*20.0f*9.0f)+1f/(10.0f*20.0f*9.0f)*(GameData.nowFansRank-20)*4f;
				}
				else
				{
					levelNum=90.0f/(10.0f*20.0f*9.0f);
				}
				
				ratioTmp=Random.Range(0.08f+levelNum,0.42f+levelNum);
			}
			// For example, ratioTmp 0.3 gives length 2450.
			GestureChecker.length=2000+ratioTmp*1500;
		}
	}
	
	public void Update()
	{
		//set ball's parameter
		if(pitchFps>=1)
		{
			// At 3 the ball is activated, initialised toward endPosition[index] and launched, and
			// its shadow is placed under it at y 0.08. The counter then returns to 0, so this runs
			// once per pitch.
			if(pitchFps<3)
			{
				pitchFps++;
			}
			else
			{
				ball.gameObject.SetActiveRecursively(true);
				ct_ball.init(startPosition,middlePosition,endPosition[index],ballShadow,ct_random,ballQteTransform);
				ct_ball.pitch(endPosition[index],startPosition);

				ct_ball.ballShadow.gameObject.SetActiveRecursively(true);
				ct_ball.ballShadow.transform.position=new Vector3(ball.transform.position.x,0.08f,ball.transform.position.z);
				
				pitchFps=0;
			}
		}
		
		// A strike is called when the ball passes z 4.4 after an unswung pitch or after a swing
		// the game scored as a strike. Setting state to wait stops this from firing again on later
		// frames while the ball stays beyond the line.
		if(ball.transform.position.z>4.4f)
		{
			if(state==BallState.offencedPitched&&ct_game.hitterHitResult==HitResult.NOT_HIT
			   ||state==BallState.hitted&&ct_game.hitterHitResult==HitResult.strike)
			{
				ballHitResult=BallHitResult.strike;
				state=BallState.wait;
				ct_ball.gameObject.SetActiveRecursively(false);
				ct_ball.ballShadow.SetActiveRecursively(false);
				ballDestribe();
				
				Invoke("score",0.1f);
				Invoke("gcManage",0.0f);
			}
		}
		
		// Tutorial stop: once an armed ball crosses firstAppearLine, it is frozen and gc input is
		// opened. The sign, finger hint and gray overlay for firstType are shown, and the matching
		// GameData.firstAppear method is called. firstTime is cleared at once, so this runs once
		// per armed pitch.
		if(firstTime)
		{
			if(ball.transform.position.z>firstAppearLine)
			{
				ball.rigidbody.velocity=Vector3.zero;
				ball.rigidbody.angularVelocity=Vector3.zero;
				gc._isInputing=true;
				firstTime=false;
				finger.active=true;
				sign.active=true;
				ballTyeSign.active=true;
				if(firstType==0)
				{
					sign.guiTexture.texture=signTT[0];
					GameData.firstAppearFast();
				}
				else if(firstType==3)
				{
					sign.guiTexture.texture=signTT[3];
					GameData.firstAppearKnucle();
				}
				else if(firstType==1)
				{
					sign.guiTexture.texture=signTT[1];
					GameData.firstAppearCurve();
				}
				else if(firstType==2)
				{
					sign.guiTexture.texture=signTT[2];
					GameData.firstAppearScrew();
				}
				else if(firstType==4)
				{
					sign.guiTexture.texture=signTT[4];
					GameData.firstAppearChangeUp();
				}
			
				sign.animation.wrapMode=WrapMode.Once;
				sign.animation.Play("sign");
				ballTyeSign.animation.wrapMode=WrapMode.Once;
				ballTyeSign.animation.Play("sign1");
				ct_ball.firstTimeFlag=true;
				
				finger.animation.wrapMode=WrapMode.Loop;
				// Fast and Knucle share the fast_finger clip.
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
				gui_class.state=GUI_Controler.GUI_State.everyInner;
				gray.active=true;
			}
		}
	}
	
	public GUI_Classical gui_class;
	
	//ball state wait
	private void gcManage()
	{
		gc.setBallState();//ball state wait
		gc._isInputing=false;

	}
	
	public GameObject gray;
	
	/// <summary>
	/// Invoked 0.1 s after a strike is detected in Update.
	/// </summary>
	private void score()
	{
		ct_game.score(-2);
	}
}
