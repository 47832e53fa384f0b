/*
 * Animates base running after a hit and reports the finished play to the scoring code. run moves
 * the counts in hitScore forward by the hit's base count. startRun then advances every occupied
 * base one leg at a time by setting runner velocities and shifting hitterPosition. Update waits
 * until each runner's runTime has passed, then calls startRun again with one fewer base. A runner
 * who crosses home is replayed walking off by runner 0, and onBase and startRun1 finish that walk;
 * the play ends with ct_score.Score, a tutorial hand-over or a delayed extra-score animation.
 */
using UnityEngine;
public class CT_Hitter_Classical : MonoBehaviour {
    public GameObject temporaryAddScore;
    /// <summary>
    /// Ground-plane coordinate; runners move on x and z, and y is set separately where a runner is
    /// placed.
    /// </summary>
    public struct point {
        public float x;
        public float z;
    }
    /// <summary>
    /// Runner count per slot after a hit: 0 is the batter, 1 to 3 are the bases, and 4 counts
    /// runners who reached home on this hit.
    /// </summary>
    int[] hitScore = new int[5];
    public GameObject []runners = new GameObject[4];
    /// <summary>
    /// Slots 0 to 3 are home and the three bases in running order. Slot 4 repeats home's
    /// coordinates so a runner on third has a target, and slot 5 is the spot a scoring runner walks
    /// to.
    /// </summary>
    point []basePosition = new point[6];
    GameObject []shadow=new GameObject[4];
    public float oneBaseTime;
    public GameObject obj_hitter;
    public GameObject obj_runner;
    /// <summary>
    /// Yaw in degrees for each leg, indexed by the starting slot; entry 4 is used for the walk from
    /// home to basePosition[5].
    /// </summary>
    float[] roration = new float[5];
    /// <summary>
    /// Occupancy per slot for the running animation, shifted one slot per leg by startRun; index 4
    /// collects runners who crossed home.
    /// </summary>
    int[] hitterPosition;
    public CT_Audio ct_audio;
    public GUI_Score_Classical gui_score;
    public CT_Balls ct_balls;
    public GameObject shadowPre;
    float speed;
    /// <summary>
    /// Seconds each runner needs for the current leg, 0 for empty bases; Update waits only on the
    /// nonzero entries.
    /// </summary>
    float[] runTime;
    /// <summary>
    /// True when no leg is in progress; Update ignores running until startRun clears it.
    /// </summary>
    bool isFinish;
    int baseCount;
    float startTime;
    public CT_Score_Classical ct_score;
    int flag;
    bool scroeFlag=false;
    /// <summary>
    /// Set to 0 when a leg starts and back to 1 on a stand or a walk-off; startRun1 reads it to
    /// decide whether it may end the play.
    /// </summary>
    int standFlag=1;
    int index;
    int SumbaseCount;
    float onBaseTime;
    /// <summary>
    /// True while runner 0 is walking off after scoring; Update and startRun leave runner 0 alone
    /// during that walk.
    /// </summary>
    bool onBaseFlag = false;
    /// <summary>
    /// Walk-offs finished in this play, compared with hitScore[4] in startRun1.
    /// </summary>
    int onBaseCount;
    bool scoreflag1=false;
    public CT_Game_Tutorials ct_game_practice;
    public CT_Fielder_Classical ct_fielder;
    // Use this for initialization
	void Start () {
        hitterPosition=new int[5];
       
       for(int i=0;i<5;i++)
        {
            hitterPosition[i]=0;
            hitScore[i] = 0;
        }
        basePosition[0].x = -0.2495995f; basePosition[0].z = 0.4939613f;
        basePosition[1].x = -15.3451f; basePosition[1].z = -14.83317f;
        basePosition[2].x = 0.0f; basePosition[2].z = -30.16799f;
        basePosition[3].x = 15.39854f; basePosition[3].z = -14.88637f;
        basePosition[4].x = -0.2495995f; basePosition[4].z = 0.4939613f;
        basePosition[5].x = -3.612855f; basePosition[5].z = 4.189676f;

        runTime = new float[4];
        speed =15.0f;
        // Time for one leg at speed 15. The home-to-first distance is about 21.5 units, so a leg
        // takes about 1.43 s, and every leg uses this same time.
        oneBaseTime = Mathf.Sqrt((basePosition[0].x-basePosition[1].x)* (basePosition[0].x - basePosition[1].x)+(basePosition[0].z - basePosition[1].z)* (basePosition[0].z - basePosition[1].z))/speed;
        // Walk-off time from home to basePosition[5]: about 5.0 units at speed 15, roughly 0.33 s.
        onBaseTime = Mathf.Sqrt((basePosition[4].x - basePosition[5].x) * (basePosition[4].x - basePosition[5].x) + (basePosition[4].z - basePosition[5].z) * (basePosition[4].z - basePosition[5].z)) / speed;
        isFinish = true;
        for(int i=0;i<4;i++)
        {
            // One runner per starting slot 0 to 3, parked at its base and hidden until a leg
            // starts.
            runners[i] = (GameObject)Instantiate(obj_runner);
            runners[i].transform.position = new Vector3(basePosition[i].x, 0.0f, basePosition[i].z);
            runners[i].transform.parent = transform;
            runners[i].SetActiveRecursively(false);
        }
        roration[0] = -135.0f;
        roration[1] = -225.0f;
        roration[2] = 45.0f;
        roration[3] =-45.0f;
        roration[4] = -45.0f;

        onBaseFlag = false;
        scoreflag1 = false;
	}

