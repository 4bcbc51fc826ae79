/*
 * Moves one snowflake of a SnowField. Each fixed step it eases alpha toward desiredAlpha, spins,
 * falls at the field's speed and drifts with random gusts and sideways movement. Leaving the band
 * that reaches from the horizon line up to 1820 units above it respawns the flake through Reset.
 * Drifting more than 1400 units to either side of the camera moves the flake 2800 units the other
 * way.
 */
using UnityEngine;

public class Snowflake : MonoBehaviour {

	public GameObject myCamera;
	public float minScale;
	public float maxScale;
	public float maxSpinSpeed;
	public float speed;

	public SnowField snowField;

	float spinSpeed;
	float rotation;
	Vector2 velocity;
    private Vector2 desiredVelocity;
	float yStartPosition;
	public float extraMovementX;
	public float initialScale;
	bool isSprite; //instead of svg
	public float desiredAlpha = 1.0f;
	float fadeSpeed = 3.0f;
	float minScreenHeight = 1720;
	float maxScreenHeight = 1820;

	// Use this for initialization
	void Awake () {
		// Decided once; UpdateFade reads and writes the colour on whichever renderer this check
		// picks.
		if (this.gameObject.GetComponent<tk2dSprite>() != null) {
			isSprite = true;		
		}
	}

	public void Reset(bool fromUpdate, bool goneOffTopOfScreen)
	{
		float xPos = myCamera.transform.position.x + Random.Range(-1400, 1400);
		// The first spawn can be anywhere from the horizon line up to 1720 units above it.
		float yPos = Random.Range(snowField.horizonLine, snowField.horizonLine + minScreenHeight);
		if (fromUpdate)
		{
			// Respawns from FixedUpdate land in the band just above that, 1720 to 1820 when
			// horizonLine is 0.
			yPos = Random.Range(snowField.horizonLine + minScreenHeight, snowField.horizonLine + maxScreenHeight);
			if (goneOffTopOfScreen)
			{
				// A flake that rose off the top comes back low instead, 0 to 100 when horizonLine
				// is 0.
				yPos -= minScreenHeight;
			}
		}
		transform.localPosition = new Vector3(xPos, yPos, transform.localPosition.z);		
		rotation = Random.Range(0.0f, 6.2831855f);
		spinSpeed = Random.Range(-maxSpinSpeed, maxSpinSpeed);
		velocity.x = 0.0f;
		velocity.y = 0.0f;
		float s = Random.Range(minScale, maxScale);
		s *= initialScale;
		s = minScale;
		transform.localScale = new Vector3(s, s, s);
		desiredVelocity = velocity;
		gameObject.SetActive(true);
	}

	void UpdateFade()
	{
		Color c;
		if (isSprite)
		{
			c = this.gameObject.GetComponent<tk2dSprite>().color;		
		}
		else
		{
			c = this.gameObject.GetComponent<SVGImporter.SVGRenderer>().color;		
		}

		if (desiredAlpha < c.a)
		{
			c.a -= fadeSpeed * Time.deltaTime;
			if (c.a < 0.0f)
			{
				c.a = 0.0f;
			}
			if (isSprite)
			{
				this.gameObject.GetComponent<tk2dSprite>().color = c;		
			}
			else
			{
				this.gameObject.GetComponent<SVGImporter.SVGRenderer>().color = c;		
			}
			if (c.a <= 0.0f)
			{
				// A fully faded flake deactivates itself, which also stops its FixedUpdate.
				gameObject.SetActive(false);		
			}
		}
		else if (desiredAlpha > c.a)
		{
			c.a += fadeSpeed * Time.deltaTime;
			if (c.a > 1.0f)
			{
				c.a = 1.0f;
			}
			if (isSprite)
			{
				this.gameObject.GetComponent<tk2dSprite>().color = c;		
			}
			else
			{
				this.gameObject.GetComponent<SVGImporter.SVGRenderer>().color = c;		
			}

		}
	}

	public void FadeIn(float inAlpha)
	{
		// The flake must be active again, because one faded to zero is inactive and could not
		// raise its alpha.
		if (!gameObject.activeInHierarchy)
		{
			gameObject.SetActive(true);				
		}
		desiredAlpha = inAlpha;
	}

	void FixedUpdate () {
		UpdateFade();
		// Time.deltaTime / 0.016 scales per-step values to a 0.016 s step; limit is 200 at 0.016 s
		// and 100 at 0.032 s.
		int limit = (int)(200 / (Time.deltaTime / 0.016f));
		if (Gardadex_Utils.GetRand(limit) == 0)
		{
			desiredVelocity.x = Gardadex_Utils.GetRandBetween(-8.8f, 8.8f);	
			desiredVelocity.y = Gardadex_Utils.GetRandBetween(-4.0f, 4.0f);
            // This shift puts the vertical gust range at 0 to 8, so gusts only push upward against
            // the fall.
            desiredVelocity.y += 4;
		}
		Gardadex_Utils.IncrementLoop(ref rotation, spinSpeed * (Time.deltaTime / 0.016f), 0.0f, 6.2831855f);
		gameObject.transform.localEulerAngles = new Vector3(0.0f, 0.0f, rotation * Mathf.Rad2Deg);

		Vector3 p = gameObject.transform.localPosition;
		p.y -= snowField.speed * snowField.snowFieldsManager.speedMultiplier * (Time.deltaTime / 0.016f);
        // Velocity closes 0.4% of the gap to desiredVelocity each step while the target decays, so
        // gusts rise and fade smoothly.
        velocity.x += (desiredVelocity.x - velocity.x) * 0.004f;
        velocity.y += (desiredVelocity.y - velocity.y) * 0.004f;
        desiredVelocity.x *= 0.98f;
        desiredVelocity.y *= 0.96f;
		p.x += velocity.x * snowField.snowFieldsManager.speedMultiplier;
		p.y += velocity.y;
		p.x += extraMovementX * snowField.sidewaysMovementMultiplier;

		if (p.y < snowField.horizonLine)
		{
			Reset(true, false);	
		}
		else if (p.y > snowField.horizonLine + maxScreenHeight)
		{
			Reset(true, true);
		}
		else
		{
			gameObject.transform.localPosition = p;
			float distance = 1400;
			p = gameObject.transform.position;
			if (p.x < myCamera.transform.position.x - distance)
			{
				p.x += distance * 2.0f;
			}
			else if (p.x > myCamera.transform.position.x + distance)
			{
				p.x -= distance * 2.0f;
			}
			gameObject.transform.position = p;
		}
	}

	public void StartSidewaysMovement()
	{
		// The negative factor makes a positive moveRatio push the flakes toward negative x.
		extraMovementX = snowField.moveRatio * -15.0f;
	}

	public void StopSidewaysMovement()
	{
		extraMovementX = 0.0f;
	}




}
