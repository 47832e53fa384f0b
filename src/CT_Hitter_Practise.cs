/*
 * Plays the batter's hit_middle swing once and holds its last pose with ClampForever.
 */
using UnityEngine;

public class CT_Hitter_Practise : MonoBehaviour
{
    public GameObject obj_hitter;
	
    public void hit()
    {
        obj_hitter.animation.Stop();
        obj_hitter.animation.wrapMode=WrapMode.ClampForever;
        obj_hitter.animation.Play("hit_middle");
    }
}
