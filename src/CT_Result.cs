/*
 * Base for the result step, holding audio, score and ball references.
 */
using UnityEngine;

public abstract class CT_Result : MonoBehaviour {
	public CT_Audio ct_audio;
	public CT_Score ct_score;
	public CT_Balls_Classical ct_balls;
	public abstract void init();
	public abstract void result();
}
