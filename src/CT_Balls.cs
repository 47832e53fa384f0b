/*
 * Base for the pitch controllers. It holds scene references, the ball state and the hit result,
 * and declares the pitch, hit and cleanup steps that subclasses implement. createBall asks
 * ct_ballType for a type index and maps it to one of eight ball names. Index 0 and any index
 * outside 0–7 both give Ball_Fast.
 */
using UnityEngine;

public abstract class CT_Balls : MonoBehaviour {
	public CT_Random_Classical ct_random;
	public CT_BallTypeCreate_Classical ct_ballType;
	public CT_Game ct_game;
	public GameObject ball;				//当前球的名字
	public Ball ct_ball;						//用于捡到用于加血时的判定
	
	public bool firstTime = false;		//第一次发球设为true
	public int firstType = 0;			//第一次发球类型
										//0 = 直球
	
	public Transform[] endPosition = new Transform[4];//外圈，左内，右内,投手
	public GameObject finger = null;			//手指
	public GameObject sign = null;				//球投出后会经过的十字架
	public GameObject ballTyeSign = null;		//投球坐标
	public Transform startPosition;				//出球坐标
	public Transform middlePosition;			//当球接近本垒时，会经过此处（找一个手可以点击的哪怕已经飞出了画面）目前未使用
	public Transform ballQteTransform;			//其一为选择球：左中右三球的出球坐标
	public int index = 0;						//接球点编号：从0开始计数
	public GameObject orgBall;					//源球
	public GameObject orgBallShadow;					//源球的影子
	public GameObject ballShadow;						//当前球的阴影
	
	/// <summary>
	/// Starts at NO_HIT; the property reads and writes it with no checks.
	/// </summary>
	protected BallHitResult _ballHitResult = BallHitResult.NO_HIT;
	public BallHitResult ballHitResult{
		get{return _ballHitResult;}
		set{_ballHitResult = value;}
	}
	
	public BallState state;						//球的状态 从未投出 和 已经投出
	/// <summary>
	/// Values 1 and 4 both mean the ball is in flight, split by which side pitched it.
	/// </summary>
	public enum BallState{
		wait = 0,								//未投出
		offencedPitched = 1,					//已经投出， 投球方是 进攻方
		hitted = 2,								//球打出去 了
		scored = 3,								//球不应该存在了						
		defencedPitched = 4,					//已经投出， 投球方是 防守方
	}
	public abstract void init();
	public abstract void pitch();
	public abstract void pitch(string tmpStr,int index);
	public abstract HitResult hit1();
	public abstract HitResult hit2(int i);
	public abstract void ballDestribe();
	private int randomType(){
		return ct_ballType.createBallType();
	}
	public virtual string createBall() {
		int typeIndex = randomType();
		switch(typeIndex){
			case 0: return "Ball_Fast";
			case 1: return "Ball_Curve";
			case 2: return "Ball_Screw";
			case 3: return "Ball_Knucle";
			case 4: return "Ball_ChangeUp";
			case 5: return "Ball_Sinker";
			case 6: return "Ball_Slider";
			case 7: return "Ball_Hard";
			default: return "Ball_Fast";
		}
	}
	
	/// <summary>
	/// Both this and checkFirstAppear return true for every ball.
	/// </summary>
	public bool isFirstAppear(){
		return true;
	}
	
	public bool checkFirstAppear(){
		return true;
	}
}
