/*
 * Spine skeleton constraint that registers and unregisters through its base only in play mode, and
 * sets the shadow transform's world position to the origin on each update.
 */
using UnityEngine;
using Spine;


public class ChickenShadowSkeleto : SkeletonUtilityConstraint
{
	


	
	public Transform shadow;



	private Vector3 startPosition;

	protected override void OnEnable()
	{
		if ( !Application.isPlaying ) return;
		
		base.OnEnable();


		startPosition = transform.position;
	}
	
	protected override void OnDisable()
	{
		if ( !Application.isPlaying ) return;
		
		base.OnDisable();

	}
	
	
	public override void DoUpdate()
	{

		shadow.position = new Vector3( 0,0,0);
	}

	
}
