/*
 * Static setup for eight fielders: start positions, allowed X and Z ranges, a shared running
 * speed, and fixed catch and save timings and distances. init picks the speed from GameData, then
 * rewrites positions and ranges, so it must run before those arrays are read. Index 0 selects the
 * level mode; any other index bases speed on yellowCount and extraSpeed.
 */
using UnityEngine;

public class FielderInfo {
    /// <summary>
    /// Integer X and Z bounds per fielder; ±200 is the widest any fielder gets in init.
    /// </summary>
    public struct Field {
		public int minX;
        public int maxX;
        public int minZ;
        public int maxZ;
	}

	public const int FIELDER_COUNT = 8;
	public static float speedAccelerate;
	public static Vector3[] fielderPosition = new Vector3[FIELDER_COUNT];
	public static Vector3 pickDistance = new Vector3(0.7f,0.7f,0.7f);
	public static Field[] m_Field = new Field[FIELDER_COUNT];
	public static Vector3 throwRotation = new Vector3(0,0,0);
	public static float deltaFielderHigh = 1.42f;
    public static float fielderSpeed;
    public static int speedGrade;//速度增加的等级
    public static float catchBallPlayTime = 0.2f;
    public static float pickBallDeltaDis = 0.4f;

    public static float saveBallPlayTime = 0.5f;
    public static float saveBallContinueTime = 1.0f;
    public static float saveBallHigh = 0.35f;
    public static float saveBallBodyLenght = 0.7f;

    public static void init(int index)
	{
        if(index == 0) {//选择的是关卡模式
               if(GameData.DIFF == 0){
                   // Growth climbs in tiers: 0.056 per fan rank up to rank 10 (0.56), 0.084 per
                   // rank to rank 20 (1.40), 0.112 per rank to rank 30 (2.52), then stays at 2.52;
                   // for example, rank 15 gives 0.56 + 0.42 = 0.98 and a speed of 4.48. A negative
                   // rank falls to the last branch.
                   float Speedgrowth = 0f;
                    if(GameData.nowFansRank == 0){
                        Speedgrowth = 0f;
                    } else if(GameData.nowFansRank >= 1 && GameData.nowFansRank <= 10){
                        Speedgrowth = 0.028f*GameData.nowFansRank*2;
                    } else if(GameData.nowFansRank >= 11 && GameData.nowFansRank <= 20){
                        Speedgrowth = 0.28f*2 + 0.028f*(GameData.nowFansRank-10)*3;
                    } else if(GameData.nowFansRank >= 21 && GameData.nowFansRank <= 30){
                        Speedgrowth = 0.7f*2 + 0.028f*(GameData.nowFansRank-20)*4;
                    } else {
                        Speedgrowth = 2.52f;
                    }
                    // The cap 6.02 equals 3.5 plus the top growth of 2.52.
                    float ball  = 3.5f + Speedgrowth;
					if(ball > 6.02f)
						ball = 6.02f;
					fielderSpeed = ball;
			}else {
				// Other difficulties in level mode use a fixed speed with no fan-rank growth.
				fielderSpeed = 3.3f;
			}
		}else {
		    // Integer division drops the remainder, so yellowCount 250 gives grade 2; with
		    // extraSpeed 1 the speed is 3.6 + 3 × 0.4 = 4.8, with no upper cap here.
		    speedGrade = GameData.yellowCount/100;
		    fielderSpeed = 3.6f + (speedGrade +GameData.extraSpeed) * 0.4f;
        }
        fielderPosition[0] = new Vector3(15.46479f,0.08f,-17.81848f);
        fielderPosition[1] = new Vector3(0.01044777f,0.06f,-15.5f);
        fielderPosition[2] = new Vector3(-15.35713f,0.08f,-17.67694f);
        fielderPosition[3] = new Vector3(0.0f,0.08f,-35.0f);
        fielderPosition[4] = new Vector3(14.45599f,0.06f,-40.0f);
        fielderPosition[5] = new Vector3(28.0f,0.06f,-61.0f);
        fielderPosition[6] = new Vector3(-7.5f,0.06f,-68f);
        fielderPosition[7] = new Vector3(-25.0f,0.06f,-45.0f);//左侧

        m_Field[0].minZ = -200;
		m_Field[0].maxZ = 200;
		m_Field[0].minX = -200;
		m_Field[0].maxX = 200;

		// Fielder 1's range is the single point X 0, Z 0.
		m_Field[1].minZ = 0;
		m_Field[1].maxZ = 0;
		m_Field[1].minX = 0;
		m_Field[1].maxX = 0;	

		m_Field[2].minZ = -200;	
		m_Field[2].maxZ = 200;
		m_Field[2].minX = -200;
		m_Field[2].maxX = 200;

		m_Field[3].minZ = -200;
		m_Field[3].maxZ = 200;
		// Fielder 3's range stops at X -30 on one side.
		m_Field[3].minX = -30;
		m_Field[3].maxX = 200;

		m_Field[4].minZ = -200;
		m_Field[4].maxZ = 200;
		m_Field[4].minX = -200;
		m_Field[4].maxX = 200;

		m_Field[5].minZ = -200;
		m_Field[5].maxZ = 200;
		m_Field[5].minX = -200;
		m_Field[5].maxX = 200;

		m_Field[6].minZ = -200;
		m_Field[6].maxZ = 200;
		m_Field[6].minX = -200;
		m_Field[6].maxX = 200;

		m_Field[7].minZ = -200;
		m_Field[7].maxZ = 200;
		m_Field[7].minX = -200;
		m_Field[7].maxX = 200;
	}
}
