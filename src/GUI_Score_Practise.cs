/*
 * Counts hits and home runs during practice and draws each count with digit textures. showScore
 * swaps this object's own texture to a result banner, plays its animation and increments the
 * matching counter: crash counts as a home run, while foul and strike only show a banner. It then
 * redraws both counters. Each counter has two display objects, ones in slot 0 and tens in slot 1,
 * and the tens slot stays hidden until the count reaches 10.
 */
using UnityEngine;

public class GUI_Score_Practise : MonoBehaviour 
{
    /// <summary>
    /// Indexed by digit, so element n must hold the texture for n.
    /// </summary>
    public Texture[] scoreTexture = new Texture[10];
    public GameObject[] hitScoreDisplay = new GameObject[2];
    public GameObject[] hrScoreDisplay = new GameObject[2];
    public Texture TT_homerun;
    public Texture TT_foul;
    public Texture TT_strike;
    public Texture TT_hit;
    public Texture TT_changePlayer;
    public GameObject backGround;

    private int hitCount;
    private int hrCount;
    private const int SCORE_COUNT = 10;
    private const int SCORE_COUNT_DISPLAY = 2;

    void Start()
    {
        // The tens digits start hidden; disPlayScore turns them on at 10, and nothing here hides
        // them again.
        hitScoreDisplay[1].active = false;
        hrScoreDisplay[1].active = false;
        hitCount = hrCount = 0;

        disPlayScore();
    }

    public void init(){
    }

    public void showScore(BallHitResult score)
    {
        switch (score)
        {
            case BallHitResult.HR:
                guiTexture.texture = TT_homerun;
                animation.Play("show_homerun");
                hrCount += 1;
                break;
            case BallHitResult.hit:
                guiTexture.texture = TT_hit;
                animation.Play("show_hit");
                hitCount += 1;
                break;
            case BallHitResult.foul:
                guiTexture.texture = TT_foul;
                animation.Play("show_foul");
                break;
            case BallHitResult.strike:
                guiTexture.texture = TT_strike;
                animation.Play("show_strike");
                break;
			case BallHitResult.crash:
				guiTexture.texture = TT_homerun;
				animation.Play ("show_homerun");
				hrCount += 1;
				break;
            default:
                break;
        }
        disPlayScore();
    }
    
    private void disPlayScore()
    {
        // For hitCount 37: tendigit is (int)3.7 = 3 and remainder is 7, so slot 1 shows 3 and slot
        // 0 shows 7.
        if (hitCount < 10)       
        {
            hitScoreDisplay[0].guiTexture.texture = scoreTexture[hitCount];
        }
        else if (hitCount < 100)
        {
            int tendigit = (int)(hitCount * 0.1f);
            int remainder = hitCount - tendigit * 10;
            hitScoreDisplay[1].active = true;
            hitScoreDisplay[0].guiTexture.texture = scoreTexture[remainder];
            hitScoreDisplay[1].guiTexture.texture = scoreTexture[tendigit];
        }
        else
        {
            // From 100 upward only the last two digits show, so 123 displays as 23 and 100 as 00.
            int hitcnt = hitCount % 100;
            int tendigit = (int)(hitcnt * 0.1f);
            int remainder = hitcnt - tendigit * 10;
            hitScoreDisplay[0].guiTexture.texture = scoreTexture[remainder];
            hitScoreDisplay[1].guiTexture.texture = scoreTexture[tendigit];
        }

        // The home-run counter follows the same three ranges.
        if (hrCount < 10)
        {
            hrScoreDisplay[0].guiTexture.texture = scoreTexture[hrCount];
        }
        else if (hrCount < 100)
        {
            int tendigit = (int)(hrCount * 0.1f);
            int remainder = hrCount - tendigit * 10;
            hrScoreDisplay[1].active = true;
            hrScoreDisplay[0].guiTexture.texture = scoreTexture[remainder];
            hrScoreDisplay[1].guiTexture.texture = scoreTexture[tendigit];
        }
        else
        {
            int hrCnt = hrCount % 100;
            int tendigit = (int)(hrCnt * 0.1f);
            int remainder = hrCnt - tendigit * 10;
            hrScoreDisplay[0].guiTexture.texture = scoreTexture[remainder];
            hrScoreDisplay[1].guiTexture.texture = scoreTexture[tendigit];
        }
    }
}
