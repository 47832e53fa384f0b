/*
 * Game-over step for this mode: stops all sound, plays the game-over sound, hides the ball and
 * shows the result screen.
 */
using UnityEngine;

public class CT_Result_Classical : CT_Result{
	public GUI_Result_Classical gui_result;
	
	public override void init()
	{
	    gui_result.init();
	}
	
	public override void result()
	{
		ct_audio.stopSound(STATE_AUDIO_NAME.ALL_SOUND);
		ct_audio.playSound(STATE_AUDIO_NAME.GAMEOVER);
		ct_balls.ct_ball.gameObject.SetActiveRecursively(false);
		gui_result.result();
	}
}
