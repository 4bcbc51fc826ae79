/*
 * A balloon sphere on a chain of string joints. Start gives it an upward velocity, and Update
 * keeps adding an upward force scaled by frame time. A finger press makes the sphere kinematic so
 * physics stops moving it, and release hands it back to physics. EnterScene resets each joint,
 * zeroes each rigidbody's motion and restores the sphere's start pose.
 */
using UnityEngine;

public class BalloonWithString : MonoBehaviour
{
	public GameObject sphereObject;
	public GameObject balloonQuad;
	public GameObject balloonOverlayQuad;

	Vector3 startLocalPosition;
	Vector3 startEuler;

	public Rigidbody[] rigidBodies;
	public StringJoint[] stringJoints;

	public float floatUpMultiplier;

	public bool isPrefab = true;

	void Awake()
	{
		// Inactive children are included so disabled joints and bodies are still reset.
		stringJoints = gameObject.GetComponentsInChildren<StringJoint>(true);
		rigidBodies = gameObject.GetComponentsInChildren<Rigidbody>(true);

		startLocalPosition = sphereObject.transform.localPosition;
		startEuler = sphereObject.transform.localEulerAngles;
	}

	// Use this for initialization
	void Start ()
	{
		float floatOffCollider = 2100;
		Vector3 floatUp = new Vector3(0,floatOffCollider,0);
		// 2100 × 0.001 gives an initial upward speed of 2.1 × floatUpMultiplier.
		floatUp*=0.001f;
		floatUp *= floatUpMultiplier;
		sphereObject.rigidbody.velocity = floatUp;
	}

	public void EnterScene()
	{
		foreach(StringJoint sj in stringJoints)
		{
			sj.EnterScene();
		}

		foreach(Rigidbody r in rigidBodies)
		{
			r.velocity = Vector3.zero;
			r.angularVelocity = Vector3.zero;
		}

		sphereObject.transform.localPosition = startLocalPosition;
		sphereObject.transform.localEulerAngles = startEuler;
	}


	// Update is called once per frame
	void Update ()
	{

		float floatOffCollider = 2100;
		Vector3 floatUp = new Vector3(0,floatOffCollider,0);
		// Scaled by frame time so the added force tracks frame duration.
		floatUp*=Time.deltaTime;
		floatUp *=floatUpMultiplier;
		sphereObject.rigidbody.AddForce(floatUp);
	
	}

	void OnFingerDownMsg()
	{
		sphereObject.rigidbody.isKinematic = true;
	}

	void OnFingerUpMsg()
	{
		sphereObject.rigidbody.isKinematic = false;
	}
}
