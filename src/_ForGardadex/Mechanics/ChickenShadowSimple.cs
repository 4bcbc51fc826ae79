/*
 * Moves a shadow sprite's world y toward the chicken's last ground height minus 52. It fades and
 * shrinks the shadow as the chicken sprite rises away from it.
 */
using UnityEngine;
using Spine;


public class ChickenShadowSimple : MonoBehaviour
{
	
	private float floorPos; // actually pos itself!
	public Chicken chicken;
	public GameObject chickenSprite;

	public tk2dSprite shadowSprite;

	private float distNoShadow = 800.0f;
	private float distFullShadow = 100.0f; 

	// Use this for initialization
	
	void Awake()
	{

		floorPos = transform.position.y;
	}


	void OnEnable()
	{
		if ( shadowSprite != null )
		{
			// Each enable restores full opacity and unit scale.
			shadowSprite.color = new Color( 1.0f,1.0f,1.0f,1.0f );
			transform.localScale = new Vector3( 1,1,1);
		}
	}

	// Update is called once per frame
	void Update ()
	{

		if ( chicken != null )
		{
			float chickenFloorY = chicken.lastYpositionOnGround - 52.0f;
			// Closes 20% of the gap per frame, so a 100-unit gap shrinks to 80; the speed depends
			// on frame rate.
			floorPos += ( chickenFloorY - floorPos ) * 0.2f;
		
		}
		else
		{
		}

		Vector3 pos = transform.position;
		pos.y = floorPos;
		transform.position = pos;

		if ( chickenSprite != null )
		{


			float stepsDist = Mathf.Abs( chickenSprite.transform.localPosition.y - transform.localPosition.y );

			// Near distFullShadow (100) the shadow is full; toward distNoShadow (800) it fades.
			float amount = 	1.0f - Gardadex_Utils.GetRatio( stepsDist, distFullShadow, distNoShadow );
			shadowSprite.color = new Color( 1.0f,1.0f,1.0f,amount);
			transform.localScale = new Vector3( amount,amount,amount );
		}
	}
	
}
