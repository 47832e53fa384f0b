/*
 * Runs a classical-mode baseball match as a per-frame state machine. Update reads touch and
 * gesture input and, depending on the current GameState, drives the pitch, swing, QTE and fielding
 * phases. prepare, pitch, hit, score, changePlayer and result move play between phases, mostly
 * through Invoke delays and small frame counters. offenceIndex and defenceIndex decide whether the
 * player bats or pitches. When the CPU bats, the player's drawn gesture picks the pitch type and
 * ct_random decides whether the CPU makes contact. result swaps the two sides, and after the
 * exchange animation prepare starts the next half.
 */
using UnityEngine;

public class CT_Game_Classical : CT_Game {

	public CT_Random_Classical ct_random;		//随机数字组件
	public CT_Fielder_Classical ct_fielder;		//投手与接手动画组件
	public CT_Hitter_Classical ct_hitter;		//打者动画组件
	public CT_Time_Classical ct_time;			//计时组件
	public CT_QTE_Classical ct_qte;				//QTE组件
	public CT_BallTypeCreate_Classical ct_ballType;   //第一球类型组件
	
	public GUI_Score_Classical gui_score;		//积分界面UI组件
	public GameObject hitter;					//击球者对象
	public GUI_Classical gui_class;				//图片UI组件
	public GameObject catcher;					//接球者对象
	
	public GestureChecker gc;					//手势检查组件
	public int offenceIndex;					//offenceIndex：0是玩家，1是电脑
	public int defenceIndex;					//defenceIndex：0是玩家，1是电脑
	
	/// <summary>
	/// Passed to ct_score.init in init, so it only takes effect if changed before Start runs.
	/// </summary>
	private int innerCount = 3;					//局数
	private int baseCount;						//跑垒数
	/// <summary>
	/// A ball z-position used while the CPU bats: the CPU's swing and the call to hit() are
	/// triggered when the ball passes it; 10 is used when the CPU should not make contact.
	/// </summary>
	private float hitBallDis;					//判断是否接到球
	private string ballStr;						//当前球的类型
	/// <summary>
	/// Reset by prepareTrue for each pitch, so score(int) acts only on its first call per pitch.
	/// </summary>
	private bool guaranteeOnce;					//保险只运行一次scores方法
	/// <summary>
	/// Pitch code drawn by the player: 0 Fastline, 1 right_curve, 2 left_curve, 3 SlowLine, 4
	/// reverse; the same codes are compared with ct_balls.firstType.
	/// </summary>
	private int tmpBallType;					//玩家手势球类型

	public Transform deffence_ball_org;			//接手接球时，球所在的空物体的位置
	public Transform deffence_ball_qte;

	private float randomMinNormal=-1.9f;		//打着没有QTE时，判断是否接到球的偏差值最小值	
	private float randomMaxNormal=1.9f;			//打着没有QTE时，判断是否接到球的偏差值最大值
		
	private float randomMinEasy=-1.3f;			//打着没有QTE(简单难度下)时，判断是否接到球的偏差值最小值
	private float randomMaxEasy=1.3f;			//打着没有QTE(简单难度下)时，判断是否接到球的偏差值最大值
	
	/// <summary>
	/// Cleared in prepareTrue when the CPU bats, so the CPU swing animation plays once per pitch.
	/// </summary>
	private bool hitFlag;						//打者是否挥过棒了
	public bool isFirstFlag;

	public GUIText t;							//调试用
	
	public GameObject gray;						//第一球不可以打出手势的时候的提示层
	
	public GameObject pauseButton;				//计时UI
	public GameObject helpButton;				//帮助UI
	
	/// <summary>
	/// Cleared by resultTrue, so prepareTrue redresses the players once per half-inning and not on
	/// every pitch.
	/// </summary>
	private bool clothChange;					//是否已经交换完球员服装
	
	/// <summary>
	/// prepare arms this; Update then steps preFPS so that prepareTrue runs its two stages on
	/// different frames.
	/// </summary>
	private bool preFPS_flag;					//prepare函数走几帧
	private int preFPS;							//prepare函数走几帧
	/// <summary>
	/// These counters share one pattern: 0 is idle, setting 1 arms them, Update adds one per frame,
	/// and the action fires when the limit is reached, then the counter resets to 0.
	/// </summary>
	private int changerPlayerFps;
	private int hitVoiceFps;
	private int hitVoiceIndex;
	private int qteFps;
	private int envorFps;
	private int ballDesFps;
	/********************************************************************
	 * 帧循环
	 *********************************************************************/
	private void Awake(){
		// Runs before Start, so GameData is set up before init reads GameData values.
		GameData.init(2);
	}
	
