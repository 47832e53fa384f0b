/*
 * Turns the first Ball to reach this trigger into a fixed hit result. It stores hitResult on
 * ct_balls, shows a copy of orgeffect where the ball is, stops the ball and scores 4. Start makes
 * the one effect copy that every hit reuses, and score hides it 0.4 s after each hit.
 */
using UnityEngine;

public class BallHitCrash : MonoBehaviour {
	
	public CT_Balls ct_balls;
	public CT_Game ct_game;
	public BallHitResult hitResult;
	public GameObject orgeffect;
	public GameObject effect;
	public CT_Fielder_Classical ct_fielder;
	public CT_Camera ct_camera;
	void Start(){
	effect=(GameObject)Instantiate(orgeffect);
	effect.SetActiveRecursively(false);
	}
    void OnTriggerEnter(Collider collision) {
      // NO_HIT is the gate: writing hitResult below makes every later call skip, so one result
      // scores once.
      if((collision.gameObject.GetComponent<Ball>()!=null) && ct_balls.ballHitResult==BallHitResult.NO_HIT)
	 {
	  ct_balls.ballHitResult=hitResult;
	  effect.transform.position=collision.transform.position;
	  effect.SetActiveRecursively(true);
	  collision.rigidbody.useGravity=false;
	  collision.transform.position=new Vector3(collision.transform.position.x,
	    													collision.transform.position.y,
															collision.transform.position.z-5.0f);
	  collision.rigidbody.velocity=Vector3.zero;
	  ct_camera.hideCamera();
	 ct_fielder.pauseFielder();
	  ct_game.score(4);
	 Invoke("score",0.4f);
		}
    }
	void OnTriggerStay(Collider collision) {
	
	// Runs the same steps as OnTriggerEnter for a Ball that is already inside when the result
	// returns to NO_HIT.
	if((collision.gameObject.GetComponent<Ball>()!=null) && ct_balls.ballHitResult==BallHitResult.NO_HIT)
	 {
	ct_balls.ballHitResult=hitResult;
	  effect.transform.position=collision.transform.position;
	  effect.SetActiveRecursively(true);
	  collision.rigidbody.useGravity=false;
	  collision.transform.position=new Vector3(collision.transform.position.x,
	    													collision.transform.position.y,
															collision.transform.position.z-5.0f);
	  collision.rigidbody.velocity=Vector3.zero;
	 ct_camera.hideCamera();
	 ct_fielder.pauseFielder();
	  ct_game.score(4);
	 Invoke("score",0.4f);
		}
	
    }
	void score(){
	effect.SetActiveRecursively(false);
	}
}
