using UnityEngine;

public class FollowBalloon : MonoBehaviour
{
	public GameObject balloon;

	// Use this for initialization
	void Start ()
	{
	
	}
	
	// Update is called once per frame
	void Update ()
	{
		// Only world position is followed; rotation and scale are untouched.
		transform.position = balloon.transform.position;
	}
}
