using UnityEngine;

public class HandprintsManager : MonoBehaviour
{
	public ChocolateHandprint[] handprints;
	int nextHandprint;

	// Use this for initialization
	void Start () {
		nextHandprint = 0;
		// Replaces any inspector-assigned array with the active children.
		handprints = gameObject.GetComponentsInChildren<ChocolateHandprint>();
	}

	/// <summary>
	/// Uses the children round-robin, so once all are placed the oldest one moves. At least one
	/// child is required.
	/// </summary>
	public void AddHandprintAtLocalPosition(Vector2 pos)
	{
		handprints [nextHandprint].TryPutOnGranny (pos);
		nextHandprint++;
		if (nextHandprint >= handprints.Length)
			nextHandprint = 0;
	}

	// Update is called once per frame
	void Update () {
	
	}
}
