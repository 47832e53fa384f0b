/*
 * Keeps the score, outs, strikes and base runners for a classical baseball match, and decides what
 * happens after each swing. Score receives a result code and a side flag (0 for you, otherwise the
 * rival). It updates the per-inning arrays and hitterPosition, then uses Invoke to schedule the
 * next step: prepare, changePlayer, an inning break, result or lastResult. init must run before
 * Score because it allocates those arrays. Your third out can be turned into an extra swing, and
 * your next Score call then resolves it through extraHit.
 */
using UnityEngine;

public class CT_Score_Classical :CT_Score
{
    
    
    /// <summary>
    /// Zero and negative values are the non-hit codes Score receives in baseCount. Any positive
    /// value is the number of bases the batter advances, and 4 counts as a home run.
    /// </summary>
    const int SCORE_FOUL = -1;					//结果：界外
    const int SCORE_STRIKE = -2;				//结果：挥空
    const int SCORE_KILL=0;
    
    
    public GameObject   temporaryAddScore;
    public CT_Game      ct_game;
    public CT_Camera    ct_camera;
    public int          currentInner;			//当前局数
    public int          innerCount;				//共几局比赛
    public CT_Balls     ct_balls;
    public GUI_Score_Classical gui_score;
    public int[]        homeScore;				//主方分数
    public int[]        awayScore;				//客方分数
    public int          outCount;				//为回合制准备，记录走了几个出局数
    public int          unValidCount;			//对方球员当前打了几个球
    /// <summary>
    /// Five slots hold runner counts: 0 is the batter, 1 to 3 are the bases, and 4 collects runners
    /// who reached home on the current play.
    /// </summary>
    private int[] hitterPosition;				//用来标示每个垒是否有人
    /// <summary>
    /// Set true at the start of Score and cleared by every branch that schedules its own follow-up.
    /// If it is still true at the end, prepare is invoked for another pitch.
    /// </summary>
    private bool prepareFlag;
    public CT_Fielder_Classical ct_fielder;
    public GameObject extraHitChance;
    
    public int youScore;
    public int rivalScore;
    public int youhr;
    public int rivalhr;
    public int youAllHr;
    
    public CT_Hitter_Classical ct_hitter;
    
    public GameObject scoreDes;
    //是否换人
    public override bool isChangePlayer()
    {
        // True when two strikes are recorded and there are fewer than two outs.
        if(outCount<2&&unValidCount==2)
        {
            return true;
        }//end if
        return false;
    }//end function
    
    //初始化比分数据
    public override void init(int innerCount)
    {
        this.innerCount=innerCount;
        this.currentInner=0;
        homeScore=new int[innerCount];
        awayScore=new int[innerCount];
        for(int i=0;i<innerCount;i++)
        {
            homeScore[i]=0;
            awayScore[i]=0;
        }//enf for
        
        hitterPosition=new int[5];
        for(int i=0;i<5;i++)
        {
            hitterPosition[i]=0;
        }//end for
        // Must follow the hitterPosition allocation, because restoreData writes into that array.
        restoreData(true);
        youScore=rivalScore=youhr=rivalhr=youAllHr=0;
        // The score GUI is initialised unless both GameData.isFirstTime and GameData.courseStart
        // are set. restoreData uses the same test before clearing strikes.
        if(!GameData.isFirstTime||!GameData.courseStart)
        {
            gui_score.init();
        }
    }//end function
    
    
    public override void extraHitChanceDisplay()
    {
        extraHitChance.active=true;
        // Stopping first makes the clip restart from its beginning even if it is still playing.
        extraHitChance.animation.Stop();
        extraHitChance.animation.Play("extraHitChance");
        extraHitChance.animation.wrapMode=WrapMode.Once;
    }
    
