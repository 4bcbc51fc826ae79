/*
 * While sparklesOn is set, each physics step may spawn a pooled sparkle at a random point inside a
 * circle under this object, drawn just above the bauble sprite.
 */
using UnityEngine;
using PathologicalGames;

public class SparklePatch : MonoBehaviour
{
	public GameObject sparklePrefab;
	public GameObject radiusSphere;
	public bool sparklesOn;
	public int sparkleChance;
	public tk2dSprite baubleSprite;
	
//----------------------------------------------------
	void Start ()
	{
	}

//----------------------------------------------------
	void AddNewSparkle ()
	{
		// The radius is half the sphere's x scale, which treats that scale as the circle's
		// diameter.
		Vector2 position = Gardadex_Utils.GetPositionWithinCircle(radiusSphere.transform.localScale.x * 0.5f);
		
		Transform newSparkle = PoolManager.Pools["Christmas"].Spawn( sparklePrefab.transform );
		newSparkle.parent = transform;
		newSparkle.localScale = sparklePrefab.transform.localScale;
		newSparkle.localPosition = position;
		
		newSparkle.GetComponent<Sparkle>().StartSparkle();
		
		if (baubleSprite != null)
		{
			newSparkle.GetComponent<tk2dSprite>().SortingOrder = baubleSprite.SortingOrder + 1;
		}
	}
	
//----------------------------------------------------
	void FixedUpdate ()
	{
		if(sparklesOn)
		{
			// Integer Random.Range(0, n) returns 0 to n-1, so a sparkleChance of 10 gives about a
			// 10% chance per step.
			if(Random.Range(0, sparkleChance) == 0)
			{
				AddNewSparkle();
			}
		}		
	}
}
