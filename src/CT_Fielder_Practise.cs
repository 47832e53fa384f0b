/*
 * Turns the fielders to FielderInfo.throwRotation and clears ballHitGroundFlag for each pitch,
 * then plays the homePitchBall clip once.
 */
using UnityEngine;

public class CT_Fielder_Practise : MonoBehaviour
{
    public GameObject fielders;
	public bool ballHitGroundFlag;

    public void prepare(int index)
    {
		fielders.transform.rotation = Quaternion.Euler(FielderInfo.throwRotation);
		ballHitGroundFlag=false;
    }

    public void pitchBall(int index)
	{
        fielders.animation.Stop();
        fielders.animation.Play("homePitchBall");
        fielders.animation.wrapMode=WrapMode.Clamp;
	}
}