	private void Start () {
		init();
	}
	/********************************************************************
	 * 初始化
	 *********************************************************************/
	public override void init(){
		offenceIndex = 0;
		defenceIndex = 1;
		// The player always bats first: offence 0 and defence 1.
		ct_fielder.init();
		ct_balls.init();
		ct_score.init(innerCount);
		ct_result.init();
		ct_camera.init(offenceIndex);
		// The match is scored over 3 innings unless setInnerCount chose another count first.
		ct_score.init(innerCount);
		ct_ballType.init();
		fielderExchange();
		// fielderExchange has just set MIDDLE; overriding it with START makes a tap during the
		// opening exchange jump straight to prepare.
		exchangeJump = START;
		GameData.voiceFlag = 0;
		// Arms the environment sound so it plays on the third Update after init.
		envorFps = 1;
		// Starts the first pitch automatically unless a tap triggers prepare sooner through the
		// START branch in Update.
		base.Invoke("prepare",3.2f);
	}
	
	/********************************************************************
	 * 帧
	 *********************************************************************/
	void Update(){
		// Fires on the third frame: 1 becomes 2, 2 becomes 3, and at 3 the else branch plays the
		// sound and disarms.
		if(envorFps >= 1){
			if(envorFps < 3){
				envorFps ++;
			}
			else{
				envorFps = 0;
				ct_audio.playSound(STATE_AUDIO_NAME.ENVIRONMENT);
			}
		}
		
		// With preFPS at 1 from prepare, the following Updates raise it to 2, 3 and 4. prepareTrue
		// does its second stage when the value is 3, and the flag clears one frame after it
		// reaches 4.
		if(preFPS_flag){
			if(preFPS < 4){
				preFPS ++;
				prepareTrue();
			}
			else{
				preFPS_flag = false;
			}
		}
		
		// Tap-to-skip of an exchange scene. Touches on the help or pause buttons are ignored, and
		// exchangeJump becomes NOT_ALLOW_JUMP after one skip.
		if(state != GameState.paused && gui_class.state == GUI_Controler.GUI_State.display && exchangeJump != NOT_ALLOW_JUMP && Input.touchCount > 0){
			Touch touch = Input.touches[0];
			if(!inArea(touch,helpButton)){
				if(!inArea(touch,pauseButton)){
					if(exchangeJump == START){
						// CancelInvoke drops every pending Invoke on this component, including the
						// scheduled prepare, so prepare does not run twice.
						CancelInvoke();
						ct_audio.stopSound(STATE_AUDIO_NAME.EXCHANGE);
						prepare();
					}
					else if(exchangeJump == MIDDLE){
						// This drops any pending resultTrue before it is called directly, so it
						// does not run twice.
						CancelInvoke();
						ct_audio.stopSound(STATE_AUDIO_NAME.EXCHANGE);
						gui_score.hideChange();
						resultTrue();
					}
					exchangeJump = NOT_ALLOW_JUMP;
				}
			}
		}
		
		switch (state) {
			case GameState.wait:
				break;//如果是等待状态
			case GameState.prepard:							//如果已经准备好

				// Player is pitching: waits until the pitch gesture is finished.
				if(offenceIndex == GameData.CPU && GestureChecker.isEnd ){	//如果是电脑进攻，手势已经录入
					bool flag = true;
					if(GestureChecker.gestureType != GestureType.gesture_null)	{//如果不是没有手势
						switch(GestureChecker.gestureType){
							case GestureType.SlowLine:
									// The mapping gives the same codes that
									// ct_random.makeCatchFlag and ct_balls.hit2 receive.
									tmpBallType = 3;
									break;
							case GestureType.Fastline:
									tmpBallType = 0;
									break;
							case GestureType.left_curve:
									tmpBallType = 2;
									break;
							case GestureType.right_curve:
									tmpBallType = 1;
									break;
							case GestureType.reverse:
									tmpBallType = 4;
									break;
						}
						// Input is closed once a real gesture has been taken.
						if(flag){
							gc._isInputing = false;
							gc.setRightGes();
							gc.setBallState();
							state = GameState.pitched;
						}
						else{
							GestureChecker.isEnd = false;					
						}
						
					}
					
					// With gesture_null the switches leave tmpBallType and ballStr at their
					// previous values, and the code below still runs.
					if(flag){
						switch(GestureChecker.gestureType){
							case GestureType.gesture_null:
								break;
							case GestureType.Fastline:		//中直球
								ballStr = "Ball_Fast";
								break; //直线
							case GestureType.SlowLine:		//横直球
								ballStr = "Ball_Knucle";
								break;
							case GestureType.left_curve:	//定时直线球 弧
								ballStr = "Ball_Screw";
								break;
							case GestureType.right_curve:		//小曲线球
								ballStr = "Ball_Curve";
								break;
							case GestureType.reverse:		//大曲线球
								ballStr = "Ball_ChangeUp";
								break;
						}
						
						ct_random.makeCatchFlag(tmpBallType);
						
						gc.setBallState();	//设置玩家球类型
					
						// When the CPU is to make contact, the trigger z is jittered by a random
						// offset: up to ±1.9 when GameData.DIFF is 0, otherwise up to ±1.3.
						if(ct_random.catchFlag){
							if(GameData.DIFF == 0){
								hitBallDis = Random.Range(randomMinNormal,randomMaxNormal) ;
							}
							else{
								hitBallDis = Random.Range(randomMinEasy,randomMaxEasy) ;
							}	
						}
						else{
							hitBallDis = 10;
						}
						
						pitch();
					}
				}
			break;
			case GameState.pitched: //打者电脑与玩家
				if(offenceIndex == GameData.PLAYER &&  GestureChecker.isEnd && GestureChecker.gestureType != GestureType.gesture_null){
				   	// isFirstFlag is set in ballCreateDelay for the first ball; that ball accepts
				   	// only the gesture matching the shown ball type. A non-matching gesture does
				   	// nothing, so the game keeps waiting.
				   	if(isFirstFlag){
						/********************************************************
						 * 每轮第一球如果是直球或横直球，滑块右下曲线球 只有打者挥动手势即可
						 ********************************************************/
						if(ct_balls.firstType == 0 || ct_balls.firstType == 3){
							if(GestureChecker.gestureType == GestureType.SlowLine || GestureChecker.gestureType == GestureType.Fastline){
								isFirstFlag = false;	
								/********************************************************
								 * 每轮第一球如果不是直球或横直球，滑块右下曲线球打者只可以挥动对应符合的手势
								 ********************************************************/
								hit();
								gc._isInputing = false;
								gc.setRightGes();
								gc.setBallState();
								ct_balls.sign.animation.wrapMode = WrapMode.Once;
								ct_balls.sign.animation.Play("signDisappear");
							
								ct_balls.ballTyeSign.animation.wrapMode = WrapMode.Once;							
								ct_balls.ballTyeSign.animation.Play("signDisappear1");
							
								ct_balls.finger.animation.Stop();
								// After the first ball is hit, the tutorial markers (signs,
								// finger, gray overlay) are removed. The GUI returns only if
								// GameData.firstQteShow is false.
								ct_balls.finger.active = false;
							
								ct_balls.ct_ball.firstTimeFlag = false;
								if(!GameData.firstQteShow){
									gui_class.state = GUI_Controler.GUI_State.display;
								}
								gray.active = false;
							}
						}
						else if(ct_balls.firstType == 1){
							if(GestureChecker.gestureType == GestureType.right_curve){
								isFirstFlag = false;	
								/********************************************************
								 * 每轮第一球如果是直球或横直球，滑块右下曲线球 只有打者挥动手势即可
								 ********************************************************/
								hit();
								gc._isInputing = false;
								gc.setRightGes();
								gc.setBallState();
								ct_balls.sign.animation.wrapMode = WrapMode.Once;
								ct_balls.sign.animation.Play("signDisappear");
							
								ct_balls.ballTyeSign.animation.wrapMode = WrapMode.Once;							
								ct_balls.ballTyeSign.animation.Play("signDisappear1");
							
								ct_balls.finger.animation.Stop();
								ct_balls.finger.active = false;
							
								ct_balls.ct_ball.firstTimeFlag = false;
								if(!GameData.firstQteShow){
									gui_class.state = GUI_Controler.GUI_State.display;
								}
								gray.active = false;
							}
						}
						else if(ct_balls.firstType == 2){
							if(GestureChecker.gestureType == GestureType.left_curve){
								isFirstFlag = false;	
								/********************************************************
								 * 每轮第一球如果是直球或横直球，滑块右下曲线球 只有打者挥动手势即可
								 ********************************************************/
								hit();
								gc._isInputing = false;
								gc.setRightGes();
								gc.setBallState();
								ct_balls.sign.animation.wrapMode = WrapMode.Once;
								ct_balls.sign.animation.Play("signDisappear");
							
								ct_balls.ballTyeSign.animation.wrapMode = WrapMode.Once;							
								ct_balls.ballTyeSign.animation.Play("signDisappear1");
							
								ct_balls.finger.animation.Stop();
								ct_balls.finger.active = false;
							
								ct_balls.ct_ball.firstTimeFlag = false;
								if(!GameData.firstQteShow){
									gui_class.state = GUI_Controler.GUI_State.display;
								}
								gray.active = false;
							}
						}
						else if(ct_balls.firstType == 4){
							if(GestureChecker.gestureType == GestureType.reverse){
								isFirstFlag = false;	
								/********************************************************
								 * 每轮第一球如果是直球或横直球，滑块右下曲线球 只有打者挥动手势即可
								 ********************************************************/
								hit();
								gc._isInputing = false;
								gc.setRightGes();
								gc.setBallState();
								ct_balls.sign.animation.wrapMode = WrapMode.Once;
								ct_balls.sign.animation.Play("signDisappear");
							
								ct_balls.ballTyeSign.animation.wrapMode = WrapMode.Once;							
								ct_balls.ballTyeSign.animation.Play("signDisappear1");
							
								ct_balls.finger.animation.Stop();
								ct_balls.finger.active = false;
							
								ct_balls.ct_ball.firstTimeFlag = false;
								if(!GameData.firstQteShow){
									gui_class.state = GUI_Controler.GUI_State.display;
								}
								gray.active = false;
							}
						}
					}
					else{
						// After the first ball, any non-null gesture counts as a swing.
						hit();
						gc._isInputing = false;
						gc.setRightGes();
						gc.setBallState();					
					}
				
				}
				
				if(offenceIndex == GameData.CPU && ct_balls.ct_ball != null ){	//如果电脑攻击
					// CPU will miss: swings once the ball passes z -2, and hit() waits for z 10.
					if(!ct_random.catchFlag && !hitFlag){
						if(ct_balls.ct_ball.transform.position.z > -2f){
							ct_hitter.hit();
							hitFlag = true;
						}
					}
					if(ct_random.catchFlag){
						// Swings ahead of the contact point by 0.07 seconds of ball travel. For
						// example, with hitBallDis 0.5 and velocity.z 20, the swing starts once z
						// is greater than 0.5 - 1.4 = -0.9.
						if(ct_balls.ct_ball.transform.position.z > hitBallDis - ct_balls.ct_ball.rigidbody.velocity.z * 0.07f && ct_fielder.isCatchBall && !hitFlag){
							ct_hitter.hit();
							hitFlag = true;
						}
					}

					// hit() moves state to hitted or qte, so this fires only once per pitch.
					if(ct_balls.ct_ball.transform.position.z > hitBallDis && ct_fielder.isCatchBall){	//如果球过了打击区
						hit();										//电脑没挥棒
					}
				}
				
				break;//如果是球已经过来了
			case GameState.qte:								//Qte
				// ct_qte.over is reset below, so each finished QTE is handled once.
				if(ct_qte.over){
					if(offenceIndex == GameData.PLAYER){
						ct_balls.ct_ball.ballQte(ct_qte.result);
					
						if(ct_qte.result){
							ct_camera.hitBallQte2();
							hitBall();
						}
						else{
							ct_camera.spark.active = false;
							hitBall();
						}
						// Runs hitterHitForward on the sixth frame after the QTE ends.
						qteFps = 1;
					}
					else{
						if(ct_qte.result){
							// A successful player QTE while pitching forces a CPU miss, even if
							// catchFlag was true.
							hitBallDis = 10;
							ct_random.catchFlag = false;
							ct_camera.pitchBallQte2();
							Invoke("ballCreateDelay",0.215f);
						}
						else{
							ct_camera.pitchBallQte2();
							Invoke("ballCreateDelay",0.215f);
						}
						// While the CPU bats, ballCreateDelay is scheduled here after a QTE pitch,
						// not in pitch().
						ct_fielder.pitcherPitchQte2();		//投手投球
					}
					
					ct_qte.over = false;
				}
				break;
			case GameState.hitted:							//如果已经被击中（玩家，电脑）//球以后应该分开算
				break;
			case GameState.scoring:							//如果得分
				break;
			case GameState.resulting:						//如果界面交换
				break;
			case GameState.fingerPaused:
				if(Input.touchCount > 0){
					fingerResume();
				}
				break;
		}
		
		// Plays the change-player sound on the third frame, then schedules the next pitch 1.5
		// seconds later.
		if(changerPlayerFps >= 1){
			if(changerPlayerFps < 3){
				changerPlayerFps ++;
			}
			else{
				changerPlayerFps = 0;
				ct_audio.playSound(STATE_AUDIO_NAME.CHANGEPLAYER);
				base.Invoke("prepare",1.5f);
			}
		}
		
		if(hitVoiceFps >= 1){
			if(hitVoiceFps < 3){
				hitVoiceFps ++;
			}
			else{
				hitVoiceFps = 0;
				// Good and normal hits share the home-run sound, both foul types share the normal
				// sound, and any other value (strike) gets the strike sound.
				if(hitVoiceIndex == 1){
					ct_audio.playSound(STATE_AUDIO_NAME.HIT_BALL_HOMERUN);
				}
				else if(hitVoiceIndex == 2){
					ct_audio.playSound(STATE_AUDIO_NAME.HIT_BALL_HOMERUN);
				}
				else if(hitVoiceIndex == 3){
					ct_audio.playSound(STATE_AUDIO_NAME.HIT_BALL_NORMAL);
				}
				else if(hitVoiceIndex == 4){
					ct_audio.playSound(STATE_AUDIO_NAME.HIT_BALL_NORMAL);
				}
				else{
					ct_audio.playSound(STATE_AUDIO_NAME.HIT_BALL_STRIKE);	
				}
			}
		}
		
		// Runs hitterHitForward on the sixth frame after the QTE ends.
		if(qteFps >= 1){
			if(qteFps < 6){
				qteFps ++;
			}
			else{
				qteFps = 0;
				ct_player.hitterHitForward();
			}
		}
		
		// Calls ballDestribe six frames after a CPU-batting ball is created. When the player bats,
		// hitBall calls it directly.
		if(ballDesFps >= 1){
			if(ballDesFps < 6){
				ballDesFps ++;
			}
			else{
				ballDesFps = 0;
				ct_balls.ballDestribe();
			}
		}

	}
		
	
	/********************************************************************
	 * 准备
	 *********************************************************************/	
	public override void prepare(){
		// prepare is also called directly by the tap-skip, changePlayer and resultTrue, so it
		// closes the skip window first.
		exchangeJump = NOT_ALLOW_JUMP;
		preFPS_flag = true;
		preFPS = 1;
		prepareTrue();
	}
	
