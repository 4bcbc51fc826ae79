/*
 * Shows the blink object for lidsClosedDuration seconds after each Blink call; Update adds up the
 * closed time and hides the object once that time has passed.
 */
using UnityEngine;

public class CharacterEye : MonoBehaviour {

	public GameObject blink;

	public enum BlinkState {
		kNone,
		kBlinkingClosed,
	}

	public BlinkState blinkState;
	float timeWithLidsClosed = 0.0f;
	
	public float lidsClosedDuration;

	// Use this for initialization
	void Start () {
		blink.SetActive (false);
	}
	
	// Update is called once per frame
	void Update () {
	
		switch (blinkState) {
		
			case BlinkState.kBlinkingClosed: {
					timeWithLidsClosed += Time.deltaTime;
					
					if (timeWithLidsClosed >= lidsClosedDuration) {
						
						blinkState = BlinkState.kNone;
						
						blink.SetActive (false);
						
					}
					
					break;
				}
		
		}
	
	}
	
	/// <summary>
	/// Calling this again while the lids are closed restarts the timer, so they stay closed longer.
	/// </summary>
	public void Blink () {
		
		timeWithLidsClosed = 0.0f;
		blinkState = BlinkState.kBlinkingClosed;
		
		blink.SetActive (true);
	}
}
