/*
 * Lets a held finger drive a race track. Finger down starts the looping sound and animation and
 * sets the target time scale to 1; finger up stops them and sets it to 0. Update moves the
 * skeleton animation's time scale 0.05 per frame toward that target, so the track speeds up and
 * slows down gradually.
 */
using UnityEngine;

public class RacingTrack : MonoBehaviour 
{
	public SkeletonAnimation myAnimation;
	public Character george;
	private LoopingSound loopingSound;
	public LoopingAnimation loopingAnimation;
	private float desiredTimeScale;

	public RacingTrack()
	{
	}

	public void Awake ()
	{
		// The sound is optional: StartRacing and StopRacing skip it when no LoopingSound is
		// attached.
		loopingSound = gameObject.GetComponent<LoopingSound>();
	}

	public void EnterScene ()
	{
		StopRacing();
		desiredTimeScale = 0.0f;
		myAnimation.state.GetCurrent (0).timeScale = 0.0f;
	}

	public void StartRacing ()
	{
		if (loopingSound != null)
			loopingSound.StartPlaying ();

		desiredTimeScale = 1.0f;
		loopingAnimation.StartAnim ();
	}

	void Update ()
	{
		if (myAnimation.state.GetCurrent (0).timeScale < desiredTimeScale)
		{
			myAnimation.state.GetCurrent (0).timeScale += 0.05f;
		}
		else if (myAnimation.state.GetCurrent (0).timeScale > desiredTimeScale)
		{
			myAnimation.state.GetCurrent (0).timeScale -= 0.05f;
			// Snaps to 0 near the bottom so repeated 0.05 steps cannot leave a small leftover
			// above or below zero.
			if (myAnimation.state.GetCurrent (0).timeScale <= 0.05f)
				myAnimation.state.GetCurrent (0).timeScale = 0.0f;
		}
	}

	public void StopRacing ()
	{
		if (loopingSound != null)
			loopingSound.StopPlaying ();

		loopingAnimation.StopAnim ();
		desiredTimeScale = 0.0f; 
	}

	public void HoldDownZoneFingerDown()
	{
		StartRacing ();
	}
	
	public void HoldDownZoneFingerUp()
	{
		StopRacing ();
	}
}