	/********************************************************************
	 * 准备正式开始
	 *********************************************************************/
	private void prepareTrue(){
		// First stage runs in the same frame as prepare. It resets the players, gesture input,
		// random data and the scoring guard.
		if(preFPS == 1){
			ct_hitter.hideRunners();
		
			hitter.SetActiveRecursively(true);							//打者出场
			if(defenceIndex == GameData.PLAYER){
				// The catcher is shown only when the player is fielding.
				catcher.SetActiveRecursively(true);						//接球手出场
			}
			else{
				catcher.SetActiveRecursively(false);
			}
			
			if(!clothChange){
				clothChange = true;
				ct_cloth.prepare(defenceIndex,offenceIndex);
			}
			gc.prepare(offenceIndex);										//手势组件用的准备
			gc.clear();
			ct_random.prepare();										//制造准备需要的随机数
			guaranteeOnce = false;										//保险声明只运行一次的变量设为false
			ct_fielder.prepare(offenceIndex);							//投手准备
			
			if(offenceIndex == 0){
				float timeCount = 0f;
				// With an extra-hit chance, its banner appears first and the pitch is delayed a
				// further 0.8 seconds, 1.8 seconds in all.
				if(GameData.hitExtra == 1){
					Invoke("extraHitChanceDisplay",0.1f);
					timeCount = 0.8f;
				}
				Invoke("pitch",1f + timeCount);										//进攻方如果是玩家，延长1秒投球
				// Input stays closed until ballCreateDelay opens it for the ball the player bats.
				gc._isInputing = false;
			}
			else{
				// Input is opened so the player can draw the pitch gesture that Update waits for
				// in the prepard state.
				gc._isInputing = true;										//防守方如果是玩家，那么一直接受输入
				ct_fielder.preparePitch();
				hitFlag = false;
			}				
			ct_player.hitterPrepare();
			hitterHitResult = HitResult.NOT_HIT;						//打者挥棒结果为没挥
			ct_camera.init(offenceIndex);								//镜头初始化
		}
		else if(preFPS == 3){
			ct_balls.ball.SetActiveRecursively(false);
			ct_balls.ball.transform.position = new Vector3(0f,10f,-10f);
			ct_balls.ballShadow.SetActiveRecursively(false);
			System.GC.Collect();
			state = GameState.prepard;											//设置状态为准备好
		}
	}
	private void extraHitChanceDisplay(){
		ct_score.extraHitChanceDisplay();
	}
	
