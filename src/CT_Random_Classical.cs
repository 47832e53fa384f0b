/*
 * Rolls the random outcomes of a play: whether a quick-time event occurs for a hit or a pitch, and
 * whether a pitched ball is caught. The catch chance grows per ball type with each makeCatchFlag
 * call through per-person and per-team rates. Difficulty, fan rank and the running score from
 * gui_score then shift it. resetData clears only the per-person rates and flags, so team rates
 * carry over.
 */
using UnityEngine;

public class CT_Random_Classical : MonoBehaviour {
    const int BALL_COUNT = 5;
    public bool catchFlag;
    public bool qteFlag;
    public int array;
    int count = 0;
    public int sum;
    public float[] ballsRate = new float[BALL_COUNT];
    /// <summary>
    /// Team rate per ball type; it grows by 0.01 per call up to 0.1, and resetData does not clear
    /// it.
    /// </summary>
    public float[] balls_Team_Rate = new float[BALL_COUNT];
    public float[] balls_Person_Rate = new float[BALL_COUNT];
    public bool[] isCreateTeam = new bool[BALL_COUNT];
    public bool[] isCreatePerson = new bool[BALL_COUNT];
    int oldBallType = 0;
    public GUI_Score_Classical gui_score;
    /// <summary>
    /// Person-rate step per call for DIFF 0; the Easy-named values are used for any other DIFF.
    /// </summary>
    private float addPersonRateBaseNormal = 0.09f; 
	private float addPersonRateBaseEasy = 0.04f; 
    private float addPersonRateScopeEasy = 0.1f; 
    private float addPersonRateScopeNormal = 0.1f; 
    private float addTeamRate = 0.01f;
    // Use this for initialization 
    void Start () {
        resetData();
        ballsRate[0] =  ballsRate[1] = ballsRate[2] = ballsRate[3] = ballsRate[4] = 0.15f;
        balls_Team_Rate[0] =  balls_Team_Rate[1] = balls_Team_Rate[2] = balls_Team_Rate[3] = balls_Team_Rate[4] = 
        balls_Person_Rate[0] =  balls_Person_Rate[1] = balls_Person_Rate[2] = balls_Person_Rate[3] = balls_Person_Rate[4] = 0.0f;
        isCreateTeam[0] = isCreateTeam[1] = isCreateTeam[2] = isCreateTeam[3] = isCreateTeam[4] =
        isCreatePerson[0] = isCreatePerson[1] = isCreatePerson[2] = isCreatePerson[3] = isCreatePerson[4] = false;
    }
    public void prepare()
    {
        catchFlag = false;
        qteFlag=false;
    }
    /// <summary>
    /// index 1 rolls a hit event and any other index a pitch event; each roll is a percentage
    /// compared with a threshold.
    /// </summary>
    public void makeQteFlag(int index)
    {
        if (index == 1)
        {
            float random = Random.Range(0.0f, 100.0f);
            qteFlag = false;
            float decreaseNum = 0;
            // Example for the hit roll on DIFF 0: extraQte 0 and fan rank 5 give decreaseNum 0.02,
            // so the chance is 100 * (0.05 - 0.02) = 3 percent. The reduction is capped at 0.04.
            if (GameData.DIFF == 0)
            {
                decreaseNum = GameData.nowFansRank * 0.004f;
            }
            if (decreaseNum > 0.04f) decreaseNum = 0.04f;
            if (random < 100 * (0.05f+GameData.extraQte*0.03f-decreaseNum))
            {
                qteFlag = true;//hit

            }

        }
        else
        {
            float random = Random.Range(0.0f, 100.0f);
            qteFlag = false;
            float decreaseNum = 0;
            if (GameData.DIFF == 0)
            {
                // Pitch reduction by fan rank on DIFF 0: ranks 1 to 4 give 0.01 per rank, 5 to 8
                // give 0.05 up to 0.2, 9 and 10 give 0.21 and 0.22, and higher ranks give 0.22.
                if (GameData.nowFansRank == 0)
                    decreaseNum = 0.0f;
                else if (GameData.nowFansRank == 1 || GameData.nowFansRank == 2 || GameData.nowFansRank == 3 || GameData.nowFansRank == 4)
                    decreaseNum = 0.01f * GameData.nowFansRank;
                else if (GameData.nowFansRank == 5 || GameData.nowFansRank == 6 || GameData.nowFansRank == 7 || GameData.nowFansRank == 8)
                    decreaseNum = 0.05f * (GameData.nowFansRank - 4);
                else if (GameData.nowFansRank == 9 || GameData.nowFansRank == 10)
                    decreaseNum = 0.2f + 0.01f * (GameData.nowFansRank - 8);
                else
                    decreaseNum = 0.22f;
            }

            if (decreaseNum > 0.22f) decreaseNum = 0.22f;

            // showFinger raises the chance once by making the reduction negative, then clears
            // itself.
            if (GameData.showFinger)
            {
                decreaseNum = -0.3f;
                GameData.showFinger = false;
            }
            // Example: extraQte 0, contact 5 and fan rank 6 (reduction 0.1) give 100 * (0.3 - 0.05
            // - 0.1) = 15 percent.
            if (random < 100 * (0.3f+GameData.extraQte*0.15f-GameData.getContact()*0.01f-decreaseNum))
            {
                qteFlag = true;//pitch

            }

        }
    }

