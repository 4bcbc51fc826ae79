/*
 * At Start, copies scene names, URLs and flags from a GateData on an object named "ParentGateData"
 * into the child KeyManager. Without that object, the KeyManager keeps its inspector values.
 * KeyManager reads these fields only in Update, so values set here are seen whichever Start runs
 * first.
 */
using UnityEngine;

public class ParentGate : MonoBehaviour
{
	GateData gateData;
	bool gateOpen = false;
	public bool askOnce = false;
	public string FailScene;
	public string SuccessScene;

	// Use this for initialization
	void Start ()
	{
		KeyManager keyManager = GetComponentInChildren<KeyManager>(); 

		GameObject gateDataObject = GameObject.Find ("ParentGateData");
		// Uses Unity's object truth test, so a missing object leaves gateData null and the copy
		// below is skipped.
		gateData = gateDataObject ? gateDataObject.GetComponent<GateData>() : null;

		if(gateData)
		{

			keyManager.FailScene = gateData.currentFailScene;
			keyManager.SuccessScene = gateData.currentSuccessScene;
			keyManager.SuccessURL = gateData.currentSuccessURL;
			keyManager.emailURL = gateData.emailAddress;
			keyManager.bypassLock = gateData.noParentGate;
			keyManager.useChartBoost = gateData.usingChartBoost;
		}
	}
	
	// Update is called once per frame
	void Update ()
	{
	
	}




}
