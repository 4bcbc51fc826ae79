using UnityEngine;

// One ray around the sun; SunRays reads the range the rays move along.
public class SunRay : MonoBehaviour
{
	public float maxPosY;
	public float minPosY;
}
