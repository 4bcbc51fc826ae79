/*
 * Fades one light sprite in and out on random timers while active. Update flips between on and off
 * when the timer runs out and sets a target alpha. FixedUpdate steps the sprite alpha by 0.1
 * toward that target, clamped to 0 and maxAlpha. TurnOff stops the timers and fades to 0, and
 * SetActive restarts with the light fading out.
 */
using UnityEngine;

public class GlowingLight : MonoBehaviour 
{
	public enum Colour
	{
		kRed,
		kYellow,
		kOrange,
		kPink
	};
	public Colour colour;
	private float minTimeOn = 0.5f;
	private float maxTimeOn = 2.0f;
	private float minTimeOff = 1.2f;
	private float maxTimeOff = 4.0f;
	private float fadeSpeed = 0.1f;
	public float maxAlpha = 0.7f;
	private float desiredAlpha;
	private bool isOn;
	public bool isActive;
	private float timer;
	private tk2dSprite sprite;

	void Awake ()
	{
		sprite = gameObject.GetComponent<tk2dSprite> ();
	}

	public void TurnOff ()
	{
		isActive = false;
		desiredAlpha = 0.0f;
	}

	public void SetActive ()
	{
		isActive = true;
		isOn = false;
		timer = Random.Range (minTimeOn, maxTimeOn);
		desiredAlpha = 0.0f;
	}

	void FixedUpdate () 
	{
		Color col = sprite.color;

		// Going from 0 to the default 0.7 takes 7 fixed steps.
		if (desiredAlpha < col.a)
		{
			col.a -= fadeSpeed;
			if (col.a < 0.0f)
				col.a = 0.0f;
			sprite.color = col;
		}
		else if (desiredAlpha > col.a)
		{
			col.a += fadeSpeed;
			if (col.a > maxAlpha)
				col.a = maxAlpha;
			sprite.color = col;
		}
	}

	void Update () 
	{
		if (!isActive)
			return;

		timer -= Time.deltaTime;

		if (isOn)
		{
			if (timer <= 0.0f)
			{
				isOn = false;
				timer = Random.Range (minTimeOn, maxTimeOn);
				desiredAlpha = 0.0f;
			}
		}
		else
		{
			if (timer <= 0.0f)
			{
				isOn = true;
				// The timer set here times the lit spell, so a light stays lit for 1.2 to 4
				// seconds and dark for 0.5 to 2 seconds.
				timer = Random.Range (minTimeOff, maxTimeOff);
				desiredAlpha = maxAlpha;
			}
		}
	}
}