    //加分
    public override void Score(int baseCount,int flag)
    {
        if(flag==0)//you
        {
            if(baseCount==4)
            {
                youhr++;
                youAllHr++;
            }
        }
        else
        {
            if(baseCount==4)
            {
                rivalhr++;
            }
        }
        // While an extra hit is pending, your next result skips normal scoring and is settled by
        // extraHit.
        if(GameData.hitExtra==1&&flag==0)
        {
            GameData.hitExtra=0;
            extraHit(baseCount);
            return;
        }
        
        prepareFlag=true;
        #region baseCount<=0
        if(baseCount<=0)
        {
            // A strike becomes an out only when two are already recorded; a foul or an earlier
            // strike just raises unValidCount. Example: strikes at counts 0 and 1 bring it to 2,
            // and a third strike increments outCount.
            if(baseCount==SCORE_KILL||(unValidCount>=2&&baseCount==SCORE_STRIKE))
            {
                outCount++;
                // On your third out, with extraAddHitChange on and no extra hit pending, the out
                // becomes one extra swing. Bases are kept, the scored slot is cleared and a new
                // pitch is prepared.
                if(outCount>=3&&flag==0&&GameData.extraAddHitChange==1&&GameData.hitExtra==0)
                {
                    GameData.hitExtra=1;
                    hitterPosition[4]=0;
                    this.Invoke("prepare",0.3f);
                    return;
                }
                gui_score.outDisplay(outCount);
                prepareFlag=false;
                restoreData(false);
                // No changePlayer is queued on the third out, because the half-inning block below
                // takes over.
                if(outCount!=3)
                {
                    this.Invoke ("changePlayer",0.8f);
                }//end if
            }//end if
            else
            {
                unValidCount++;
                gui_score.strikeDisplay(unValidCount);
            }//end else
            //一棒结束
            if(outCount>=3)
            {
                gui_score.clearOut();
                restoreData(true);
                prepareFlag=false;
                //防守方多进一局
                if(flag==1)
                {
                    currentInner++;
                    if(currentInner<innerCount)
                    {
                        gui_score.showInner(currentInner);
                        this.Invoke("everyInnerShow",0.3f);
                    }//end if
                }//end if
                //进攻方
                if(currentInner<innerCount)
                {
                    // After your half of the final inning, trailing in the gui_score totals leads
                    // to lastResult; otherwise result runs.
                    if(flag==0&&currentInner==innerCount-1)
                    {
                        if(gui_score.homeSumScore<gui_score.awaySumScore)
                        {
                            this.Invoke("lastResult",0.3f);
                        }
                        else
                        {
                            this.Invoke("result",0.3f);
                        }
                    }
                    else if(flag==0)
                    {
                        this.Invoke("result",0.3f);
                    }
                }//end if
                else
                {
                    this.Invoke("lastResult",0.3f);
                }//end else
            }//end if
            
        }//end if
        #endregion
        #region baseCount>0
        else
        {
            prepareFlag=false;
            hitterPosition[0]=1;
            // Runners move from slot 3 down to 0, so a runner just moved lands in an already
            // visited slot and is not moved twice. Example: a runner on second and a double (2)
            // moves slot 2 to 4, then the batter moves from 0 to 2. That gives one run and a
            // runner on second.
            for(int i=3;i>=0;i--)
            {
                int index=i;
                if(hitterPosition[index]!=0)
                {
                    hitterPosition[index]--;
                    index+=baseCount;
                    // Any advance past third is capped at slot 4 and counts as a run. Example: a
                    // runner on first with a triple gives 1+3=4.
                    if(index>4)
                    {
                        index=4;
                    }
                    hitterPosition[index]++;
                }//end if
            }//end for
            // With extraAddScore on, your home run is worth one extra run.
            if(GameData.extraAddScore==1&&flag==0)
            {
                if(baseCount==4)
                {
                    temporaryAddScore.SetActiveRecursively(false);
                    hitterPosition[4]++;
                }//end if
            }//end if
            if(flag==0)
            {
                homeScore[currentInner]+=hitterPosition[4];
            }//end if
            else if(flag==1)
            {
                awayScore[currentInner]+=hitterPosition[4];
                // If the rival takes the lead in the final inning, the match ends at once.
                if(currentInner==innerCount-1&&gui_score.homeSumScore<gui_score.awaySumScore)
                {
                    ct_hitter.gameObject.active=false;
                    this.Invoke("lastResult",0.3f);
                    return;
                }
            }//end elseif
            
            // A home lead of more than 20 in the gui_score totals ends the match through cpuLose.
            if(flag==0&&gui_score.homeSumScore-gui_score.awaySumScore>20)
            {
                this.Invoke("cpuLose",0.3f);
                return;
            }
            // Both branches clear strikes and the scored slot but leave the bases, so runners stay
            // on for the next batter.
            if(hitterPosition[4]!=0)
            {
                restoreData(false);
                //换人
                this.Invoke ("changePlayer",0.3f);
            }
            else
            {
                this.Invoke ("changePlayer",0.3f);
                restoreData(false);
            }//end else
        }//end else
        #endregion
        if(prepareFlag)
        {
            this.Invoke("prepare",0.3f);
        }//end if
    }//end function
    
