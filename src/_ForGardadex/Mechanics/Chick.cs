/*
 * Moves a Spine-animated chick from a hen house down a row of stair objects to a wandering spot.
 * HopOnToSteps hops it out over stairs 0 to 2, where it waits. A tap sends it over stairs 2 to 4
 * and tells ChicksManager to release the next chick. Each hop is a per-step velocity arc that ends
 * when the chick drops to the next stair's world height. After the last stair it walks to a random
 * target and then wanders nearby with HOTween moves, flipping its x scale to face its way.
 * ResetAtStartOfScene restores the state and world position captured in Awake.
 */
using System;
using UnityEngine;
using Spine;

using Holoville.HOTween;
using Holoville.HOTween.Core;
using Holoville.HOTween.Plugins.Pre40;

public class Chick : MonoBehaviour
{
	public ChicksManager chicksManager;
	
	public enum State
	{
		HiddenInHenHouse,
		ComingOutOnToSteps,
		StandingOnSteps,
		HoppingDown ,
		WalkingIntoPosition,
		HangingAroundInFinalPosition
	}
	
	public State state;

	public SkeletonAnimation skeletonAnimation;

	
	public float xHopSpeed;

	public GameObject[] stairs;
	private int nextStair;

	public float startJumpVelocity;
	float jumpVelocity;
	public float gravity;
	
	public float walkSpeed;
	Vector3 walkDirection; // normalized but multiplied by walkSpeed
	
	/// <summary>
	/// Offset added to the base target height of -203.
	/// </summary>
	public float yTarget;
	
	State startState;
	
	Vector3 startPosition;
	
	Vector3 targetPosition;


	private string animIdleNoShadow = "idle no shadow";
	private string animWalk = "walk";
	private string animIdle = "idle";

	private float timeTilNextMove;
	public float minTimeTweenMoves;
	public float maxTimeTweenMoves;
	public float lastYpositionOnGround;


	/// <summary>
	/// Wander moves stay within ±5 units of the target height.
	/// </summary>
	private float yRangeMax = 5.0f;
	
	void Awake()
	{

		startState = state;

		startPosition = transform.position;
	}

	public void ResetAtStartOfScene()
	{

		state = startState;

		// Killing tweens keeps a running wander move from overwriting the restored position.
		HOTween.Kill(transform);
		transform.position = startPosition;

		skeletonAnimation.AnimationName = animIdleNoShadow;


		// Blinking stays off until the chick reaches its final spot.
		gameObject.GetComponent<BlinkingThing>().enabled = false;

		timeTilNextMove = UnityEngine.Random.Range( minTimeTweenMoves, maxTimeTweenMoves ); 

		nextStair = 0;
		// set back to right scale!
		transform.localScale = new Vector3( 1,1,1);

	}
	
	
	private void StandWaitingOnStep()
	{
		state = State.StandingOnSteps;
	}
	
	void WalkIntoPosition()
	{

		skeletonAnimation.AnimationName = animWalk;

		state = State.WalkingIntoPosition;
		// Target x is -174 ±140, that is -314 to -34; y is -203 + yTarget.
		targetPosition = new Vector3( -174, -203 + yTarget, transform.localPosition.z );
		targetPosition.x += UnityEngine.Random.Range(-140f,140f) ;

		// A step of length walkSpeed toward the target, applied once per fixed step.
		walkDirection = targetPosition - transform.localPosition;
		walkDirection.Normalize();
		walkDirection *= walkSpeed;
		
	}

	public void HopOnToSteps()
	{
		state = State.ComingOutOnToSteps;
		HopDownNextStep();
	}
	
	private void HopDownSteps()
	{
		state = State.HoppingDown;
		// Starts from stair 2, the stair where ComingOutOnToSteps stopped.
		nextStair = 2;
		
		HopDownNextStep();
	}

	void HopDownNextStep()
	{
		// Each stair gets a fresh upward arc.
		jumpVelocity = startJumpVelocity;
	}
	
	void FixedUpdate()
	{

		Vector3 pos = transform.localPosition;
		

		switch ( state )
		{
		case State.WalkingIntoPosition:
			
			pos += walkDirection;
			
			Vector3 toTarget = targetPosition - transform.localPosition;							 
			// 600 is the squared distance, an arrival radius of about 24.5 units, measured before
			// this step's move.
			if (toTarget.sqrMagnitude <= 600.0f )
			{
				state = State.HangingAroundInFinalPosition;
				skeletonAnimation.AnimationName = animIdle;

				gameObject.GetComponent<BlinkingThing>().enabled = true;
			


			}
			
			break;
			
			
		case State.ComingOutOnToSteps:
		case State.HoppingDown:

			// Horizontal motion uses Time.deltaTime; vertical motion is per step.
			pos.x += xHopSpeed * Time.deltaTime;
			pos.y += jumpVelocity;
			jumpVelocity -= gravity;
			
			if (transform.parent.TransformPoint(pos).y <= stairs[ nextStair ].transform.position.y)
			{
				// Trace: coming out lands at stairs 0, 1, 2 and stands on 2; hopping down lands at
				// 2, 3, 4 and walks. The stairs array needs at least five entries.
				int maxStair = 4;

				if ( state == State.ComingOutOnToSteps )
				{
					maxStair = 2;
				}

				if ( nextStair < maxStair )
				{
					HopDownNextStep();
					nextStair++;
				}
				else if ( state == State.HoppingDown )
				{
					WalkIntoPosition();
				}
				else
				{
					StandWaitingOnStep();
				}
				
			}
			
			break;  
			
			

		
		case State.HangingAroundInFinalPosition:

			UpdateMoving();
			break;
			
		}
		
		transform.localPosition = pos;
	}

	
	void UpdateMoving()
	{
		if ( Gardadex_Utils.Approach( ref timeTilNextMove, 0, Time.deltaTime ) == true )
		{
			skeletonAnimation.AnimationName = animWalk;
			
			TweenParms tp = new TweenParms();
			
			Vector3 endPos =	transform.localPosition;
			float xRange = 150;

			// The wander end point is within ±150 x and ±yRangeMax y of the walk target, so the
			// chick stays around it.
			endPos.x = targetPosition.x + UnityEngine.Random.Range( -xRange, xRange );

			endPos.y = targetPosition.y + UnityEngine.Random.Range( -yRangeMax  ,  yRangeMax );

			
			tp.Prop ("localPosition", endPos );
			tp.Ease( EaseType.EaseInOutSine);
			
			float time = 1.0f;

			HOTween.To(transform, time, tp.OnComplete( BackToIdle ) );

			timeTilNextMove = UnityEngine.Random.Range( minTimeTweenMoves, maxTimeTweenMoves );
			// The next move waits for this tween's second plus a random gap.
			timeTilNextMove += time;

			// x scale is 1 when moving right and -1 when moving left.
			if ( endPos.x >  transform.localPosition.x )
			{
				transform.localScale = new Vector3( 1.0f, transform.localScale.y, transform.localScale.z );
			}
			else
			{
				transform.localScale = new Vector3( -1.0f, transform.localScale.y, transform.localScale.z );

			}
			
		}
	}

	void BackToIdle()
	{

		skeletonAnimation.AnimationName = animIdle;

	}

	void Update()
	{
		switch ( state )
		{
		

		case State.HoppingDown:
			
			break;
			
		}
		
	}
	
	public void OnTapMsg() 
	{ 
		switch ( state )
		{
		// Only a chick waiting on the steps reacts to a tap.
		case State.StandingOnSteps:

			HopDownSteps();
			
			chicksManager.ReleaseNextChickSoon();
			break;
			
		}
	}



}