	/********************************************************************
	 * 投球-子方法
	 *********************************************************************/
	public override void pitch(){
		// When the CPU bats, the pitch can become a QTE. In that case ballCreateDelay is scheduled
		// from the QTE branch of Update rather than here.
		if(offenceIndex == GameData.CPU){										//如果电脑攻击
			ct_random.makeQteFlag(offenceIndex);							//制造是否需要QTE的数
			if(ct_random.qteFlag){											//如果需要QTE
				state = GameState.qte;									//设置为QTE状态
				ct_fielder.pitcherPitchQte1();								//投手投球QTE用的延时
				ct_qte.makeQte(offenceIndex);								//做出QTE
				ct_camera.pitchBallQte1();
			}
			else {                                                         //不需要QTE
				ct_fielder.pitchBall(offenceIndex);
				// The delays (0.745 seconds here, 1.08 seconds for the player) hold back the ball
				// until the pitcher animation releases it.
				Invoke("ballCreateDelay",0.745f);                                 //延迟投球,开始投球
			}
		}
		else {															//如果玩家进攻	
			ct_fielder.pitchBall(offenceIndex);								//投手投球
			Invoke("ballCreateDelay",1.08f);                                 //延迟投球
		}
	}
	private void ballCreateDelay(){
		if(offenceIndex == GameData.PLAYER){
			ct_balls.pitch();												//生成球以及与球相关的物体
			// For the first ball, input is not opened here; isFirstFlag makes Update demand the
			// matching gesture instead.
			if(!ct_balls.firstTime){										//如果不是第一球
				gc._isInputing = true;
			}
			else{
				isFirstFlag = true;
			}
		}
		
		if(offenceIndex == GameData.CPU){
			ct_camera.init(offenceIndex);
			// ballStr is the ball name set in Update from the player's pitch gesture.
			ct_balls.pitch(ballStr,1);										//生成球以及与球相关的物体
			ct_fielder.catcher_Ball(ct_balls.ct_ball);						//捕手得到球的参数
			ct_fielder.setDeltaCoordinateIndex(ct_balls.index);
			ct_fielder.catcherPlay(ct_balls.index);							//捕手接球
			ct_audio.playSound(STATE_AUDIO_NAME.BALL_FLY);
			ballDesFps = 1;
		}
		state = GameState.pitched;												//设置状态为被投出球									

	}
	
