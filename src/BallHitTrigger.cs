/*
 * Scores 4 for the first Ball to enter this trigger while ct_balls reads NO_HIT. It stores
 * hitResult first so that repeat calls skip, then stops the ball, without gravity, 5 units back
 * along z.
 */
using UnityEngine;

public class BallHitTrigger : MonoBehaviour {
	public CT_Balls ct_balls;
	public CT_Game ct_game;
	public BallHitResult hitResult;
    void OnTriggerEnter(Collider collision) {
     if((collision.gameObject.GetComponent<Ball>()!=null) && ct_balls.ballHitResult==BallHitResult.NO_HIT)
	 {
	 	ct_balls.ballHitResult=hitResult;
	  collision.rigidbody.useGravity=false;
	  collision.transform.position=new Vector3(collision.transform.position.x,
	    													collision.transform.position.y,
															collision.transform.position.z-5.0f);
	  collision.rigidbody.velocity=Vector3.zero;
	  score();
		}
    }
	/// <summary>
	/// Handles a Ball already inside the trigger once the result is NO_HIT again, using the same
	/// steps as OnTriggerEnter.
	/// </summary>
	void OnTriggerStay(Collider collision) {
	if((collision.gameObject.GetComponent<Ball>()!=null) && ct_balls.ballHitResult==BallHitResult.NO_HIT)
	 {
		
		ct_balls.ballHitResult=hitResult;
	  collision.rigidbody.useGravity=false;
	  collision.transform.position=new Vector3(collision.transform.position.x,
	    													collision.transform.position.y,
															collision.transform.position.z-5.0f);
	  collision.rigidbody.velocity=Vector3.zero;
	 
	 
	   score();
		}
	
    }
	void score(){
		
		ct_game.score(4);
		
		
		
	}
}
