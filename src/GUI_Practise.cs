/*
 * Practice GUI whose init shows the whole GUI and then opens the pause menu through clickPause, so
 * the game is paused as soon as init runs. The progress and ball-count hooks do nothing.
 */
using UnityEngine;

public class GUI_Practise : GUI_Controler 
{
	
	public override void init ()
	{
		gameObject.SetActiveRecursively(true);
		blackBackground.animation.Play("black_background_move_out");
		
		hidePause();
		clickPause();
	}

    public void incressProgress(int incressPregress)
    {
    }

    public void loseLeftBall(){
    }
    
    public void setLeftBall(int newBall)
    {
    }
}
