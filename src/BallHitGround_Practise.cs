/*
 * Solid collider that records its result when a Ball first hits it while the shared result is
 * NO_HIT. It then sets the fielder's ballHitGroundFlag, points the camera at the rolling ball and
 * reports a score of 1 after one second. While that flag is set and the ball is active,
 * FixedUpdate brakes the ball each physics step, and Update stops it and clears the flag once it
 * slows down.
 */
using UnityEngine;

public class BallHitGround_Practise : MonoBehaviour 
{
	public CT_Balls ct_balls;
	public CT_Game ct_game;
	public CT_Camera ct_camera;
	public BallHitResult hitResult;
    public CT_Fielder_Practise ct_fielder;

	void OnCollisionEnter(Collision collision) 
	{
		if (collision.gameObject.GetComponent<Ball>() != null 
			&& ct_balls.ballHitResult == BallHitResult.NO_HIT){
			ct_balls.ballHitResult = this.hitResult;

            // This flag is the switch that turns on both the braking in FixedUpdate and the stop
            // check in Update.
            ct_fielder.ballHitGroundFlag = true;

			ct_camera.curBall = ct_balls.ball.transform;
			ct_camera.ballRoll(ct_balls.ct_ball.gameObject);
			Invoke ("score", 1.0f);
		}
	}

	private void score(){
			ct_game.score(1);//1_card
	}

    void FixedUpdate()
    {
        if (ct_fielder.ballHitGroundFlag && ct_balls.ball.gameObject.active)
        {
            Vector3 vel = ct_balls.ball.rigidbody.velocity;
            // The acceleration opposes the velocity at half strength on x and 1.1 times on z, e.g.
            // velocity (4,0,-10) gives (-2,0,11); y is left at 0, so gravity still acts.
            Vector3 dir = new Vector3(-vel.x * 0.5f, 0, -vel.z * 1.1f);
            ct_balls.ball.rigidbody.AddForce(dir, ForceMode.Acceleration);
        }
    }

    void Update()
    {
        if (ct_fielder.ballHitGroundFlag && ct_balls.ball.gameObject.active)
        {
            // Once the z speed is below 0.5, the ball is zeroed and the flag cleared, which idles
            // both loops.
            if (Mathf.Abs(ct_balls.ball.rigidbody.velocity.z) < 0.5f)
            {
                if (Mathf.Abs(ct_balls.ball.rigidbody.velocity.z) < 1f)
                {
                    ct_fielder.ballHitGroundFlag = false;
                    ct_balls.ball.rigidbody.velocity = Vector3.zero;
                }
            }
        }
    }
}
