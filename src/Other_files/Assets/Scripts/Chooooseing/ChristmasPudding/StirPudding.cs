/*
 * Turns the tap button's tapValue into stirring speeds each frame. The characters and their spoons
 * speed up only while their animation is "sc3_idle", and the pudding and milk frame timing follows
 * the same value. Chocolate splashes fire after a random cooldown when tapping is fast and the
 * pudding is more than 60% full.
 */
using UnityEngine;

public class StirPudding : MonoBehaviour
{
	public SplashBlobs splashBlobs;
	public RisingPudding risingPudding;
	public Character evdavio;
	public Character george;
	public SkeletonAnimation evdavioSpoon;
	public SkeletonAnimation georgeSpoon;
	public TapButton tapButton;
	public SimpleSpriteAnimation puddingAnim;
	public SimpleSpriteAnimation milkLayer;
	public SimpleSpriteAnimation chocSplash;
	public float animSpeedMin;
	public float animSpeedMax;
	private float animSpeedRange;
	public float puddingAnimSpeedMin;
	public float puddingAnimSpeedMax;
	private float puddingAnimSpeedRange;
	
	private float timeTilNextSplash;
	public float timeTweenSplashedMin;
	public float timeTweenSplashedMax;
	
//----------------------------------------------------
	void Start ()
	{
		// The ranges are computed once here, so min or max values changed after Start have no
		// effect.
		animSpeedRange = animSpeedMax - animSpeedMin;
		puddingAnimSpeedRange = puddingAnimSpeedMax - puddingAnimSpeedMin;
	}

//----------------------------------------------------
	void Update ()
	{
		// Linear mapping: with min 0.5, max 1.5 and tapValue 0.25, the speed is 0.5 + 1.0 × 0.25 =
		// 0.75.
		float newAnimSpeed = animSpeedRange * tapButton.tapValue;
		newAnimSpeed += animSpeedMin;
		if(tapButton.tapValue <= 0)
		{
			newAnimSpeed = 0;
		}
		
		if(evdavio.skeletonAnimation.AnimationName == "sc3_idle")
		{
			evdavio.SetAnimSpeed(newAnimSpeed);
			evdavioSpoon.timeScale = newAnimSpeed;
		}
		if(george.skeletonAnimation.AnimationName == "sc3_idle")
		{
			george.SetAnimSpeed(newAnimSpeed);
			georgeSpoon.timeScale = newAnimSpeed;
		}
		
		float newPuddingSpeed = puddingAnimSpeedRange * tapButton.tapValue;
		newPuddingSpeed += puddingAnimSpeedMin;
		if(tapButton.tapValue <= 0)
		{
			// When there is no tapping, a value of 10000, far outside the configured range, goes
			// to both frame animations.
			newPuddingSpeed = 10000;
		}
		puddingAnim.SetTimeTweenframes(newPuddingSpeed);
		milkLayer.SetTimeTweenframes(newPuddingSpeed);
		
		
		// While the cooldown is running no splash can start, even if all the other conditions are
		// met.
		if(timeTilNextSplash > 0)
		{
			timeTilNextSplash -= Time.deltaTime;
		}
		else if(tapButton.tapValue > 0.5f && !chocSplash.isActive && risingPudding.fillLevel > 0.6f)
		{
			chocSplash.Play();
			timeTilNextSplash = Random.Range(timeTweenSplashedMin, timeTweenSplashedMax);
			
			// The integer Random.Range(0,2) returns 0 or 1, so about half of all splashes add a
			// blob.
			if(Random.Range(0,2) == 0)
			{
				splashBlobs.AddOne();
			}
		}
	}
}
