/*
 * Trigger zone that reacts to a Ball only while the shared ballHitResult on CT_Balls is still
 * NO_HIT, so the first zone to record a result wins until that value is reset. On a hit it stores
 * this zone's result, shows a reusable effect at the ball and freezes the ball. It then hides the
 * camera, reports a score of 4 to CT_Game and, 0.4 s later, turns the effect off again.
 */
using UnityEngine;

public class BallHitCrash_Practise : MonoBehaviour 
{
	public CT_Balls ct_balls;
	public CT_Game ct_game;
	public BallHitResult hitResult;
	public CT_Camera ct_camera;

    public GameObject orgeffect;
    public GameObject effect;
	
	// Use this for initialization
	void Start () {
		// The prefab is instantiated once and kept hidden, so every hit moves and re-shows this
		// same effect object.
		effect = (GameObject)(Instantiate (orgeffect));
        effect.SetActiveRecursively(false);
	}
	
	void OnTriggerEnter(Collider collision){
		if (collision.gameObject.GetComponent<Ball>() != null 
			&& ct_balls.ballHitResult == BallHitResult.NO_HIT)
		{

            ct_balls.ballHitResult = this.hitResult;

            effect.transform.position = collision.transform.position;
            effect.SetActiveRecursively(true);

            // With gravity off and velocity zeroed, the ball hangs where it is placed, 5 units
            // toward negative z from where it touched the zone.
            collision.rigidbody.useGravity = false;
            collision.transform.position = new Vector3(collision.transform.position.x,
                                                       collision.transform.position.y,
                                                       collision.transform.position.z - 5);
            collision.rigidbody.velocity = Vector3.zero;


			ct_camera.hideCamera();
			ct_game.score(4);//4_card
			// Invoke by name calls the private score method below, which only hides the effect and
			// adds no points.
			Invoke ("score", 0.4f);
		}
	}

	/// <summary>
	/// Repeats the enter logic, so a ball that was already inside the zone when the result returned
	/// to NO_HIT is still caught.
	/// </summary>
	void OnTriggerStay(Collider collision){
		if (collision.gameObject.GetComponent<Ball>() != null 
			&& ct_balls.ballHitResult == BallHitResult.NO_HIT)
		{
            ct_balls.ballHitResult = this.hitResult;

            effect.transform.position = collision.transform.position;
            effect.SetActiveRecursively(true);

            collision.rigidbody.useGravity = false;
            collision.transform.position = new Vector3(collision.transform.position.x,
                                                       collision.transform.position.y,
                                                       collision.transform.position.z - 5);
            collision.rigidbody.velocity = Vector3.zero;

			ct_camera.hideCamera();
			ct_game.score(4);//4_card
			Invoke ("score", 0.4f);

		}
	}

    /// <summary>
    /// Only hides the shared effect, because points were already reported in the trigger handlers.
    /// </summary>
    private void score()
    {
        effect.SetActiveRecursively(false);
    }
}
