/*
 * Drives pitcher and hitter animations and gives the hitter a shadow. Start clones shadowPre under
 * the hitter at its x and z. Each other method plays one named clip: once for pitches and swings,
 * looping for celebrations. Most of them first stop whatever is playing.
 */
using UnityEngine;

public class CT_Player : MonoBehaviour {
	public GameObject pitcher;
	public GameObject hitter;
	public GameObject shadow;
	public GameObject shadowPre;
	
	private void Start() {
		shadow = Instantiate(shadowPre) as GameObject;
		// Parenting makes the shadow follow the hitter. Its y is then fixed at 0.1 whatever the
		// hitter's height.
		shadow.transform.parent = hitter.transform;
		shadow.transform.position = hitter.transform.position;
		shadow.transform.position = new Vector3(shadow.transform.position.x, 0.1f, shadow.transform.position.z);
	}
	
	public void pitcherPitch(){
		pitcher.animation.Stop();
		pitcher.animation.Play("idle");
		pitcher.animation.wrapMode = WrapMode.Once;
	}
	public void pitcherPitchQte1(){
		pitcher.animation.Stop();
		pitcher.animation.Play("pitchQte1");
		pitcher.animation.wrapMode = WrapMode.Once;
	}
	public void pitcherPitchQte2(){
		pitcher.animation.Stop();
		pitcher.animation.Play("pitchQte2");
		pitcher.animation.wrapMode = WrapMode.Once;
	}
	
	public void hitterPrepare(){
		hitter.animation.Play("prepare");
		hitter.animation.wrapMode = WrapMode.Once;
	}
	
	public void hitterHitMiddle(){
		hitter.animation.Stop();
		hitter.animation.wrapMode = WrapMode.Once;
		hitter.animation.Play("hit_middle");
	}
	public void hitterHitMiddleQte(){
		hitter.animation.Stop();
		hitter.animation.wrapMode = WrapMode.Once;
		hitter.animation.Play("hit_middle_qte");
	}
	public void hitterHitForwardClone(){
		hitter.animation.Stop();
		hitter.animation["hit_forward"].speed = 0.1f;
		hitter.animation.Play("hit_forwardClone");
		hitter.animation.wrapMode = WrapMode.Once;
	}
	public void hitterHitForward(){
		hitter.animation.Stop();
		hitter.animation.Play("hit_forward");
		hitter.animation.wrapMode = WrapMode.Once;
	}
	public void hitterHitBelow(){
		hitter.animation.Stop();
		hitter.animation.wrapMode = WrapMode.Once;
		hitter.animation.Play("hit_below");
	}
	public void hitterCelebrate() {
		// Loop keeps the celebration running until another call replaces it.
		hitter.animation.wrapMode = WrapMode.Loop;
		hitter.animation.Play("celebrate");
	}
	public void hitterCelebrateGood() {
		hitter.animation.wrapMode = WrapMode.Loop;
		hitter.animation.Play("celebrate_good");
	}
}
