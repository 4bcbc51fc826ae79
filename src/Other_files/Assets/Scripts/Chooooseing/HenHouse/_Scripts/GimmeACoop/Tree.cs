/*
 * Moves pooled trees left every frame and despawns them once x passes -1500. A tree with a forest
 * uses that forest's speed. Without one it uses its parallax layer's forest speed times the
 * layer's speedMultiplier.
 */
using UnityEngine;
using PathologicalGames;

public class Tree : MonoBehaviour
{
	public bool logOn;
	public Forest forest;
	public ForestParallax forestP;
	public tk2dSprite sprite;
	public Tree next;
	public bool isBig;
	
//----------------------------------------------------
	void Start ()
	{
	}

//----------------------------------------------------
	public void Reset ()
	{
		// Forest trees get the exact normal scale. Parallax trees get a random scale within ±20%
		// of theirs, so a normal of 1 gives 0.8 to 1.2.
		if(forest != null)
		{
			transform.localScale = new Vector3(forest.scaleNormal, forest.scaleNormal, 1f);	
		}
		else
		{
			float newScale = Random.Range(forestP.scaleNormal * 0.8f, forestP.scaleNormal * 1.2f);
			transform.localScale = new Vector3(newScale, newScale, 1f);
		}
		
		isBig = false;
	}
	
//----------------------------------------------------
	public void MakeBig ()
	{
		// This reads forest, so it applies only to trees that have a forest. It also drops the
		// tree to y -56.
		transform.localScale = new Vector3(forest.scaleBig, forest.scaleBig, transform.localScale.z);
		transform.localPosition = new Vector3(transform.localPosition.x, -56f, transform.localPosition.z);
		isBig = true;
	}
	
//----------------------------------------------------
	void Update ()
	{
		Vector3 localPos = transform.localPosition;
		
		if(forest != null)
		{
			localPos.x -= forest.speed * Time.deltaTime;
		}
		else
		{
			localPos.x -= forestP.forest.speed * forestP.speedMultiplier * Time.deltaTime;
		}
				
		if(localPos.x < -1500)
		{
			// if we're the parallax ones...
			if(forestP != null && logOn)
			{
				Debug.Log("Despawn tree "+ this);
			}
			
			// The position write below still runs after the despawn call in the same frame.
			PoolManager.Pools["Christmas"].Despawn(transform);
		}
		
		transform.localPosition = localPos;
	}
}
