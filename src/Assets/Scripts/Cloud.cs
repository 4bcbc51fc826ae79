using UnityEngine;

// A cloud drifting sideways across the sky, wrapping round; Reset puts it back where it started.
public class Cloud : MonoBehaviour
{
	public float speed;			// units a second
	public float driftRange;	// wraps round after drifting this far either side of its start

	private Vector3 startPosition;
	private float drift;

	void Awake()
	{
		startPosition = transform.localPosition;
	}

	public void Reset()
	{
		drift = 0;
		transform.localPosition = startPosition;
	}

	void Update()
	{
		Gardadex_Utils.IncrementLoop(ref drift, speed * Time.deltaTime, -driftRange, driftRange);
		transform.localPosition = new Vector3(startPosition.x + drift, startPosition.y, startPosition.z);
	}
}
