/*
 * Drives one or two Spine skeletons through a looping idle, one-shot animations that fall back to
 * idle, and random blinks. The first Update records each skeleton's current animation as its idle.
 * A countdown, set from the track's remaining time, restores idle when it runs out.
 */
using UnityEngine;
using System.Collections;

/// <summary>
/// MB for a spine animation thing that responds to taps
/// </summary>
public class AnimatedThing : MonoBehaviour {
	public SkeletonAnimation skeletonAnimation;
	public SkeletonAnimation skeletonAnimation2;
	float timer = 0f;
	float blinkTimer = 0f;
	bool idleSet = false;
	string idleAnim;
	string idleAnim2;

	public float blinkMinGap;
	public float blinkMaxGap;

	// Use this for initialization
	void Start() {

	}
	
	// Update is called once per frame
	void Update () {
		if (skeletonAnimation == null)
			return;
		if (!idleSet) {
			idleSet = true;
			skeletonAnimation.loop = true;
			// Any name passed to SetIdleAnimation before this first Update is overwritten here.
			idleAnim = skeletonAnimation.AnimationName;
			if (skeletonAnimation2 != null) {
				skeletonAnimation2.loop = true;
				idleAnim2 = skeletonAnimation2.AnimationName;
			}
		}
		UpdateBlink ();
		if (timer > 0f) {
			timer -= Time.deltaTime;
			if (timer <= 0f) {
				skeletonAnimation.loop = true;
				skeletonAnimation.AnimationName = idleAnim;
				if (skeletonAnimation2 != null) {
					skeletonAnimation2.loop = true;
					skeletonAnimation2.AnimationName = idleAnim2;
				}
			}
		}

	}
	void UpdateBlink() {
		if (blinkMaxGap <= 0f)
			return;
		blinkTimer -= Time.deltaTime;
		if (blinkTimer <= 0f) {
			Blink ();
			// Adding rather than resetting keeps the overshoot: at -0.02 with a draw of 1.5, the
			// next blink comes in 1.48 seconds.
			blinkTimer += UnityEngine.Random.Range (blinkMinGap, blinkMaxGap);
		}
	}
	public void SetAnimation(string inAnim) {
		skeletonAnimation.AnimationName = inAnim;
		if (skeletonAnimation2 != null) {
			skeletonAnimation2.AnimationName = inAnim;
		}
	}
	public void SetIdleAnimation(string inAnim) {
		// Only the first skeleton's idle changes; the second returns to the name recorded at the
		// first Update.
		idleAnim = inAnim;
	}
	public void PlayAnimationOnceSoon(string inAnim, float delay) {
		StartCoroutine (PlayAnimationOnceSoonCo (inAnim, delay));
	}

	IEnumerator PlayAnimationOnceSoonCo(string inAnim, float delay) {
		yield return new WaitForSeconds (delay);
		PlayAnimationOnceAndReturnToIdleAnim (inAnim);
	}
	public void PlayAnimationOnceAndReturnToIdleAnim(string inAnim) {
		skeletonAnimation.AnimationName = inAnim;

		// With endTime 2 and time 0, idle returns after 2 seconds.
		timer = skeletonAnimation.state.GetCurrent(0).endTime - skeletonAnimation.state.GetCurrent(0).time;

		if (skeletonAnimation2 != null) {
			skeletonAnimation2.AnimationName = inAnim;
		}

	}
	void Blink() {
		skeletonAnimation.state.AddAnimation (1, "hen blink", false, 0f);
	}

	public void OnTapMsg() {
		OnTapMsg (null);
	} 
	public void OnTapMsg(GameObject infoGO) {}
}
