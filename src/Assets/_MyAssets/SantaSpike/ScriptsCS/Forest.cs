/*
 * Scrolls a row of pooled trees past the sleigh and sets the sleigh's speed. Start fills x from
 * 1500 down to -1500 and links each tree to the next one spawned. FixedUpdate spawns a fresh tree
 * at x 1500 whenever the newest has moved far enough, and sometimes makes it big. The sleigh walks
 * the next links through nextTreeToPassSleighFront and calls Crash or PassedOneTree, which lower
 * or raise the cruise speed that speed eases toward.
 */
using UnityEngine;
using PathologicalGames;

public class Forest : MonoBehaviour 
{
	public GameObject treePrefab;

	public float treeGapMin;
	public float treeGapMax;
	public float yRandomRange;
	/// <summary>
	/// The ceiling that desiredSpeed climbs back toward after a crash. EnterScene resets it to
	/// startCruiseSpeed.
	/// </summary>
	private float cruiseSpeed;
	public float startCruiseSpeed;
	public float cruiseSpeedIteration;
	public float minCruiseSpeed;

	public float speed;
	public float desiredSpeed;
	public float acceleration;
	public float crashSpeed;
	public float scaleNormal;
	public float scaleBig;
	public Sleigh sleigh;

	/// <summary>
	/// Flips on each spawned tree so every second tree draws one sorting order higher.
	/// </summary>
	private bool toggleLayer;
	private float distanceToNextTree;
	private Tree lastTree;

	public float bigOneGapMin;
	public float bigOneGapMax;
	private float distanceToNextBigOne;
	public Tree nextTreeToPassSleighFront;
	public SnowField[] snowFields;

	public Forest()
	{
	}

	public void EnterScene ()
	{
		cruiseSpeed = startCruiseSpeed;
	}

	public void Start ()
	{
		float pos = 1500.0f;

		do
		{
			lastTree = AddTree(pos);
			// Trees are laid from right to left, so this ends pointing at the lowest-x tree, the
			// first one the sleigh reaches.
			nextTreeToPassSleighFront = lastTree;
			pos -= Random.Range (treeGapMin, treeGapMax);
		}
		while (pos > -1500.0f);

		treePrefab.SetActive (false);
		distanceToNextTree = Random.Range (treeGapMin, treeGapMax);
		distanceToNextBigOne = Random.Range (bigOneGapMin, bigOneGapMax);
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

		// This is set only when the sleigh has run past the end of the chain, so the next spawned
		// tree becomes its target.
		if (nextTreeToPassSleighFront == null)
		{
			nextTreeToPassSleighFront = newTree.gameObject.GetComponent<Tree>();
		}

		if (lastTree != null)
		{
			lastTree.next = newTree.GetComponent<Tree>();
		}

		return newTree.GetComponent<Tree>();
	}

	/// <summary>
	/// Cruise speed drops by one iteration only while above minCruiseSpeed. The target speed falls
	/// to crashSpeed until UpdateSpeed climbs it back.
	/// </summary>
	public void Crash ()
	{
		if (cruiseSpeed > minCruiseSpeed)
			cruiseSpeed -= cruiseSpeedIteration;

		desiredSpeed = crashSpeed;

		SetSleighAnimationSpeed ();
	}

	public void PassedOneTree ()
	{
		cruiseSpeed += cruiseSpeedIteration;
		SetSleighAnimationSpeed ();
	}

	/// <summary>
	/// Scales the sleigh animation by cruiseSpeed over startCruiseSpeed, so 600/500 plays at 1.2.
	/// Below the start speed the animation speed is left unchanged.
	/// </summary>
	private void SetSleighAnimationSpeed ()
	{
		if (cruiseSpeed >= startCruiseSpeed)
		{
			float speedUpAmount = cruiseSpeed - 1.0f;
			speedUpAmount *= 0.5f;
			speedUpAmount ++;
			float newSpeed = cruiseSpeed / startCruiseSpeed;
			
			sleigh.SetAnimationSpeed(newSpeed);
		}
	}

	/// <summary>
	/// desiredSpeed climbs by acceleration per second while under cruiseSpeed, and speed closes 10%
	/// of its gap each step. Snow drifts in proportion, so a speed of 375 gives a multiplier of
	/// 0.5.
	/// </summary>
	private void UpdateSpeed ()
	{
		if (desiredSpeed < cruiseSpeed)
		{
			desiredSpeed += acceleration * Time.deltaTime;
		}

		speed += (desiredSpeed - speed) * 0.1f;

		float speedPercent = speed / 750.0f;

		foreach (SnowField snowField in snowFields)
		{
			snowField.sidewaysMovementMultiplier = speedPercent;
		}
	}

	void FixedUpdate () 
	{
		UpdateSpeed();

		// This only counts down. A big tree is made at the first spawn after it reaches zero.
		distanceToNextBigOne -= speed * Time.deltaTime;

		// A tree is added once the newest one is at least distanceToNextTree left of the 1500
		// spawn edge. With a gap of 300, it spawns when the newest passes x 1200.
		if (lastTree.transform.localPosition.x < 1500.0f - distanceToNextTree)
		{
			lastTree = AddTree(1500.0f);
			lastTree.Reset();

			distanceToNextTree = Random.Range (treeGapMin, treeGapMax);

			if (distanceToNextBigOne <= 0.0f)
			{
				lastTree.MakeBig ();
				distanceToNextBigOne = Random.Range (bigOneGapMin, bigOneGapMax);
			}
		}
	}
}
