/*
 * Pushes this rigidbody at forcePosition every physics step. Unless debugDangling is set, the x
 * part of the force follows the device's sideways tilt.
 */
using UnityEngine;

public class DangleHinge : MonoBehaviour
{
	public bool debugDangling;
	public Transform forcePosition;
	public Vector3 forceVec = new Vector3(1, 0.2f, 0);
	public float forceMultiplier;
	public float swingMultiplier;
	
//----------------------------------------------------
	void Start ()
	{
	}
	
//----------------------------------------------------
	void FixedUpdate ()
	{
		if(!debugDangling)
		{
			// Only x changes with the tilt. The y and z of forceVec keep their set values, 0.2 and
			// 0 by default.
			forceVec.x = Input.acceleration.x * swingMultiplier;
		}
		rigidbody.AddForceAtPosition(forceVec * forceMultiplier, forcePosition.position);
	}
}
