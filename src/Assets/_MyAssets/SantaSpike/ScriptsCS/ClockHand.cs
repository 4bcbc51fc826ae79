/*
 * Turns a clock hand toward a chosen hour, starting at 4 and advancing one hour per tap with a
 * tick sound. FixedUpdate eases the z rotation by a tenth of the remaining gap each step.
 */
using UnityEngine;

public class ClockHand : MonoBehaviour 
{
	public int desiredHour;
	public float desiredAngle;

	public ClockHand()
	{
	}

	void Start () 
	{
		desiredHour = 4;
		SetDesiredAngle();
	}

	void FixedUpdate () 
	{
		Vector3 angles = transform.localEulerAngles;

		if (desiredHour == 0.0f)
			angles.z += 360.0f;

		angles.z += (desiredAngle - angles.z) * 0.1f;
		transform.localEulerAngles = angles;
	}

	void SetDesiredAngle ()
	{
		// Angles run clockwise from 360. Hour 3 gives 360 - 30*3 = 270, and hour 0 gives 360.
		desiredAngle = 360.0f / 12.0f;
		desiredAngle = 360.0f - desiredAngle * desiredHour;

		// Snapping to 359 before easing to 330 makes the hand move the short way from twelve to
		// one.
		if (desiredHour == 1.0f)
		{
			Vector3 angles = transform.localEulerAngles;
			angles.z = 359.0f;
			transform.localEulerAngles = angles;
		}
	}

	void OnTapMsg()
	{
		++desiredHour;
		if (desiredHour == 12)
			desiredHour = 0;

		SetDesiredAngle();

		MasterAudio.PlaySoundAndForget("Clock ticking", 1.0f, null, 0, null);
	}
}
