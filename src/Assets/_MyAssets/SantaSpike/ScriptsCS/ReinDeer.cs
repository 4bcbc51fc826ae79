/*
 * Plays its sound effect once each time it is tapped.
 */
using UnityEngine;

public class ReinDeer : MonoBehaviour
{
	public MasterAudioGroup sfx;

	public ReinDeer()
	{
	}

	void OnTapMsg ()
	{
		MasterAudio.PlaySoundAndForget(sfx.name, 1.0f, null, 0, null );
	}
}