	/********************************************************************
	 * 挥击球
	 *********************************************************************/		
	public override void hit(){
		// The player's result comes from hit1 and may be a QTE, which pauses the ball and returns.
		// The CPU's result comes from hit2 with the player's pitch code. Both end in hitBall.
		ct_camera.curBall = ct_balls.ball.transform;
		if(offenceIndex == GameData.PLAYER){
			/********************************************************************
			 * 玩家进攻																
			 *********************************************************************/
			hitterHitResult = ct_balls.hit1();									//挥棒
			if(hitterHitResult == HitResult.qte){								//如果QTE
				ct_player.hitterHitMiddleQte();									//制造QTE
				state = GameState.qte;
				ct_qte.makeQte(offenceIndex);
				ct_balls.ct_ball.pauseBall();
				ct_camera.hitBallQte1();
				return;
			}
		}
		else{
			hitterHitResult = ct_balls.hit2(tmpBallType);						//如果电脑进攻
		}
		hitBall();
	}
	
	/// <summary>
	/// Settles a swing result: strike, foul or fair ball. It then arms the hit sound for the third
	/// frame after, and hitVoiceIndex is set from the ball's hitType.
	/// </summary>
	private void hitBall(){
		state = GameState.hitted;												//设置状态为被打击
		if(offenceIndex == GameData.PLAYER){
			ct_balls.ballDestribe();
		}

		if(hitterHitResult == HitResult.strike){								//如果扣打结果为了挥棒
			// The ball result is forced to strike. The swing animation plays here only for the
			// player, because the CPU already swung in Update.
			if(ct_balls.ballHitResult != BallHitResult.strike){					//如果击球无效
				if(offenceIndex == GameData.PLAYER){
					ct_hitter.hit();											//打击动画3帧时间
				}
				
				ct_balls.ballHitResult = BallHitResult.strike;	
			}
		}
		else{																	//如果扣打结果为击中
			if(offenceIndex == GameData.CPU){
				ct_fielder.catcherStand();										//电脑的话接球者动画
			}
			if(hitterHitResult == HitResult.foul){								//如果是打界外
				ct_balls.ballHitResult = BallHitResult.foul;
				// The foul is scored one second later through score(-1).
				Invoke("foulScore",1f);											//其实不用延迟1秒加分，可以直接加分，不过为了方便所以用了延迟
			} 
			else {																//如果是打进内野
				ct_time.start();												//计时器开始
				ct_balls.ct_ball.hitBall();										//被击中后的球方法
				ct_fielder.pickBall(ct_balls.ct_ball,offenceIndex);				//接手，跑垒者开始接捡球				
			}
			if(offenceIndex == GameData.PLAYER){
				
				ct_camera.setState(CT_Camera.CameraState.lookAtBall);					//摄像机看球的动作
				
			}
			else{
				
				// The camera follows the ball 0.3 seconds later when the CPU bats.
				Invoke("lookAtBall",0.3f);										//摄像机看球的动作
				
			}
		}
		hitVoiceFps = 1;
		switch(ct_balls.ct_ball.hitType){
		case Ball.HitType.good:
			hitVoiceIndex = 1;
			break;
		case Ball.HitType.normal:
			hitVoiceIndex = 2;
			break;
		case Ball.HitType.good_foul:
			hitVoiceIndex = 3;
			break;
		case Ball.HitType.normal_foul:
			hitVoiceIndex = 4;
			break;
		case Ball.HitType.strike:
			hitVoiceIndex = 5;
			break;	
		}
	}
	
