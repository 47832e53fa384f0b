/*
 * Picks a random ball type, weighted per type, from the types whose bits are set in
 * GameData.ballType. init must run first: it sets five weights from difficulty, fan rank and
 * practice mode, collects the indices of the set bits into array and totals their weights in sum.
 * createBallType draws a number below sum and walks the cumulative weights; with weights 5,10,10,
 * draws 0–4 give type 0 and 5–14 give type 1.
 */
using UnityEngine;

public class CT_BallTypeCreate_Classical : MonoBehaviour 
{
	public int[] balls=new int[5];
	private const int BALL_COUNT=5;
	public int[] array;
	public int count;
	public int sum;
	
	public CT_Score_Classical ct_score;
	
	public void init()
	{
		int tmp=1;
		count=0;
		sum=0;
		if(GameData.DIFF==1)
		{
			balls[0]=5;
			balls[1]=balls[2]=10;
			balls[3]=balls[4]=10;
		}
		else
		{
			balls[0]=5;
			balls[1]=balls[2]=10;
			balls[3]=balls[4]=10;
			// Fan rank adds half of itself, rounded down, to the last two weights, capped at 20;
			// rank 15 gives 10+7=17.
			balls[3]+=GameData.nowFansRank/2;
			balls[4]+=GameData.nowFansRank/2;
			if(balls[3]>20)
			{
				balls[3]=20;
			}
			if(balls[4]>20)
			{
				balls[4]=20;
			}
		}
		
		if(GameData.isPractise)
		{
			balls[0]=10;
			balls[1]=balls[2]=10;
			balls[3]=balls[4]=10;
		}
		
		//calculate the number of the unlocked balltype
		for(int i=0;i<BALL_COUNT;i++)
		{
			if((GameData.ballType&tmp)!=0)
			{
				count++;
			}
			tmp<<=1;
		}
		
		//create a array storing the index of the unlocked balltype
		array=new int[count];
		count=0;
		tmp=1;
		for(int i=0;i<BALL_COUNT;i++)
		{
			if((GameData.ballType&tmp)!=0)
			{
				array[count++]=i;
				sum+=balls[i];
			}
			tmp<<=1;
		}
		
	}
	
	//create a random balltype
	public int createBallType()
	{
		if(GameData.DIFF==1)
		{
			if(ct_score.currentInner==0||ct_score.currentInner==1)
			{
				sum=balls[0]+balls[1]+balls[2];
			}
			else
			{
				sum=balls[0]+balls[1]+balls[2]+balls[3]+balls[4];
			}
		}
		int ballindex=Random.Range(0,sum);
		int ballindex_Sum=balls[array[0]];
		
		//遍历数组, 找到随机数落到哪个球种区间, 返回数组的下标
		for(int j=0;j<count;j++)
		{
			if(ballindex<ballindex_Sum)
			{
				return array[j];
			}
			if(j<(count-1))
			{
				ballindex_Sum+=balls[array[j+1]];
			}
		}
		return array[count-1];
	}
	
	
}
