/*
 * Stops any non-Ball object entering or staying in this trigger while the fielder has not picked
 * up the ball. It also clears the fielder's reach and save flags on each such call.
 */
using UnityEngine;

public class ColliderWall : MonoBehaviour {


	public CT_Fielder_Classical ct_fielder;
	public CT_Balls_Classical ct_balls;
	void OnTriggerEnter(Collider other)
    {
		if(other.gameObject.GetComponent<Ball>() == null && ct_fielder.pickBallFlag==false)
		{
			other.gameObject.rigidbody.velocity = Vector3.zero;
			// isCanPause lets pauseFielder run once: a fielder already catching is marked without
			// pausing, and the flag is not cleared here.
			if(ct_fielder.isCatchingBall() == true)
			{
				ct_fielder.isCanPause = true;
			}
			if(ct_fielder.isCanPause == false)
			{
				
				ct_fielder.pauseFielder();
				ct_fielder.isCanPause = true;
				
			}
			ct_fielder.setReachBall(false);
			ct_fielder.setSaveBall(false);
		}
    }
	
	void OnTriggerStay(Collider other)
    {
		if(other.gameObject.GetComponent<Ball>() == null && ct_fielder.pickBallFlag==false)
		{
			other.gameObject.rigidbody.velocity = Vector3.zero;
			
			if(ct_fielder.isCatchingBall() == true)
			{
				ct_fielder.isCanPause = true;
			}
			if(ct_fielder.isCanPause == false)
			{
				
				ct_fielder.pauseFielder();
				ct_fielder.isCanPause = true;
				
			}
			ct_fielder.setReachBall(false);
			ct_fielder.setSaveBall(false);
		}
    }
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