	private void lookAtBall(){
		ct_camera.setState(CT_Camera.CameraState.lookAtBall);						//摄像机看球的动作
	}
	
	/********************************************************************
	 * 得分
	 *********************************************************************/
	//挥棒落空
	private void strikeScore(){
		score(-2);
	}
	//界外球
	private void foulScore(){
		score(-1);
	}
	
	
	/// <summary>
	/// flag values: -1 foul, -2 strike, 0 and 4 fixed results. Any other value uses the base count
	/// returned by ct_time.end. For example, score(2) stores the timer's count, not 2.
	/// </summary>
	public override void score(int flag){
		if(guaranteeOnce){													//为了保险，若已经运行一次此方法，之后的运行无效
			return;	
		}
		
		guaranteeOnce = true;
		
		state = GameState.scoring;											//设置状态为计分中
		// The timer is stopped on every path, even when its count is not used.
		int n =ct_time.end(offenceIndex);									//得到跑垒数，停计时器
		
		if(flag == -1){														//结果为 界外球
			baseCount = -1;													
		}
		else if(flag == -2){												//结果为 挥棒落空
			baseCount = -2;
		}
		else if(flag == 0){													//结果为 一垒打 得分
			baseCount = 0;													//不用跑，只要加分即可
		}
		else if(flag == 4){													//结果为 全垒打 得分
			baseCount = 4;													//不用跑，只要加分即可
		}
		else {																//结果为 具体得分
			baseCount = n;													//使用跑垒数
		}
		ct_score.scoreSound(ct_balls.ballHitResult);							//播放各种得分的声音
		Invoke("runBaseStart",0.4f);										//延迟开始跑
	}
	private void runBaseStart(){
		// For any positive count (4 included), the ball and catcher are hidden and the camera
		// follows the runners. Zero and negative results skip this step.
		if(baseCount > 0){													//如果是全垒打以外的跑垒结果
			ct_balls.ct_ball.gameObject.SetActiveRecursively(false);
			ct_camera.Runner();												//摄像机设置成跑垒状态
			ct_fielder.runBase();	
			catcher.SetActiveRecursively(false);
		}
		ct_balls.ct_ball.ballShadow.SetActiveRecursively(false);
		ct_hitter.run(baseCount,offenceIndex);								//打者与跑垒者的跑垒动画
	}
	
