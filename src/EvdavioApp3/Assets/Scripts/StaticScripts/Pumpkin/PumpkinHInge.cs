using UnityEngine;

public class PumpkinHInge : MonoBehaviour
{
	public GameObject physicsObject;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
		//We use euler angles because quaternions dont work nicely
		Vector3 angle = transform.localEulerAngles;
		// Follows the physics object's z rotation offset by 180 degrees and keeps its own x and y.
		angle.z = 180 + physicsObject.transform.localEulerAngles.z;
		transform.localEulerAngles = angle;
	}
}
