/*
 * Makes both eyes blink on a random timer and toggles the fake-eye objects: they start hidden, and
 * StartFollowingWithEyes shows all of them.
 */
using UnityEngine;

public class CharacterEyesController : MonoBehaviour {

	public enum State {
		kNone,
		kFinishingFollow,
	}

	public GameObject[] fakeEyes;

	public float transitionDuration;
	float transitionTimer;

	public CharacterEye leftEye;
	public CharacterEye rightEye;

	// Blinking

	float timeTilNextBlink = 0;
	
	public float minBlinkGap;
	public float maxBlinkGap;
	public State state;
	
	
	void Start () {

		for (int n = 0; n < fakeEyes.Length; n++) {
			fakeEyes[n].SetActive(false);
		}

	}
	
	public void StartFollowingWithEyes (GameObject objectToFollow) {

		for (int n = 0; n < fakeEyes.Length; n++) {
			fakeEyes[n].SetActive(true);
		}

	}
	
	public void StopFollowingWithEyes () {

		transitionTimer = 0.0f;
		
		state = State.kFinishingFollow;
		
	}
	
	public void Blink () {
		
		leftEye.Blink();
		rightEye.Blink();
		
	}
	
	// Update is called once per frame
	void Update () {

		UpdateBlinking ();

	}
	
	/// <summary>
	/// timeTilNextBlink starts at 0, so the first frame blinks at once. Each later gap comes from
	/// Gardadex_Utils.GetRandBetween with minBlinkGap and maxBlinkGap, for example 2 and 5 seconds.
	/// </summary>
	void UpdateBlinking () {
		
		timeTilNextBlink -= Time.deltaTime;
		
		if (timeTilNextBlink <= 0) {
			Blink ();
			
			timeTilNextBlink = Gardadex_Utils.GetRandBetween (minBlinkGap, maxBlinkGap);
		}
	}
	
	public void FollowingFinished () {
		

	}
}
