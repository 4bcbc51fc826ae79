/*
 * Turns a character's head toward a followed object by horizontal distance. When the object is
 * between distanceForHeadSwitch and 420 units on the other side, the head switches. The character
 * then gets the matching look idle and plays the turn animation once. After each switch a random
 * cooldown must run out.
 */
using UnityEngine;
using System.Collections.Generic;

public class HeadFollow : MonoBehaviour {

	public Character character;

	public GameObject objectToFollow;
	public List<GameObject> possibleObjects;

	public float distanceForHeadSwitch = 50;
	public float minTimeBetweenSwitches =1.0f;
	private float lastSwitchTimer;

	/// <summary>
	/// Objects more than 420 units away never cause a switch.
	/// </summary>
	private float maxDistanceForHeadSwitch = 420;

	public  enum HeadDirection
	{
		Left,
		Right
	};
	
	public  HeadDirection headDirection;

	private Vector3 startScale;

	// Use this for initialization
	void Awake () {
		startScale = transform.localScale;
	}

	void Start()
	{

	}

	private void SetNewHeadDirection()
	{
		// The idle is set first so the one-shot turn returns to the new look pose.
		if ( headDirection == HeadDirection.Left )
		{
			character.SetIdleAnimation( character.characterInformation.animIdleLookLeft );
			character.PlayAnimationOnceAndReturnToIdleAnim( character.characterInformation.animRightToLeft );
		}
		else
		{
			character.SetIdleAnimation( character.characterInformation.animIdleLookRight );
			character.PlayAnimationOnceAndReturnToIdleAnim( character.characterInformation.animLeftToRight );
		}
	}

	void Update()
	{
		if ( objectToFollow != null )
		{
			if ( lastSwitchTimer > 0 )
			{
				lastSwitchTimer -= 1.0f * Time.deltaTime;
			}
			else
			{
				// Positive xDif means the object is to the right: 100 while facing left switches
				// right with the default 50.
				float xDif = objectToFollow.transform.localPosition.x - transform.localPosition.x;
				if ( headDirection == HeadDirection.Left )
				{
					if ( xDif >= distanceForHeadSwitch && xDif <= maxDistanceForHeadSwitch )
					{
						headDirection = HeadDirection.Right;
						// Cooldown of minTimeBetweenSwitches ±0.5, giving 0.5 to 1.5 seconds with
						// the default.
						lastSwitchTimer = UnityEngine.Random.Range( minTimeBetweenSwitches -0.5f  , minTimeBetweenSwitches + 0.5f );
						SetNewHeadDirection();
					}
				}
				else
				{
					if ( xDif <= -distanceForHeadSwitch && xDif >= -maxDistanceForHeadSwitch )
					{
						headDirection = HeadDirection.Left;
						lastSwitchTimer = UnityEngine.Random.Range( minTimeBetweenSwitches -0.5f  , minTimeBetweenSwitches + 0.5f );
						SetNewHeadDirection();

					}
				}
			}
			
		}
	}


}
