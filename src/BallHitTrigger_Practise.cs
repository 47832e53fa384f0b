/*
 * Trigger zone that reacts to the first Ball to enter or stay inside while the shared result is
 * NO_HIT. It stores this zone's result, freezes the ball with gravity off and zero velocity, moves
 * it 5 units toward negative z and at once reports a score of 4 to CT_Game. Unlike the crash zone,
 * it shows no effect and leaves the camera alone.
 */
using UnityEngine;

public class BallHitTrigger_Practise : MonoBehaviour 
{
	public CT_Balls ct_balls;
	public CT_Game ct_game;
	public BallHitResult hitResult;
	
	void OnTriggerEnter(Collider collision){
		if (collision.gameObject.GetComponent<Ball>() != null 
			&& ct_balls.ballHitResult == BallHitResult.NO_HIT)
		{
			ct_balls.ballHitResult = this.hitResult;
			
			collision.rigidbody.useGravity = false;
			collision.transform.position = new Vector3(collision.transform.position.x,
			                                           collision.transform.position.y,
			                                           collision.transform.position.z - 5);
			collision.rigidbody.velocity = Vector3.zero;
			
			// Called directly with no delay, so the score is reported in the same frame as the
			// hit.
			score();
		}
	}
	
	/// <summary>
	/// Stay repeats the enter logic so a ball already inside when the result returns to NO_HIT is
	/// still caught.
	/// </summary>
	void OnTriggerStay(Collider collision){
		if (collision.gameObject.GetComponent<Ball>() != null 
			&& ct_balls.ballHitResult == BallHitResult.NO_HIT)
		{
			ct_balls.ballHitResult = this.hitResult;
			
			collision.rigidbody.useGravity = false;
			collision.transform.position = new Vector3(collision.transform.position.x,
			                                           collision.transform.position.y,
			                                           collision.transform.position.z - 5);
			collision.rigidbody.velocity = Vector3.zero;
			
			score();
		}
	}
	
	private void score(){
			ct_game.score(4);//4_SCORE
	}
}
