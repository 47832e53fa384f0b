/*
 * Sets up the classical-mode screen: init reactivates the whole object tree, plays the black
 * background's move-out animation, then runs hidePause and clickPause in that order.
 */
using UnityEngine;

public class GUI_Classical : GUI_Controler
{

    // Use this for initialization
    public override void init()
    {
        this.gameObject.SetActiveRecursively(true);
        blackBackground.animation.Play("black_background_move_out");
        hidePause();
        clickPause();
    }

    public void incressProgress(int incressPregress)
    {
    }//end function

    public void loseLeftBall()
    {
    }

    public void setLeftBall(int newBall)
    {

    }
}
