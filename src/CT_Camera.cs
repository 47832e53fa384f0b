using UnityEngine;

public abstract class CT_Camera : MonoBehaviour {
	/// <summary>
	/// Home sides use even numbers, away sides odd.
	/// </summary>
	public const int HOME = 0;		//一级打击场，主队
	public const int AWAY = 1;		//二级打击场，客队
									//其他2、3、4、5级打击场，顺序相同主队一定是偶数对应拉环朝右（一筒对），客队一定是奇数，兼对应拉环朝左（一条对）
	public GameObject mCamera;
	public Transform orgTransform;	//保存最初始的transform信息
	
	public Transform curBall;		//当前球的transform
	public Transform OffenseTransform;
	public Transform RunnerTransform;
	public Transform ChangePlayerTransform;
	
	public GameObject hitter;		//球棒
	public enum CameraState{
		wait = 0,					//设置为初始状态
		lookAtBall = 1,				//最初的相机指向球
		lookAtRunner = 2,			//相机指向跑者
		changePlayer = 3,			//相机切换进攻方屏幕
		pickupBall = 4,				//相机拉近一次性球
		catchBallCam = 5,			//相机拉近的两种情况 捕手接住球
		saveBallCam = 6,			//相机拉近的两种情况 击球到安全区
		ballRoll = 7,				//相机拉近和锁定球区域 滚动的球
		hitterqte1 = 8,				//拉近和锁定击球方向、准度
		hitterqte2 = 9,				//拉近和锁定击球距离
		pitchqte1 = 10,				//拉近和锁定发球方向
		pitchqte2 = 11,				//拉近和锁定发力
		result = 12,				//拉近和锁定半局结果
		everyInner = 13,			//每局的开始
		exchanage = 14,				//攻守位置交换
	}
	public CameraState oldState;	//上次的状态
	public Transform resultTransform;	//摄相机到达半局结果的终点transform
	public Transform qteTransform1;		//当显示击球方向qte时，摄像机移动到的点
	public Transform qteTransform2;		//当显示击球距离qte时，摄像机移动到的点
	public Transform qteTransform3;		//当显示发球准度时，摄像机移动到的点
	public GameObject spark;			//吃到道具加血时的动画效果：光点
	public CameraState state;			//当前状态
	
	//用于初始化
	public abstract void init(int i);
	public enum StateChangeResult {
		correct = 0, 
		cur_ball_null = 1, 
	}
	/// <summary>
	/// Returns cur_ball_null when a ball-following state is asked for with no current ball.
	/// </summary>
	public abstract StateChangeResult setState(CameraState state);
	
	//相机设置为观察到球的状态，设置相机朝向，父子节点关系
	public abstract void moveCamera();
	public abstract void Runner();
	public abstract void changePlayer();
	public abstract void pickupBall(GameObject t);
	public abstract void hideCamera();		//被 CT_Balls 中的　clearBall(); 调用
	public abstract void resumeCamera();	//被 CT_Balls 中的　ballDestribe();  pitch();中调用
	public abstract void result();
	public abstract void catchBallCam(GameObject hitter);
	public abstract void saveBallCam(GameObject hitter);
	public abstract void ballRoll(GameObject ball);
	public abstract void hitBallQte1();
	public abstract void hitBallQte2();
	public abstract void pitchBallQte1();
	public abstract void pitchBallQte2();
	public abstract void exchange();
	public abstract void innerInterval();
}