    //methods of making catch flag
    public void makeCatchFlag(int BallType)
    {
        // Clamps the gesture time into a per-type range, writing the clamped value back to
        // GestureChecker.duringTime, and turns it into a factor from 0 at the range's low end to 1
        // at its high end. Example for Fastline: 0.045 s gives temp 0.035 and factor 1 - 0.035 /
        // 0.07 = 0.5.
        float temp_gesture_duringtime = 0.0f;
        float temp_gesture_duringtime_range = 0.0f;
        if (GestureChecker.gestureType == GestureType.Fastline)
        {
            if (GestureChecker.duringTime < 0.01f)
                GestureChecker.duringTime = 0.01f;
            if (GestureChecker.duringTime > 0.08f)
                GestureChecker.duringTime = 0.08f;
            temp_gesture_duringtime = 0.08f - GestureChecker.duringTime;
            temp_gesture_duringtime_range = 0.07f;
        }
        else
        {

            if (GestureChecker.gestureType == GestureType.SlowLine)
            {
                // SlowLine ignores the gesture time and always gives factor 0.5.
                temp_gesture_duringtime = 0.5f;
                temp_gesture_duringtime_range = 1.0f;
            }
            else
            {
                if (GestureChecker.gestureType == GestureType.right_curve || GestureChecker.gestureType == GestureType.left_curve)
                {
                    if (GestureChecker.duringTime < 0.06f)
                        GestureChecker.duringTime = 0.06f;
                    if (GestureChecker.duringTime > 0.18f)
                        GestureChecker.duringTime = 0.18f;
                    temp_gesture_duringtime = 0.18f - GestureChecker.duringTime;
                    temp_gesture_duringtime_range = 0.12f;
                }
                else
                {
                    if (GestureChecker.duringTime < 0.08f)
                        GestureChecker.duringTime = 0.08f;
                    if (GestureChecker.duringTime > 0.2f)
                        GestureChecker.duringTime = 0.2f;
                    temp_gesture_duringtime = 0.2f - GestureChecker.duringTime;
                    temp_gesture_duringtime_range = 0.12f;
                }
            }
        }
        float bonus;
        if (GameData.DIFF == 0)
        {
            // The first call for a ball type only marks it; later calls add the base step plus up
            // to 0.1 of bonus.
            bonus = (1.0f - temp_gesture_duringtime / temp_gesture_duringtime_range) * addPersonRateScopeNormal;
            if (isCreatePerson[BallType])
            {
                //logoc to modify person_rate 
                {
                    balls_Person_Rate[BallType] += addPersonRateBaseNormal;
                    balls_Person_Rate[BallType] += bonus;
                }
            }
            else
                isCreatePerson[BallType] = true;
        }
        else
        {
            bonus = (1.0f - temp_gesture_duringtime / temp_gesture_duringtime_range) * addPersonRateScopeEasy;
            if (isCreatePerson[BallType])
            {
                //logoc to modify person_rate 
                {
                    balls_Person_Rate[BallType] += addPersonRateBaseEasy;
                    balls_Person_Rate[BallType] += bonus;
                }
            }
            else
                isCreatePerson[BallType] = true;
        }
        // The team rate rises 0.01 per call until it reaches 0.1; after that the 0.01 goes to the
        // person rate.
        if (isCreateTeam[BallType])
        {
            //logoc to modify team_rate 
            if (balls_Team_Rate[BallType] < 0.1f)
                balls_Team_Rate[BallType] += addTeamRate;
            else
                balls_Person_Rate[BallType] += addTeamRate;
        }
        else
            isCreateTeam[BallType] = true;
        float ratio = Random.Range(0.0f, 1.0f);
        float comparePitch = 0.5f;
        // Base catch chance: DIFF 1 starts at 0.15. Other values start at 0.3 plus a fan-rank term
        // reaching 0.026 at rank 10, 0.065 at 20 and 0.117 from rank 30 on.
        if (GameData.DIFF == 1)
            comparePitch = 0.15f + balls_Person_Rate[BallType] + balls_Team_Rate[BallType];
        else
        {
            float decreasenum = 0;
            if (GameData.nowFansRank == 0)
            {
                decreasenum = 0.0f;
            }
            else if(GameData.nowFansRank >= 1 && GameData.nowFansRank <= 10)
                decreasenum = 0.0013f*GameData.nowFansRank*2.0f;
            
            else if(GameData.nowFansRank >= 11 && GameData.nowFansRank <= 20)
                decreasenum = 0.026f+0.0013f*(GameData.nowFansRank-10)*3.0f;
       
            else if(GameData.nowFansRank >= 21 && GameData.nowFansRank <= 30)
                decreasenum = 0.065f+0.0013f*(GameData.nowFansRank-20)*4.0f;

            else
                decreasenum = 0.117f;

            comparePitch = 0.3f + balls_Person_Rate[BallType] + balls_Team_Rate[BallType] + decreasenum;
        }

        // DIFF 0 adjusts for the score. A home lead with the away side under 3 runs adds 0.01 per
        // run, up to 0.1. The lead condition with outCount and unValidCount adds 0.5, and an away
        // lead above 2 subtracts 0.3.
        if (GameData.DIFF == 0)
        {
            float middle = gui_score.homeSumScore - gui_score.awaySumScore;
            float middle1 = 0.0f;
            if (middle > 0 && gui_score.awaySumScore < 3)
            {
                middle1 = middle * 0.01f;
                if (middle1 > 0.1f) middle1 = 0.1f;
            }
            comparePitch = comparePitch + middle1;


            if (gui_score.homeSumScore > gui_score.awaySumScore && gui_score.awaySumScore < 2 && gui_score.ct_score.outCount > 0 && gui_score.ct_score.unValidCount > 1 && GameData.DIFF == 0)
                comparePitch = comparePitch + 0.5f;


            //for safe zone

            if (gui_score.awaySumScore - gui_score.homeSumScore > 2)
                comparePitch = comparePitch - 0.3f;


        }

        // Cap at 0.9; then an away lead above 6 forces 0.1 on any difficulty. Example: DIFF 0,
        // rank 0, first ball of a type, home leading 3 to 1 gives 0.3 + 0.02 = 0.32, a 32 percent
        // catch chance.
        if (comparePitch > 0.9f) comparePitch = 0.9f;
        if (gui_score.awaySumScore - gui_score.homeSumScore > 6)
            comparePitch = 0.1f;
        if (ratio < comparePitch)
        {
            catchFlag = true;
        }
        else
        {
            catchFlag = false;
        }
    }


    /// <summary>
    /// Clears the per-person flags and rates; team rates and ballsRate are left as they are.
    /// </summary>
    public void resetData()
    {
        isCreatePerson[0] = isCreatePerson[1] = isCreatePerson[2] = isCreatePerson[3] = isCreatePerson[4] = false;
        balls_Person_Rate[0] = balls_Person_Rate[1] = balls_Person_Rate[2] = balls_Person_Rate[3] = balls_Person_Rate[4] = 0;
    }
}
