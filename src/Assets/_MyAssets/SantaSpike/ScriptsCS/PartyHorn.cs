/*
 * Runs the horn's looping animation only while a finger is held on its hold-down zone, starting it
 * on finger down and stopping it on finger up, with optional logging.
 */
using UnityEngine;

public class PartyHorn : MonoBehaviour 
{
	public bool logOn;

	public LoopingAnimation loopingAnimation;

	public PartyHorn()
	{
	}

	private void HoldDownZoneFingerDown() 
	{     
		if (logOn) Debug.Log ("HoldDownZone " + gameObject.name + " Finger DOWN");
		loopingAnimation.StartAnim();
	}    

	private void HoldDownZoneFingerUp() 
	{   
		if (logOn) Debug.Log ("HoldDownZone " + gameObject.name + " Finger UP");
		loopingAnimation.StopAnim();
	}
}
