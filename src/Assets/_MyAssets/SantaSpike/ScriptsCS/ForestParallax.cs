/*
 * Background tree row that runs alongside Forest at a speed scaled by speedMultiplier. Start lays
 * trees from x -1500 up to 1500 and links each to the next. FixedUpdate measures distance
 * travelled from Forest.speed and, once it covers the random gap, spawns a tree at x 1500 and
 * resets the counter. It draws trees from the same Christmas pool as Forest.
 */
using UnityEngine;
using PathologicalGames;

public class ForestParallax : MonoBehaviour 
{
	public bool logOn;
	public Forest forest;
	public GameObject treePrefab;

	public float treeGapMin;
	public float treeGapMax;
	public float yRandomRange;
	public float speedMultiplier;
	public float scaleNormal;
	public float scaleBig;

	private float distanceSinceTree;

	/// <summary>
	/// Alternates on each spawn so adjacent trees draw in alternating sorting order.
	/// </summary>
	private bool toggleLayer;
	private float distanceToNextTree;
	public Tree lastTree;

	public ForestParallax()
	{
	}

	public void EnterScene ()
	{
		distanceSinceTree = 0.0f;
	}

	public void Start ()
	{
		float pos = -1500.0f;

		do
		{
			lastTree = AddTree(pos);
			if (logOn) Debug.Log ("last tree = tree at pos " + pos);
			pos += Random.Range (treeGapMin, treeGapMax);
		}
		while (pos < 1500.0f);
		
		treePrefab.SetActive (false);
		distanceToNextTree = Random.Range (treeGapMin, treeGapMax);
	}
	
	private Tree AddTree (float xPos)
	{
		Transform newTree = PoolManager.Pools["Christmas"].Spawn(treePrefab.transform);
		newTree.parent = transform;
		newTree.localScale = new Vector3 (scaleNormal, scaleNormal, scaleNormal);

		newTree.localPosition = new Vector3 (xPos, treePrefab.transform.localPosition.y + Random.Range (-yRandomRange, yRandomRange), treePrefab.transform.localPosition.z);

		if (toggleLayer)
		{
			toggleLayer = false;
			newTree.gameObject.GetComponent<Tree>().sprite.SortingOrder++;
		}
		else
		{
			toggleLayer = true;
		}

		if (lastTree != null)
		{
			lastTree.next = newTree.GetComponent<Tree>();
		}

		return newTree.GetComponent<Tree>();
	}
	
	void FixedUpdate () 
	{
		// Unlike Forest, spacing comes from distance travelled rather than tree positions. With
		// forest speed 500 and multiplier 0.5, a 250 gap takes one second.
		distanceSinceTree += forest.speed * speedMultiplier * Time.deltaTime;
		
		if (distanceSinceTree >= distanceToNextTree)
		{
			lastTree = AddTree(1500.0f);
			lastTree.Reset();

			if (logOn) Debug.Log ("last tree(UPDATE) = tree at pos " + lastTree);

			distanceToNextTree = Random.Range (treeGapMin, treeGapMax);
			distanceSinceTree = 0.0f;
		}
	}
}
