/*
 * Runs the practice pitch loop. init sets up cloth, ball, camera, score and ball type, then
 * prepare resets the field and schedules pitch one second later. pitch starts the fielder throw,
 * and ballCreateDelay launches the ball 1.1 seconds after that. In the pitched state Update waits
 * for a finished gesture, and on a hint pitch only the gesture matching firstType counts. hit then
 * leads through hitBall, score and result, and result schedules the next prepare;
 * CT_Balls_Practise shares ball state, firstType and the gesture checker with this loop.
 */
using UnityEngine;
using System;

public class CT_Game_Practise : CT_Game
{
	public CT_BallTypeCreate_Classical ct_ballType;
	public GUI_Controler_practise gui_class;
	public GUI_Score_Practise gui_score;
	public CT_Fielder_Practise ct_fielder;
	public CT_Hitter_Practise ct_hitter;
	public GameObject hitter;
	public GestureChecker gc;
	public int offenceIndex;
	public int defenceIndex;
	
	private int innerCount = 3;
	private float hitBallDis;
	private string ballStr;

	public GameObject gray;

	/// <summary>
	/// Set by ballCreateDelay on a hint pitch; while it is true, Update accepts only the matching
	/// gesture.
	/// </summary>
	public bool isFirstFlag=false;
	
	void Start()
    {
        init();
    }

