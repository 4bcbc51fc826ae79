/*
 * Drives a draggable hen. On the ground it wanders around its drop point with random HOTween
 * moves. Finger down kills those moves and plays a cluck. Finger up lets it fall under gravity to
 * its Awake height, bouncing up to three times. The first landing clucks and records a new drop
 * point, and the next floor contact after the third bounce settles it. Each frame it publishes
 * yOffset and lastYpositionOnGround for the shadow components.
 */
using System;
using UnityEngine;

using Holoville.HOTween;
using Holoville.HOTween.Core;
using Holoville.HOTween.Plugins.Pre40;

	
public class Chicken : MonoBehaviour
{
	public AnimatedThing animatedThing;

	public enum ChickenState
	{
		OnGround,
		BeingDragged,
		Falling	
	}


	public ChickenState state;

	// used for falling
	private Vector3 startPosition; // also used to know ground bottom
	/// <summary>
	/// Added to velocity.y each fixed step; negative values fall.
	/// </summary>
	public float gravity;
	/// <summary>
	/// Fraction of speed kept on each bounce.
	/// </summary>
	public float bounce;

	private Vector2 velocity;
	private bool isFalling;
	private int numBounces;
	private float beingDraggedLookTimer;
	public float minTimeTweenMoves;
	public float maxTimeTweenMoves;
	private float timeTilNextMove ;


	void Awake()
	{
		startPosition = transform.localPosition;
		// Converting to Vector2 drops z.
		dropPoint = startPosition;
	}

	public void ResetAtStartOfScene()
	{
		HOTween.Kill(transform);
		transform.localPosition = startPosition;
		dropPoint = startPosition;
		state = ChickenState.OnGround;
		isFalling = false;
	}

	void Start()
	{
		state = ChickenState.OnGround;

		timeTilNextMove = UnityEngine.Random.Range( minTimeTweenMoves, maxTimeTweenMoves );
		// Adds one second before the first wander.
		timeTilNextMove ++;
	}
	
	void FixedUpdate()
	{
		// Falling physics runs on this flag, which OnFingerUpMsg sets along with the state.
		if ( isFalling )
		{
			UpdateFalling();

		}

}

	private Vector2 dropPoint;
	public float maxDistanceFromDropPoint;

	public SceneLoop_6 sceneLoop;

	void UpdateMoving()
	{
		if ( Gardadex_Utils.Approach( ref timeTilNextMove, 0, Time.deltaTime ) == true )
		{
			TweenParms tp = new TweenParms();

			Vector3 endPos =	transform.localPosition;

			endPos.x = dropPoint.x + UnityEngine.Random.Range( -maxDistanceFromDropPoint,maxDistanceFromDropPoint);
			// Wander targets stay within ±maxDistanceFromDropPoint x and ±20 y of the drop point.
			endPos.y = dropPoint.y + UnityEngine.Random.Range( -20f,20f );
			
			tp.Prop ("localPosition", endPos );
			tp.Ease( EaseType.EaseInOutSine);

			float time = 1.0f;

			HOTween.To( transform, time ,  tp );

			animatedThing.PlayAnimationOnceAndReturnToIdleAnim( "hen walk" );
			
			timeTilNextMove = UnityEngine.Random.Range( minTimeTweenMoves, maxTimeTweenMoves );
			timeTilNextMove += time;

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

		
	// Update is called once per frame
	void Update()
	{

		if ( beingDraggedLookTimer > 0.0f )
		{
			beingDraggedLookTimer -= Time.deltaTime;

			if ( beingDraggedLookTimer <= 0.0f )
			{
			}

		}

		if ( state == ChickenState.OnGround )
		{
			UpdateMoving();

			// World height remembered while grounded; shadow sprites follow it.
			lastYpositionOnGround = transform.position.y;
		}

		// Height above DraggableThing's start: local y 150 against a start of 100 gives 50.
		yOffset = transform.localPosition.y - gameObject.GetComponent<DraggableThing>().startPosition.y;

	}

	public float yOffset; // can move off up for shadow
	public float lastYpositionOnGround;
	
	
	private void UpdateFalling()
	{
		velocity.y += gravity;




		Vector3 current = transform.localPosition;
		current.y += velocity.y;
		
		if ( current.y <= startPosition.y )
		{
			current.y = startPosition.y;


			
			// Bounces happen with numBounces at 0, 1 and 2; the fourth floor contact settles the
			// hen.
			if ( numBounces < 3 )
			{
				if ( numBounces == 0 )
				{

					dropPoint = new Vector2( current.x, startPosition.y );

					animatedThing.PlayAnimationOnceAndReturnToIdleAnim( "hen flap and cluck" );
					MasterAudio.PlaySoundAndForget("ChickenLanding" );
					
				}
				
				numBounces++;
				// With bounce 0.5, landing at -8 leaves at 4.
				velocity.y = -velocity.y * bounce;
			}
			else
			{
				beingDraggedLookTimer = 0.0f;

				isFalling = false;
				
				dropPoint = new Vector2( current.x, startPosition.y );

				state = ChickenState.OnGround;
			}
		}
		
		
		
		transform.localPosition = current;
		
	}





		
		void OnFingerDownMsg() 
		{ 
			Debug.Log("Chicken PICK UP");
			beingDraggedLookTimer = 0.5f;
		
		animatedThing.PlayAnimationOnceAndReturnToIdleAnim( "hen flap and cluck" );
		MasterAudio.PlaySoundAndForget("Chicken Cluck Individual 2" );
			HOTween.Kill(transform);
		
			// While dragged, the ground height stays at the start position in world space.
			lastYpositionOnGround = transform.parent.TransformPoint(startPosition).y;
		
			state = ChickenState.BeingDragged;

		
		} 
		
		
		
		/// <summary>
		/// The fall starts from rest.
		/// </summary>
		void OnFingerUpMsg() 
		{ 
			state = ChickenState.Falling;
			Debug.Log("Chicken FALL"); 
			isFalling = true;
			velocity.x = 0.0f;
			velocity.y = 0.0f;
			numBounces = 0;
		}
		
	}