    /// <summary>
    /// Hides the runners where they stand; hideRunners also resets their position, velocity and
    /// rotation.
    /// </summary>
    public void hideRunner()
    {
        for (int i = 0; i < 4; i++)
        {
            runners[i].SetActiveRecursively(false);
        }
    }
	// Update is called once per frame
	void Update () {
        // A leg is over once every runner with a nonzero runTime has run that long since
        // startTime.
        if (!isFinish)
        {
            bool judge=true;
            for (int i = 0; i < 4; i++)
            {
                if (runTime[i] != 0)
                {
                    if (Time.time - startTime < runTime[i])
                        judge = false;
                }
            }
            if (judge)
            {
                // While a walk-off is in progress isFinish stays false, so this check repeats each
                // frame until onBase clears onBaseFlag.
                if(!onBaseFlag)
                {
                    // startRun set scroeFlag because a runner left third on the leg just finished.
                    // Runner 0 is reused to show that runner walking from home to basePosition[5],
                    // and onBase runs when the walk should end.
                    if (scroeFlag)
                    {
                        onBaseFlag = true;
                        scroeFlag = false;
                        runners[0].SetActiveRecursively(true);
                        runners[0].transform.position = new Vector3(basePosition[0].x, 0.5f, basePosition[0].z);
                        Vector3 v;
                        float pro = (basePosition[5].x - basePosition[4].x);
                        float lengthNow = (basePosition[5].z - basePosition[4].z);
                        v.x = pro / onBaseTime;
                        v.y = 0;
                        v.z = lengthNow / onBaseTime;
                        runners[0].transform.rotation = Quaternion.Euler(new Vector3(0, roration[4], 0));
                        runners[0].rigidbody.velocity = v;
                        runPlay(0);
                        standFlag = 1;
                        Invoke("onBase", onBaseTime);
                    }
                    // Start the next leg; startRun ends the play instead once baseCount has
                    // reached 0.
                    isFinish = true;
                    startRun(baseCount);
                }
            }
            
        }
        // showScore sets fps to 1, so the GUI score update happens on the third Update after it,
        // and the counter returns to 0.
        if (fps >= 1)
        {
            if (fps < 3)
                fps++;
            else
            {
                fps = 0;
                gui_score.showScore(ct_balls.ballHitResult, fpsBaseCount);
            }
        }
        	
        // Same three-frame delay for the score sound, armed by addExtra or startRun.
        if(fpsScoreSound >= 1)
        {
            if(fpsScoreSound < 3)
            {
                fpsScoreSound++;
            }
            else
            {
                fpsScoreSound = 0;
                ct_audio.playSound(STATE_AUDIO_NAME.SCORE);
            }
        }
	}

    /// <summary>
    /// Restarts the swing animation from its beginning and plays it once.
    /// </summary>
    public void hit()
    {
        obj_hitter.animation.Stop();
        obj_hitter.animation.wrapMode = WrapMode.Once;
        obj_hitter.animation.Play("hit_middle");
    }

