using UnityEngine;

public abstract class CT_Game : MonoBehaviour {
	public int exchangeJump = 4;
	public CT_Audio ct_audio;
	public CT_Balls ct_balls;
	public CT_Player ct_player;
	public CT_Camera ct_camera;
	public CT_Cloth ct_cloth;
	public CT_Score ct_score;
	public CT_Result ct_result;
	public HitResult hitterHitResult;	//用于最后结果平均值的记录
	
	public int START = 1;
	public int MIDDLE = 2;
	public int CHANGEPLAYER = 3;
	public int NOT_ALLOW_JUMP = 4;

	public enum GameState {
		wait, 					//等待期
		prepard, 				//准备期
		pitched, 				//投球期
		qte, 					//击球QTE期
		hitted,					//击中球期
		scoring, 				//得分期
		resulting, 				//结果期
		paused,					//暂停
		fingerPaused,			//手指引导的暂停
	}
	
	public static float time_scale = 1f;
	/// <summary>
	/// A tiny nonzero scale is used instead of zero to freeze play.
	/// </summary>
	public const float PAUSE_TIME_SCALE_VALUE = 0.000001f;
	public const float NORMAL_TIME_SCALE_VALUE = 1f;
	
	
	
	public GameState state;
	public GameState resumeState;
	/// <summary>
	/// A second pause is ignored so resumeState keeps the state from before the first pause; a
	/// pause over a finger pause keeps the state from before the finger pause.
	/// </summary>
	public virtual void pause() {
		if(state ==GameState.paused) {
			return;
		}
		// The static time_scale mirrors Time.timeScale for other scripts.
		Time.timeScale = time_scale = PAUSE_TIME_SCALE_VALUE; 
		if(state != GameState.fingerPaused) {
			resumeState = state;
		}
		state = GameState.paused;
	}
	/// <summary>
	/// Only undoes a normal pause; a finger pause is left for fingerResume.
	/// </summary>
	public virtual void resume() {
		if(state == GameState.paused) {
			Time.timeScale = time_scale = NORMAL_TIME_SCALE_VALUE;
			state = resumeState;
		}
	}
	/// <summary>
	/// No guard: calling it twice stores fingerPaused as resumeState.
	/// </summary>
	public virtual void fingerPause() {
		Time.timeScale = time_scale = PAUSE_TIME_SCALE_VALUE; 
		resumeState = state;
		state = GameState.fingerPaused;
	}
	public virtual void fingerResume() {
		Time.timeScale = time_scale = NORMAL_TIME_SCALE_VALUE;
		state = resumeState;	
	}
	public abstract void init();
	public abstract void prepare();
	public abstract void pitch();
	public abstract void hit();
	public abstract void score(int flag);
	public abstract void result();
	public abstract void changePlayer();
}
