/*
 * Tweens the object to random points inside the rectangle marked by two marker objects, each after
 * a random delay. Each move starts the next from OnComplete while isActive is true. Disabled axes
 * keep their start coordinates.
 */
using UnityEngine;

using Holoville.HOTween;
using Holoville.HOTween.Core;
using Holoville.HOTween.Plugins.Pre40;


public class RandomMoves : MonoBehaviour
{
	public float minTimeBetweenMoves;
	public float maxTimeBetweenMoves;

	public GameObject topLeft;
	public GameObject bottomRight;

	public float minMoveTime;
	public float maxMoveTime;

	public float shakeMin ;
	public float shakeMax;

	private Vector3 startPosition;

	public bool isActive;

	public bool xAxis = true;
	public bool yAxis = true;
	public bool zAxis = true;
	
	void Awake()
	{
		isActive = false;

		startPosition = transform.localPosition;
	}

	void StartMove()
	{
		// Clearing isActive ends the chain at the next completed move.
		if ( isActive == false ) return;

		float delayTime = Gardadex_Utils.GetRandBetween( minTimeBetweenMoves, maxTimeBetweenMoves );

		float moveTime = Gardadex_Utils.GetRandBetween( minMoveTime, maxMoveTime );
		 

		TweenParms tp = new TweenParms();
		
		Vector3 endPos = Gardadex_Utils.GetPositionWithinRectangle( 
			topLeft.transform.localPosition,
			bottomRight.transform.localPosition	
			);


		// Disabled axes hold Awake's local coordinates.
		if ( xAxis == false ) endPos.x = startPosition.x;
		if ( yAxis == false ) endPos.y = startPosition.y;
		if ( zAxis == false ) endPos.z = startPosition.z;		

		tp.Prop ("localPosition", endPos );
		tp.Ease( EaseType.EaseInOutSine);

		// The random wait runs inside the tween, before the move.
		tp.Delay( delayTime );


		// An inactive object starts no tween, which ends the chain.
		if ( gameObject.activeInHierarchy == true )
		{
			HOTween.To(transform, moveTime, tp.OnComplete( StartMove ) );
		}

	}


	

}
