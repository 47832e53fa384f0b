/*
 * Handles a Ball striking this collider while ct_balls reads NO_HIT and the fielder is neither
 * throwing nor saving. It stores hitResult, spawns an orgSpark copy for crash results and sets the
 * fielder's speedDown. On a first-time game always, and otherwise only for a hit while the game
 * state is hitted, the camera follows the rolling ball and the fielder pauses and then picks it
 * up. That pickup is delayed if ballHitGroundPause is set. While speedDown is set, FixedUpdate
 * brakes the ball and Update halts it once its z speed drops under 0.5.
 */
using UnityEngine;

public class BallHitGround : MonoBehaviour {
	
	public CT_Balls ct_balls;
	public CT_Game ct_game;
	public CT_Camera ct_camera;
	public GameObject orgSpark;
	private GameObject spark;
	public CT_Fielder_Classical ct_fielder;
	public BallHitResult hitResult;
    void OnCollisionEnter(Collision collision) {
	
      if(ct_fielder.throwFlag==false && collision.gameObject.GetComponent<Ball>()!=null && 
		 		ct_balls.ballHitResult==BallHitResult.NO_HIT && ct_fielder.getSaveBall()==false)

	  {
	ct_balls.ballHitResult=hitResult;
	
		if(hitResult==BallHitResult.crash && orgSpark!=null)
		{
			spark=Instantiate(orgSpark) as GameObject;
			spark.transform.position=collision.transform.position;
		}
	 ct_fielder.speedDown=true;
	  if(!GameData.isFirstTime)
	  {
		  
	 		 if(ct_balls.ballHitResult==BallHitResult.hit && ct_game.state==CT_Game.GameState.hitted)
	 		 {
			  ct_camera.curBall=ct_balls.ball.transform;
			  
			  
			  ct_camera.ballRoll(ct_balls.ct_ball.gameObject);
			  
			  ct_fielder.pauseFielder();
			  if(ct_fielder.ballHitGroundPause)
			  {
				 Invoke("fielderPickBall",0.3f);
			  }
			  else
			  {
				 fielderPickBall();
			  }
	
	  		}
	  }
	  else
	  {
		  	 	
				  ct_camera.curBall=ct_balls.ball.transform;
				  ct_camera.ballRoll(ct_balls.ct_ball.gameObject);
				  ct_fielder.pauseFielder();
				  if(ct_fielder.ballHitGroundPause)
				  {
					 Invoke("fielderPickBall",0.4f);
				  }
				  else
				  {
					 fielderPickBall();
				  }
	
	  }
 	
	  
        
    }
}

	private void fielderPickBall(){
		ct_fielder.pickBall();
		ct_fielder.setPickBallFlag(true);
	}
	
	private void FixedUpdate() {
      
		if (ct_fielder.speedDown==true && ct_balls.ball.gameObject.active==true) {
			Vector3 nmSpee=ct_balls.ball.rigidbody.velocity;
			// Brakes against horizontal velocity, 0.5 times on x and 1.1 times on z: a velocity of
			// (4, y, 10) gives an acceleration of (-2, 0, -11).
			Vector3 nmFor=new Vector3(-nmSpee.x*0.5f,0,-nmSpee.z*1.1f);	
		
			ct_balls.ball.rigidbody.AddForce(nmFor, ForceMode.Acceleration);
		
  	}
		
	}
	private void Update() {
		
		if (ct_fielder.speedDown==true && ct_balls.ball.gameObject.active==true) {
		
			if (Mathf.Abs(ct_balls.ball.rigidbody.velocity.z) < 0.5f) {
			
			if(Mathf.Abs(ct_balls.ball.rigidbody.velocity.z) < 1.0f)
			{
				
				ct_fielder.speedDown=false;
				ct_balls.ball.rigidbody.velocity=new Vector3(0,0,0);
			}
			} 
		
	}

}

}
