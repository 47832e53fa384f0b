/*
 * Base for scoring: setup from innerCount, scoring by baseCount and flag, a sound per
 * BallHitResult, and a player-change check.
 */
using UnityEngine;

public abstract class CT_Score : MonoBehaviour {
	public CT_Audio ct_audio;
	public CT_Result ct_result;
	public abstract void init(int innerCount);
	public abstract void Score(int baseCount, int flag);
	public abstract void scoreSound(BallHitResult result);
	public abstract void extraHitChanceDisplay();
	public abstract bool isChangePlayer();
}