    public void lastResult()
    {
        ct_fielder.hide();
        ct_hitter.hideRunner();
        ct_camera.result();
        ct_result.result();
    }
    
    public void cpuLose()
    {
        GameData.cpuLose=true;
        gui_score.showCpuLose();
        ct_fielder.hide();
        ct_hitter.hideRunners();
        scoreDes.SetActiveRecursively(false);
        ct_camera.innerInterval();
        if(GameData.currentActivity!=null&&!GameData.isAddFree)
        {
            GameData.currentActivity.Call("internalShowFeatureView");
        }//end if
    }//end function
    
    //整理数据
    private void restoreData(bool flag)
    {
        // A full reset (true) also clears outs and every base. A partial reset keeps runners and
        // outs but still clears strikes and the scored slot.
        if(flag)
        {
            outCount=0;
            for(int i=0;i<5;i++)
            {
                hitterPosition[i]=0;
            }//end for
        }//end if
        if(!GameData.isFirstTime||!GameData.courseStart)
        {
            gui_score.clearStrike();
        }
        unValidCount=0;
        hitterPosition[4]=0;
    }//end function

    //为下一次转播做准备
    private void prepare()
    {
        extraHitChance.active=false;
        ct_game.prepare();
    }//end function
    private void changePlayer()
    {
        gui_score. hideScore();
        ct_game.changePlayer();
        gui_score. hideScore();
    }//end function
    
    private void result()
    {
        ct_game.result();

    }//end function
    
    private void everyInnerShow()
    {
        ct_balls.ball.SetActiveRecursively(false);
        ct_camera.innerInterval();
        ct_audio.playSound(STATE_AUDIO_NAME.INTERVAL);
        ct_fielder.hide();
        this.Invoke("showInner",0.2f);
    }
    
    private void showInner()
    {
        gui_score.showEveryInner(youScore,youhr,rivalScore,rivalhr,currentInner);
        // The per-inning counters are zeroed after display, so the next summary covers only its
        // own inning.
        youScore=rivalScore=youhr=rivalhr=0;
    }
    
    public override void scoreSound(BallHitResult result)
    {
        switch(result)
        {
        case BallHitResult.HR:
            ct_audio.playSound (STATE_AUDIO_NAME.CHEERS_HOMERUN);
            break;
        case BallHitResult.hit:
            ct_audio.playSound (STATE_AUDIO_NAME.CHEERS_HIT);
            break;
        case BallHitResult.foul:
            ct_audio.playSound (STATE_AUDIO_NAME.CHEERS_OUT);
            break;
        case BallHitResult.strike:
            ct_audio.playSound (STATE_AUDIO_NAME.CHEERS_FAIL);
            break;
        case BallHitResult.crash:
            ct_audio.playSound (STATE_AUDIO_NAME.CHEERS_CRASH);
            break;
        default:break;
        }
    }
    
    private void extraHit(int baseCount)
    {
        #region baseCount
        if(baseCount<=0)
        {
        }//end if
        else
        {
            // The bases still hold the runners from before the third out. Slot 4 is zeroed so only
            // this swing's runs are added.
            hitterPosition[0]=1;
            hitterPosition[4]=0;
            for(int i=3;i>=0;i--)
            {
                int index=i;
                if(hitterPosition[index]!=0)
                {
                    hitterPosition[index]--;
                    index+=baseCount;
                    if(index>4)
                    {
                        index=4;
                    }
                    hitterPosition[index]++;
                }//end if
            }//end for
            if(GameData.extraAddScore==1)
            {
                if(baseCount==4)
                {
                    temporaryAddScore.SetActiveRecursively(false);
                    hitterPosition[4]++;
                }//end if
            }//end if
            homeScore[currentInner]+=hitterPosition[4];
        }//end else
        #endregion
        // If runs scored, the score is hidden and the wrap-up waits 0.2 seconds; otherwise it runs
        // at once. In both cases restoreData(true) resets outs and bases.
        if(hitterPosition[4]!=0)
        {
            gui_score.hideScore();
            restoreData(true);
            this.Invoke("extraHitLast",0.2f);
        }//end if
        else
        {
            extraHitLast();
            restoreData(true);
        }//end else
    }//end function
    
    private void extraHitLast()
    {
        // The wrap-up clears the out and strike displays and invokes result, so an extra swing
        // always ends your half-inning.
        gui_score.clearOut();
        gui_score.clearStrike();
        gui_score.hideScore();
        this.Invoke("result",0.7f);
    }//end function
}
