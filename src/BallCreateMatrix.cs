/*
 * Keeps five static ball weights and picks a ball index with odds proportional to its weight. init
 * sets per-type slopes and intercepts, and setLevel turns them into weights as
 * slope*level+intercept, clamped at zero. increaseBall and changeBall adjust single weights, and
 * all three methods recompute sum, which random draws against. init sets sum to 1 but no weights,
 * so setLevel must run before random means anything.
 */
using UnityEngine;

public class BallCreateMatrix {
	public const int BALL_COUNT = 5;
	public const int MAX_BALL_NUMBER = 65536;
	public static int[] balls = new int[BALL_COUNT]; //5个球的初始概率
	public static int[] balls_creation_k = new int[BALL_COUNT]; 
	public static int[] balls_creation_b= new int[BALL_COUNT]; 
	
	//概率总数
	public static int sum;
	
	//当前等级下各种球出现的概率
	public static void setLevel(int level)
	{
		for(int i=0;i<BALL_COUNT;i++)
		{
			// At level 20, index 2 gets 3*20-35 = 25 and index 3 gets 2*20-15 = 25; at level 10,
			// index 2 gets -5, clamped to 0, so that ball cannot be drawn.
			balls[i] = balls_creation_k[i] * level + balls_creation_b[i] > 0 ? balls_creation_k[i] * level + balls_creation_b[i] : 0;
		}
		checkSum();
	}
	
	public static void init()
	{
		//直球
		balls_creation_k[0] = 1;
		//钟球
		balls_creation_k[1] = 1;
		//变速球
		balls_creation_k[2] = 3;
		//飘球
		balls_creation_k[3] = 2;
		//下坠球
		balls_creation_k[4] = 1;
		
		//直球
		balls_creation_b[0] = 0;
		//曲球
		balls_creation_b[1] = -2;
		//旋球
		balls_creation_b[2] = -35;
		//膨球
		balls_creation_b[3] = -15;
		//下坠球
		balls_creation_b[4] = -5;
				
		sum = 1;
	}
	public static int random()
	{
		// Weights 2,3,0,0,0 with r = 3: at i=1, 3<2 fails and tmp becomes 5; at i=2, 3<5 returns
		// index 1.
		int r = Random.Range(0,sum);
		int tmp = balls[0];
		
		for(int i=1;i<BALL_COUNT;i++)
		{
			if(r<tmp)
			{
				return i-1;
			}
			tmp+=balls[i];
		}
		// Reached when r falls in the last weight, or all weights are zero.
		return BALL_COUNT - 1;
	}
	
	//在第index位置上，增加一个球
	public static void increaseBall(int index)
	{
		balls[index]++;
		
		if(balls[index] > MAX_BALL_NUMBER)
		{
			balls[index] = MAX_BALL_NUMBER;			
		}

		checkSum();
	}
	
	//在第index位置上，改变球的值
	public static void changeBall(int index, int newValue)
	{
		balls[index] = newValue;
		
		if(balls[index] > MAX_BALL_NUMBER)
		{
			balls[index] = MAX_BALL_NUMBER;			
		}
		else if(balls[index] < 0)
		{
			balls[index] = 0;
		}

		checkSum();		
	}
	
	//检查是否可以出球
	private static void checkSum()
	{
		sum = 0;
		for(int i=0;i<5;i++)
		{
			sum += balls[i];
		}
	}
}
