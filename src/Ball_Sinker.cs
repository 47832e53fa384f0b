/*
 * Gives a pitch that rises and then drops onto endPoint. pitch picks a total flight time and a
 * rise phase, and sets a forward speed that covers flyDistance in that time. It then solves a
 * constant acceleration that places the ball at endPoint when the fall phase ends. FixedUpdate
 * adds that acceleration only between upFlyTime and flyTime after startTime. hit maps the swing
 * gesture to a kind for checkIsHitted and, on contact, to a good, normal or bad hit.
 */
using UnityEngine;

public class Ball_Sinker : Ball {
	
	private float upFlyTime;			//垂直上扬时间
	private float downFlyTime;		//垂直下降时间
	
	public override void pitch(Transform endPoint, Transform startPoint){
		pitchType = PITCH_TYPE.slider;
		state = BallState.pitched;
		// The 1.2–1.5 s range is cut by deflectionFlytime, and the rise takes 0.8–1.0 s of it, so
		// the fall phase that divides the accelerations can be short.
		flyTime = Random.Range(1.2f, 1.5f) - deflectionFlytime;
		upFlyTime = Random.Range(0.8f, 1.0f);
		downFlyTime = flyTime - upFlyTime; 
		
		startVelocity.x = 0;
		startVelocity.y = Random.Range(0.4f, 0.8f);
		startVelocity.z = flyDistance / flyTime;
		
		/// a = 2 * 横向移动距离x／(下降时间平方td2)
		flyAccelerate.x = (float)(endPoint.position.x - startPoint.position.x ) * 2 / (downFlyTime * downFlyTime);
		// Solves y = v*(tu+td) + a*td²/2 for a; a height gap of -1, v 0.5, tu 0.9 and td 0.4 give
		// (-1-0.45-0.2)*2/0.16 = -20.625.
		flyAccelerate.y = (endPoint.position.y - startPoint.position.y - (startVelocity.y)*upFlyTime - (startVelocity.y)*downFlyTime) * 2 / (downFlyTime * downFlyTime);
		flyAccelerate.z = 0;
		
		startRotation = new Vector3(0, 0, 270);
		startTorque = new Vector3(18, 0, 0);
		
		pitchBall();
	}
	
	public override HitResult hit(HitInfo hitInfo, int index) {
		// -1 for the left curve that hits it best, 0 for straight swings, 1 for the others and
		// unknown gestures; passed to checkIsHitted as the swing kind.
		int hitType = 0;
		switch (hitInfo.gestureType){
			case GestureType.SlowLine: hitType = 0; break;
			case GestureType.Fastline: hitType = 0; break;
			case GestureType.left_curve: hitType = -1; break;
			case GestureType.right_curve: hitType = 1; break;
			case GestureType.reverse: hitType = 1; break;
			default: hitType = 1; break;
		}
		
		if(!checkIsHitted(hitInfo, index, hitType)){
			this.hitType = HitType.strike;
			return HitResult.strike;
		}
		
		state = BallState.hitted;
		
		switch (hitInfo.gestureType){
			case GestureType.SlowLine: return hitNormal(hitInfo, index);
			case GestureType.Fastline: return hitNormal(hitInfo, index);
			case GestureType.left_curve: return hitGood(hitInfo, index);
			case GestureType.right_curve: return hitBad(hitInfo);
			case GestureType.reverse:  return hitBad(hitInfo);
			default:  return hitBad(hitInfo);
		}
	}
	
	void FixedUpdate() {
		if(state == BallState.pitched){
			ballPitchBehaviour();
		}
	}
	/// <summary>
	/// During the rise, no acceleration is added, so the ball keeps its start velocity; the force
	/// stops at flyTime.
	/// </summary>
	public void ballPitchBehaviour(){
		if(Time.time - startTime > upFlyTime 
			&& Time.time - startTime < flyTime) {
			rigidbody.AddForce(flyAccelerate, ForceMode.Acceleration);
		}
	}
}