	public override void init()
    {
        offenceIndex = 0;
        defenceIndex = 1;
		
        ct_cloth.init();
		BallCreateMatrix.init();
		// ct_balls.init runs before anything pitches, and in practice mode it fixes
		// GameData.ballType.
		ct_balls.init();
		ct_camera.init(offenceIndex);
	
		// Three innings, unless setInnerCount chose another count first, are fed to the score view.
		ct_score.init(innerCount);
		
		ct_ballType.init();	
		// voiceFlag 0 turns off the small-screen time scaling in CT_Balls_Practise.getGestureLen.
		GameData.voiceFlag=0;

        ct_audio.playSound(STATE_AUDIO_NAME.ENVIRONMENT);
		
		prepare();
    }
	private void Update()
    {
        switch (state)
        {
            case CT_Game.GameState.wait:
                break;

            case CT_Game.GameState.prepard:
                break;

            case CT_Game.GameState.pitched:
				// Any finished gesture triggers a hit, except during a hint pitch.
				if(GestureChecker.isEnd && GestureChecker.gestureType != GestureType.gesture_null)
				{
					if(isFirstFlag)
					{
						// Hint index to gesture: 0 or 3 need a straight line, 1 a right curve, 2 a
						// left curve, 4 reverse; any other gesture changes nothing here and
						// isFirstFlag stays set.
						if(ct_balls.firstType == 0 || ct_balls.firstType == 3)
						{
							if(GestureChecker.gestureType == GestureType.SlowLine || GestureChecker.gestureType == GestureType.Fastline)
							{
								isFirstFlag = false;
								// hit runs first, while GestureChecker still holds this gesture
								// for hit1 to read.
								hit();
	                            gc._isInputing = false;
	                            gc.setRightGes();
	                            gc.setBallState();
	
	                            // Hides the hint sign, stops the looping finger and clears the
	                            // firstTimeFlag that CT_Balls_Practise set on the ball.
	                            ct_balls.sign.animation.wrapMode = WrapMode.Clamp;
	                            ct_balls.sign.animation.Play("signDisappear");
	                            ct_balls.ballTyeSign.animation.wrapMode = WrapMode.Clamp;
	                            ct_balls.ballTyeSign.animation.Play("signDisappear1");
	
	                            ct_balls.finger.animation.Stop();
	                            ct_balls.finger.active = false;
	                            ct_balls.ct_ball.firstTimeFlag = false;
								
								// hide the scene
								gui_class.state=GUI_Controler_practise.GUI_State_practise.display;
								gray.active=false;
							}
						}
						else if(ct_balls.firstType == 1)
						{
							if(GestureChecker.gestureType == GestureType.right_curve)
							{
								isFirstFlag = false;
								hit();
	                            gc._isInputing = false;
	                            gc.setRightGes();
	                            gc.setBallState();
	
	                            ct_balls.sign.animation.wrapMode = WrapMode.Clamp;
	                            ct_balls.sign.animation.Play("signDisappear");
	                            ct_balls.ballTyeSign.animation.wrapMode = WrapMode.Clamp;
	                            ct_balls.ballTyeSign.animation.Play("signDisappear1");
	
	                            ct_balls.finger.animation.Stop();
	                            ct_balls.finger.active = false;
	                            ct_balls.ct_ball.firstTimeFlag = false;
								gui_class.state=GUI_Controler_practise.GUI_State_practise.display;
								gray.active=false;
							}
						}
						else if(ct_balls.firstType == 2)
						{
							if(GestureChecker.gestureType == GestureType.left_curve)
							{
								isFirstFlag = false;
								hit();
	                            gc._isInputing = false;
	                            gc.setRightGes();
	                            gc.setBallState();
	
	                            ct_balls.sign.animation.wrapMode = WrapMode.Clamp;
	                            ct_balls.sign.animation.Play("signDisappear");
	                            ct_balls.ballTyeSign.animation.wrapMode = WrapMode.Clamp;
	                            ct_balls.ballTyeSign.animation.Play("signDisappear1");
	
	                            ct_balls.finger.animation.Stop();
	                            ct_balls.finger.active = false;
	                            ct_balls.ct_ball.firstTimeFlag = false;
								gui_class.state=GUI_Controler_practise.GUI_State_practise.display;
								gray.active=false;
							}
						}
						else if(ct_balls.firstType == 4)
						{
							if(GestureChecker.gestureType == GestureType.reverse)
							{
								isFirstFlag = false;
								hit();
	                            gc._isInputing = false;
	                            gc.setRightGes();
	                            gc.setBallState();
	
	                            ct_balls.sign.animation.wrapMode = WrapMode.Clamp;
	                            ct_balls.sign.animation.Play("signDisappear");
	                            ct_balls.ballTyeSign.animation.wrapMode = WrapMode.Clamp;
	                            ct_balls.ballTyeSign.animation.Play("signDisappear1");
	
	                            ct_balls.finger.animation.Stop();
	                            ct_balls.finger.active = false;
	                            ct_balls.ct_ball.firstTimeFlag = false;
								gui_class.state=GUI_Controler_practise.GUI_State_practise.display;
								gray.active=false;
							}
						}
					}
					else
					{
						// On an ordinary pitch any finished gesture swings.
						hit();
	                    gc._isInputing = false;
	                    gc.setRightGes();
	                    gc.setBallState();
					}
				}
                break;
            case CT_Game.GameState.hitted:

                break;
            case CT_Game.GameState.scoring:
                break;
                
            case CT_Game.GameState.resulting:
                break;

            case CT_Game.GameState.fingerPaused:
                // Any touch resumes play from a finger pause.
                if (Input.touchCount > 0)
                {
                    fingerResume();
                }
                break;
        }
    }
	
	public override void prepare()
    {
		ct_camera.init(offenceIndex);
		hitter.SetActiveRecursively(true);
        ct_cloth.prepare(defenceIndex, offenceIndex);

		gc.prepare(offenceIndex);
		gc.clear();
        ct_player.hitterPrepare();
        
		ct_fielder.prepare(0);
		
		// The ball is hidden and parked at z -10, behind every trigger depth that
		// CT_Balls_Practise checks.
		ct_balls.ball.SetActiveRecursively(false);
		ct_balls.ball.transform.position=new Vector3(0,0,-10);
        ct_balls.ballShadow.SetActiveRecursively(false);
		Invoke("pitch",1.0f);
		
        gc._isInputing = false;
        GC.Collect();
        // Resetting to NOT_HIT lets CT_Balls_Practise call an unswung pitch a strike once it
        // passes z 4.4.
        hitterHitResult = HitResult.NOT_HIT;
        // Update stays idle in prepard until ballCreateDelay sets pitched.
        state = CT_Game.GameState.prepard;
    }
	
