/*
 * Gives a pitch that drifts right and then breaks toward endPoint, using the same two-phase scheme
 * as the sinker but on the x axis. FixedUpdate adds the acceleration only after leftFlyTime and
 * until flyTime. hit gives the gestures different kinds for checkIsHitted than the sinker does: -1
 * for straight swings and 0 for reverse. On contact it returns the same outcomes per gesture.
 */
using UnityEngine;

public class Ball_Slider : Ball {
	
	private float rightFlyTime;		//向右飞行时间
	private float leftFlyTime;		//向左下降时间
	
	public override void pitch(Transform endPoint, Transform startPoint){
		pitchType = PITCH_TYPE.slider;
		state = BallState.pitched;
		flyTime = Random.Range(1.2f, 1.5f) - deflectionFlytime;
		leftFlyTime = Random.Range(0.8f, 1.0f);
		rightFlyTime = flyTime - leftFlyTime; 
		
		startVelocity.x = Random.Range(0.4f, 0.8f);
		startVelocity.y = 0;
		startVelocity.z = flyDistance / flyTime;
		
		/// a = 横向移动瞬间速度v／　｜横向移动距离x／(下降时间平方td2)
		flyAccelerate.x = (endPoint.position.x - startPoint.position.x-(startVelocity.x)*leftFlyTime-(startVelocity.x)*rightFlyTime) * 2 / (rightFlyTime * rightFlyTime);
		flyAccelerate.y = (float)(endPoint.position.y - startPoint.position.y ) / (rightFlyTime * rightFlyTime);
		flyAccelerate.z = 0;
		
		startRotation = new Vector3(0, 0, 270);
		startTorque = new Vector3(18, 0, 0);
		
		pitchBall();
	}
	
	public override HitResult hit(HitInfo hitInfo, int index) {
		int hitType = 0;
		switch (hitInfo.gestureType){
			case GestureType.SlowLine: hitType = -1; break;
			case GestureType.Fastline: hitType = -1; break;
			case GestureType.left_curve: hitType = 1; break;
			case GestureType.right_curve: hitType = 1; break;
			case GestureType.reverse: hitType = 0; break;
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
	/// The window is open only between leftFlyTime and flyTime after startTime, so the first phase
	/// flies at the sideways start speed alone.
	/// </summary>
	public void ballPitchBehaviour(){
		if(Time.time - startTime > leftFlyTime 
			&& Time.time - startTime < flyTime) {
			rigidbody.AddForce(flyAccelerate, ForceMode.Acceleration);
		}
	}
}
