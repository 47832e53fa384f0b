/*
 * Practice-mode score handler that keeps no score. init, Score and extraHitChanceDisplay do
 * nothing, and isChangePlayer always returns false, so the player is never switched. Its one
 * behaviour is choosing a crowd sound for each hit result.
 */
using UnityEngine;

public class CT_Score_Practise : CT_Score 
{
    public CT_Game ct_game;
    public GUI_Score_Practise gui_score;
    public int[] homeScore;
    public int[] awayScore;
    private const int SCORE_FOUL = -1;
    private const int SCORE_STRIKE = -2;
    private const int SCORE_KILL = 0;

    public override void init(int innerCount){
    }

    public override bool isChangePlayer(){
        return false;
    }

    public override void extraHitChanceDisplay(){
    }

    public override void Score (int baseCount, int flag)
    {

    }
		
	/// <summary>
	/// Maps each result to a cheer through ct_audio from the base class; any result not listed
	/// plays nothing.
	/// </summary>
	override public void scoreSound(BallHitResult result){
		switch(result){
		case BallHitResult.HR:
			ct_audio.playSound(STATE_AUDIO_NAME.CHEERS_HOMERUN);
			break;
		case BallHitResult.hit:
			ct_audio.playSound(STATE_AUDIO_NAME.CHEERS_HIT);
			break;
		case BallHitResult.foul:
			ct_audio.playSound(STATE_AUDIO_NAME.CHEERS_OUT);
			break;
		case BallHitResult.strike:
			ct_audio.playSound(STATE_AUDIO_NAME.CHEERS_FAIL);
			break;
		case BallHitResult.crash:
			ct_audio.playSound(STATE_AUDIO_NAME.CHEERS_CRASH);
			break;
		}
	}
}
