/*
 * Moves Santa sideways at a constant speed every frame. On each EnterScene it puts him back at the
 * position captured in Awake and asks the audio controller to play the ho-ho-ho sound soon.
 */
using UnityEngine;

public class FlyBySanta : MonoBehaviour 
{
	private bool awakeCalled = false;
	private Vector3 startPosition;
	public float speed;
	public MasterAudioGroup hohohoSfx;

	public FlyBySanta()
	{
	}

	void Awake () 
	{
		startPosition = transform.localPosition;

		awakeCalled = true;
	}

	public void EnterScene ()
	{
		if (!awakeCalled)
			Awake ();

		transform.localPosition = startPosition;

		Globals.g_audioController.PlaySoundSoon (hohohoSfx.name, 2.0f);
	}

	void Update () 
	{
		Vector3 pos = transform.localPosition;
		// The step scales with frame time, so speed is distance per second, and a negative value
		// moves left.
		pos.x += speed * Time.deltaTime;

		transform.localPosition = pos;
	}
}
