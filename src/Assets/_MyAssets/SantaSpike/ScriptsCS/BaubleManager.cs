/*
 * Replaces each BaubleFake placeholder under this object with a spawned Bauble at startup, then
 * releases the baubles one at a time. EnterScene hides every bauble and resets the counter. Each
 * ReleaseOneBauble call shows the next bauble in array order and sends it flying from the box
 * until none are left.
 */
using UnityEngine;

public class BaubleManager : MonoBehaviour 
{
	public Bauble baublePrefab;
	public Bauble[] baubles;
	public int nextBaubleId;

	public BaubleManager()
	{
	}

	void Awake () 
	{
		// The true argument includes inactive placeholders, so hidden fakes are converted too.
		BaubleFake[] fakeBaubles = gameObject.GetComponentsInChildren<BaubleFake>(true);

		foreach (BaubleFake fakeBauble in fakeBaubles)
		{
			GameObject myBauble = Instantiate(baublePrefab.gameObject) as GameObject;
			myBauble.transform.parent = this.transform;
			myBauble.transform.localScale = fakeBauble.transform.localScale;

			myBauble.GetComponent<Bauble>().Setup(fakeBauble);

			fakeBauble.gameObject.SetActive(false);
		}

		// Collected after spawning, so the array holds the new baubles plus any Bauble already
		// under this object. Array order sets release order.
		baubles = gameObject.GetComponentsInChildren<Bauble>(true);
		baublePrefab.gameObject.SetActive(false);
	}

	public void TurnOnSparkles()
	{
		foreach (Bauble bauble in baubles)
		{
			if (bauble.baubleType == Bauble.BaubleType.Bauble)
				bauble.sparklePatch.sparklesOn = true;
		}
	}

	public void EnterScene()
	{
		foreach (Bauble bauble in baubles)
		{
			bauble.EnterScene();
			bauble.gameObject.SetActive(false);
		}

		nextBaubleId = 0;
	}

	public bool AllBaublesDone()
	{
		return (nextBaubleId >= baubles.Length);
	}

	/// <summary>
	/// Returns true only when nothing was left to release. With 3 baubles, calls 1 to 3 return
	/// false and the fourth returns true.
	/// </summary>
	public bool ReleaseOneBauble()
	{
		if (nextBaubleId < baubles.Length)
		{
			baubles[nextBaubleId].gameObject.SetActive(true);
			baubles[nextBaubleId].FlyFromBox();

			++nextBaubleId;

			return false;
		}

		return true;
	}
}