    int fps=0;
    int fpsBaseCount;
    int fpsScoreSound = 0; 
    /// <summary>
    /// Records the count and arms the frame counter; the GUI call itself is made from Update.
    /// </summary>
    public void showScore(int baseCount)
    {
        fpsBaseCount = baseCount;
        fps = 1;
    }
    /// <summary>
    /// Entry point after a hit. baseCount is the number of bases earned, and index is passed
    /// through to scoring. With baseCount 0 or less the play is scored straight away with no
    /// running.
    /// </summary>
    public void run(int baseCount,int index)
    {
        hitterPosition[0]=1;
        this.index = index;
        SumbaseCount = baseCount;
        showScore(baseCount);
        if (baseCount > 0)
        {
            ct_fielder.shadow.active = false;
            ct_balls.ct_ball.gameObject.active = false;
            obj_hitter.SetActiveRecursively(false);
            // Put the batter in slot 0 and clear the scored count before shifting.
            hitScore[0] = 1;
            hitScore[4] = 0;
            onBaseCount = 0;
            // Walk the slots from third down so a runner moved forward is not moved again in the
            // same pass; anyone passing slot 4 is clamped there and counts as scored. Example:
            // runner on first, baseCount 2. Slot 1 moves to 3, the batter in slot 0 moves to 2,
            // and hitScore[4] stays 0.
            for (int i = 3; i >= 0; i--)
            {

                int j = i;
                if (hitScore[j] != 0)
                {
                    hitScore[j]--;
                    j += baseCount;
                    if (j > 4)
                        j = 4;
                    hitScore[j]++;
                }
            }
            if(hitScore[4]>0)
                gui_score.showScoreAni();
        }
        else
        {
            ct_score.Score(SumbaseCount,this.index);
            return;
        }
        startRun(baseCount);
    }
    /// <summary>
    /// Clears slots 0 to 3 of both occupancy arrays when the teams swap.
    /// </summary>
    public void changeSides()
    {
        for (int i = 0; i < 4; i++) {
            hitterPosition[i] = 0;
            hitScore[i] = 0;
        }
    }
    /// <summary>
    /// Called by name through Invoke in startRun1, so renaming it breaks that call. It shows the
    /// score text and arms the score sound.
    /// </summary>
    void addExtra()
    {
        gui_score.appearScore(index);

        fpsScoreSound = 1;
        gui_score.scoreDisplay(index, ct_score.currentInner);
    }
    /// <summary>
    /// Also called by name through Invoke.
    /// </summary>
    void score()
    {
        ct_score.Score(SumbaseCount,index);
    }
    /// <summary>
    /// Finishing step after a walk-off, called by onBase. It acts only when exactly one runner
    /// scored or onBaseCount has reached hitScore[4], and only when no legs remain.
    /// </summary>
    void startRun1(int baseCount)
    {
        this.baseCount = baseCount;
        onBaseCount++;
        if (hitScore[4] == 1 || onBaseCount>= hitScore[4])
        {

            if (this.baseCount <= 0)
            {
                bool flag1 = true;
                // standFlag 0 means a leg was started after this walk began, so this call only
                // resets the flag and does not end the play.
                if (standFlag == 0)
                {
                    flag1 = false;
                    standFlag = 1;
                }
                if (flag1)
                {
                    isFinish = true;
                    standPlay(0);

                    runners[0].rigidbody.velocity = Vector3.zero;
                    runners[0].transform.rotation = Quaternion.identity;
                    runners[0].SetActiveRecursively(false);

                    // A four-base hit with index 0 and extraAddScore set shows the bonus animation
                    // first. addExtra runs after 1.0 s and scoring after 1.8 s.
                    if(SumbaseCount == 4 && index == 0 && GameData.extraAddScore == 1)
                    {
                        temporaryAddScore.SetActiveRecursively(true);
                        temporaryAddScore.animation.Stop();
                        temporaryAddScore.animation.Play("addScoreAni");
                        temporaryAddScore.animation.wrapMode = WrapMode.Once;
                        Invoke("addExtra", 1.0f);
                        Invoke("score", 1.8f);
                    }
                    // As in startRun, the first-time tutorial hands the turn on instead of scoring.
                    else if (GameData.isFirstTime && GameData.courseStart)
                    {
                        ct_game_practice.changePlayer();
                    }
                    else
                    {
                        score();
                    }
                }
            }
        }
    }
    /// <summary>
    /// Runs one leg for every occupied base, or ends the play when baseCount is 0 or less. run
    /// calls it for the first leg and Update after each leg, and each call with baseCount above 0
    /// uses up one base.
    /// </summary>
    void startRun(int baseCount)
    {
        for (int i = 0; i < 4; i++)
        {
            // Runner 0 may still be walking off from an earlier leg, so it keeps its motion.
            if (onBaseFlag && i == 0)
            {
                continue;
            }
            runners[i].rigidbody.velocity = Vector3.zero;
            runners[i].transform.rotation = Quaternion.identity;
            runners[i].SetActiveRecursively(false);
        }
        this.baseCount = baseCount;
        // scoreflag1 means the previous leg brought a runner home, so that runner's score text and
        // sound are shown now.
        if(scoreflag1 == true)
        {
            fpsScoreSound = 1;
            gui_score.scoreDisplay(index, ct_score.currentInner);

            gui_score.appearScore(index);

            scoreflag1 = false;
        }
        if (this.baseCount<= 0)
        {
            // Play over: show standing runners on the occupied bases 1 to 3.
            for (int i = 1; i < 4; i++)
            {
                if (hitterPosition[i] != 0)
                {
                    standFlag = 1;
                    standPlay(i);
                    runners[i].transform.position = new Vector3(basePosition[i].x, 0.0f, basePosition[i].z);
                    runners[i].SetActiveRecursively(true);
                }
            }
        }
        // End here when nobody scored or runner 0 is not walking off; otherwise onBase and
        // startRun1 make the final call after the walk.
        if(hitScore[4]==0||!runners[0].gameObject.active)
        if (this.baseCount <= 0)
        {
                standFlag = 1;

                isFinish = true;
                for (int i = 0; i < 4; i++)
                {
                    standPlay(i);
                }
                if (GameData.isFirstTime && GameData.courseStart)
                {
                    ct_game_practice.changePlayer();
                }
                else
                    ct_score.Score(SumbaseCount,index);
                return;
        }
        if (this.baseCount > 0)
        {
            // Only occupied bases get a run time, so Update waits only on runners that move.
            for (int i = 0; i < 4; i++)
            {
                runTime[i] = 0;
                if (hitterPosition[i] != 0)
                {
                    runTime[i] = oneBaseTime;
                }
            }
            this.baseCount--;

            scoreflag1 = false;
            for (int i = 0; i < 4; i++)
            {
                if (hitterPosition[i] != 0)
                {
                    
                            runners[i].SetActiveRecursively(true);
                            runners[i].transform.position = new Vector3(basePosition[i].x, 0.5f, basePosition[i].z);
                            standFlag = 0;
                            Vector3 v;
                            // Velocity is the leg vector divided by the leg time, so each runner
                            // reaches the next slot just as Update ends the leg. For the batter,
                            // (-15.10, -15.33) over about 1.43 s gives roughly (-10.5, -10.7) per
                            // second, a speed of 15.
                            float pro = (basePosition[i + 1].x - basePosition[i].x);
                            float lengthNow = (basePosition[i + 1].z - basePosition[i].z);
                            v.x = pro / runTime[i];
                            v.y = 0;
                            v.z = lengthNow / runTime[i];
                            runners[i].transform.rotation = Quaternion.Euler(new Vector3(0, roration[i], 0));
                            runners[i].rigidbody.velocity = v;
                            runPlay(i);

                            
                }
            }
            // Shift occupancy one slot, from third down so nobody moves twice. A runner leaving
            // third lands in slot 4 and flags a score for Update and for the next startRun.
            for (int i = 3; i > -1; i--)
            {
                if (hitterPosition[i] != 0)
                {
                    hitterPosition[i + 1]++;
                    hitterPosition[i]--;
                    if (i == 3)
                    {
                        scroeFlag = true;
                        scoreflag1 = true;
                    }
                }
            }
            isFinish = false;
            startTime = Time.time;
        }
    }
    /// <summary>
    /// Looping run animation at 1.8 times normal speed.
    /// </summary>
    void runPlay(int i)
    {
        runners[i].animation.Stop();
        runners[i].animation["run"].speed = 1.8f;
        runners[i].animation.Play("run");
        runners[i].animation.wrapMode = WrapMode.Loop;
    }

    void standPlay(int i)
    {
        runners[i].animation.Stop();
        runners[i].animation.Play("stand");
        runners[i].animation.wrapMode = WrapMode.Once;
    }
    /// <summary>
    /// Invoked by name after onBaseTime. It stops and hides runner 0, then lets startRun1 decide
    /// whether the play ends.
    /// </summary>
    void onBase()
    {
        onBaseFlag = false;
        runners[0].rigidbody.velocity = Vector3.zero;
        runners[0].transform.rotation = Quaternion.identity;
        runners[0].SetActiveRecursively(false);
        startRun1(baseCount);
    }

    /// <summary>
    /// Returns every runner to its starting base, stopped and hidden.
    /// </summary>
    public void hideRunners()
    {
        for (int i = 0; i < 4; i++)
        {
            runners[i].transform.position = new Vector3(basePosition[i].x, 0f, basePosition[i].z);
            runners[i].rigidbody.velocity = Vector3.zero;
            runners[i].transform.rotation = Quaternion.identity;
            runners[i].SetActiveRecursively(false);
        }
    }
}