	/// <summary>
	/// Scores the baseCount stored by score(int), so score(int) must have run first for the current
	/// pitch.
	/// </summary>
	private void score(){
		ct_score.Score(baseCount,offenceIndex);
	}
	
	/********************************************************************
	 * 换打者
	 *********************************************************************/
	public override void changePlayer(){
		// Arms the sound counter, which then schedules prepare for the next batter.
		changerPlayerFps = 1;
		hitterPrepare();
		if(offenceIndex == GameData.CPU){
			ct_random.resetData();											//电脑攻击才会重置产生随机数的参数
		}
		ct_balls.ball.SetActiveRecursively(false);
		catcher.SetActiveRecursively(false);
		hitter.SetActiveRecursively(true);
		ct_camera.changePlayer();
		gui_score.changePlayer();
	}
	
	private void hitterPrepare(){
		ct_player.hitterPrepare();
	}

	/********************************************************************
	 * 界面交换前后准备
	 *********************************************************************/
	public override void result(){
		// Ends a half-inning: the sides swap after 1 second, and the next half starts at 4.5
		// seconds unless a tap skips ahead.
		state = GameState.resulting;											//设置状态为计分中
		Invoke("showChange",1f);
		Invoke("resultTrue",4.5f);
	}
	public void showChange(){
		
		// Offence and defence are swapped before the uniforms and camera are changed, so
		// fielderExchange dresses the new sides.
		int i = defenceIndex;
		defenceIndex = offenceIndex;
		offenceIndex = i;
		gui_score.showChange();
		
		Invoke("ballDisapper",0.5f);
		Invoke("fielderExchange",0.5f);
		
	}
	public void ballDisapper(){
		ct_balls.ct_ball.gameObject.active = false;
	}
	public void fielderExchange(){
		ct_audio.playSound(STATE_AUDIO_NAME.EXCHANGE);
		
		// Opens the tap-skip window; a tap now runs resultTrue at once.
		exchangeJump = MIDDLE;
		
		ct_fielder.shadow.active = false;
		
		hitter.SetActiveRecursively(false);
		catcher.SetActiveRecursively(false);
		
		ct_cloth.prepare(defenceIndex,offenceIndex);
		
		ct_camera.exchange();
		ct_fielder.exchange();
	}
	public void resultTrue(){
		ct_camera.init(offenceIndex);											//切换到投球区的投手镜头
		ct_hitter.changeSides();												//放在本垒板位置的两个白球左右互换。
		// Lets prepareTrue dress the players again for the new sides.
		clothChange = false;
		prepare();
	}
	
	//暂停
	public override void pause(){
		base.pause();
	}
	//开始继续
	public override void resume(){
		base.resume();
	}
	//如果球过来的时候暂定，
	public override void fingerPause(){
		base.fingerPause();
	}
	public override void fingerResume(){
		base.fingerResume();
	}
	
	public void setInnerCount(int innerCount){
		this.innerCount = innerCount;
	}
	
	
	
    /// <summary>
    /// Compares the touch with the button's GUITexture screen rectangle using strict bounds, so a
    /// touch exactly on an edge counts as outside.
    /// </summary>
    protected bool inArea(Touch touch,GameObject mArea){
        return touch.position.x > mArea.guiTexture.GetScreenRect().xMin && 
               touch.position.x < mArea.guiTexture.GetScreenRect().xMax &&
               touch.position.y > mArea.guiTexture.GetScreenRect().yMin && 
               touch.position.y < mArea.guiTexture.GetScreenRect().yMax;
    }
}
