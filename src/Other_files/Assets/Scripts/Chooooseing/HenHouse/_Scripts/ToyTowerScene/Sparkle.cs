/*
 * Spins and scales one pooled sparkle for a random lifetime and then despawns it. Nothing happens
 * until StartSparkle sets the timer.
 */
using UnityEngine;
using PathologicalGames;

public class Sparkle : MonoBehaviour
{
	public float rotSpeedMin;
	public float rotSpeedMax;
	private float rotSpeed;
	private TweenDaddy tweenDaddy;
	
	public float durationMin;
	public float durationMax;

	public float scaleMultiplierMin;
	public float scaleMultiplierMax;
	private float scaleMultiplier;
	
	private float duration;
	private float timer;
	
//----------------------------------------------------
	void Awake ()
	{
		tweenDaddy = FindObjectOfType(typeof(TweenDaddy)) as TweenDaddy;
	}
	
//----------------------------------------------------
	public void StartSparkle ()
	{
		scaleMultiplier = Random.Range(scaleMultiplierMin, scaleMultiplierMax);
		rotSpeed = Random.Range(rotSpeedMin, rotSpeedMax);

		duration = Random.Range(durationMin, durationMax);
		timer = duration;
	}
	
//----------------------------------------------------
	void Update ()
	{
		if(timer > 0)
		{
			timer -= Time.deltaTime;
			// The clamp keeps the curve input from going below 0 on the final frame.
			if(timer < 0) {timer = 0;}
			
			Vector3 angles = transform.localEulerAngles;
			angles.z += rotSpeed * Time.deltaTime;
			transform.localEulerAngles = angles;
			
			// The curve is sampled from 1 down to 0 as time runs out. With a duration of 2 and 0.5
			// left, it is sampled at 0.25.
			float ratio = timer / duration;
			float eval = tweenDaddy.sparkleScaleCurve.Evaluate(ratio);
			eval *= scaleMultiplier;
			transform.localScale = new Vector3(eval, eval, 1f);
			
			if(timer <= 0)
			{
				PoolManager.Pools["Christmas"].Despawn(transform);
			}
		}
	}
}
