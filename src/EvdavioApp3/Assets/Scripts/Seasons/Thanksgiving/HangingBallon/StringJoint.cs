/*
 * Records its local pose in Awake and restores it on EnterScene, letting BalloonWithString reset
 * the string chain.
 */
using UnityEngine;

public class StringJoint : MonoBehaviour
{
	Vector3 startPos;
	Vector3 startEuler;

	void Awake()
	{
		startPos = transform.localPosition;
		startEuler = transform.localEulerAngles;
	}
	
	public void EnterScene()
	{
		transform.localPosition = startPos;
		transform.localEulerAngles = startEuler;
	}
}