	public override void pitch()
    {
		ct_fielder.pitchBall(offenceIndex);
        // The ball appears 1.1 seconds into the fielder's throw clip.
        Invoke("ballCreateDelay", 1.1f);
    }
	private void ballCreateDelay()
	{
		// ct_balls.pitch decides firstTime; on a hint pitch input goes back off until the ball
		// reaches its trigger depth, where CT_Balls_Practise turns it on again.
		ct_balls.pitch();
		gc._isInputing=true;
		
		if(ct_balls.firstTime == false)
		{
		    gc._isInputing = true;
		}
		else
		{
			isFirstFlag = true;
	        gc._isInputing = false;
		}
	        state = CT_Game.GameState.pitched;
	}
	

	public override void hit()
	{
        ct_camera.curBall = ct_balls.ball.transform;
		// curBall is set first so the lookAtBall state set in hitBall has a ball.
		hitterHitResult = ct_balls.hit1();
		hitBall();
	}
	
	private void hitBall()
	{
        state = CT_Game.GameState.hitted;
		// On a strike the hitter animation plays only if the ball is not already marked a strike;
		// the score then comes from CT_Balls_Practise when the ball passes the plate.
		if(hitterHitResult == HitResult.strike)
		{
            if (ct_balls.ballHitResult != BallHitResult.strike)
            {
                ct_balls.ballHitResult = BallHitResult.strike;
                ct_hitter.hit();
            }
		}
		else
		{
            if (hitterHitResult == HitResult.foul)
            {
                ct_balls.ballHitResult = BallHitResult.foul;
                // Fouls score -1 after one second, and fair hits are handed to the ball; both
                // switch the camera to follow the ball.
                Invoke("foulScore", 1.0f);
            }
            else
            {
                ct_balls.ct_ball.hitBall();
            }
            ct_camera.setState(CT_Camera.CameraState.lookAtBall);
		}

        switch (ct_balls.ct_ball.hitType)
        {
            // Good and normal hits share the home-run sound, and both kinds of foul use the normal
            // hit sound.
            case Ball.HitType.good:
                ct_audio.playSound(STATE_AUDIO_NAME.HIT_BALL_HOMERUN);
                break;
            case Ball.HitType.normal:
                ct_audio.playSound(STATE_AUDIO_NAME.HIT_BALL_HOMERUN);
                break;
            case Ball.HitType.good_foul:
                ct_audio.playSound(STATE_AUDIO_NAME.HIT_BALL_NORMAL);
                break;
            case Ball.HitType.normal_foul:
                ct_audio.playSound(STATE_AUDIO_NAME.HIT_BALL_NORMAL);
                break;
            case Ball.HitType.strike:
                ct_audio.playSound(STATE_AUDIO_NAME.HIT_BALL_STRIKE);
                break;
            default:
                break;
        }
	}	
    private void strikeScore()
    {
        score(-2);
    }

    private void foulScore()
    {
        score(-1);
    }
    public override void score(int flag)
    {
        // The result shown and sounded comes from ct_balls.ballHitResult.
        state = CT_Game.GameState.scoring;
		ct_balls.ct_ball.ballShadow.SetActiveRecursively(false);
        ct_score.scoreSound(ct_balls.ballHitResult);
        gui_score.showScore(ct_balls.ballHitResult);
		// resultStart runs after 0.4 seconds, and result then schedules prepare one second later,
		// which closes the pitch loop.
		Invoke("resultStart",0.4f);
    }
	
	public void resultStart()
	{
		result();
	}

    public override void changePlayer()
    {
    }
    private void hitterPrepare()
    {
        ct_player.hitterPrepare();
    }
    public override void result()
    {
        Invoke("prepare", 1.0f);
    }
	
	public override void pause()
	{
		base.pause();
	}
	
	public override void resume()
	{
		base.resume();
		if(state == CT_Game.GameState.pitched)
		{
		}
	}

	public override void fingerPause()
	{
		base.fingerPause();
	}
	public override void fingerResume()
	{
		base.fingerResume();
	}
	
	public void setInnerCount(int innerCount)
	{
		this.innerCount=innerCount;
	}
}
