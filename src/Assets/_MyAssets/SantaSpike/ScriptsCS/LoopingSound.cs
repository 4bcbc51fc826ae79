using UnityEngine;

// A looping sound effect of a page: started and stopped by its owner, silenced when the page is entered or left.
public class LoopingSound : MonoBehaviour
{
	public MasterAudioGroup soundId;

	private bool isPlaying;

	public void EnterScene()
	{
		StopPlaying();
	}

	public void ExitScene()
	{
		StopPlaying();
	}

	public void StartPlaying()
	{
		if (!isPlaying)
		{
			MasterAudio.PlaySound(soundId.name);
			isPlaying = true;
		}
	}

	public void StopPlaying()
	{
		if (isPlaying)
		{
			MasterAudio.StopAllOfSound(soundId.name);
			isPlaying = false;
		}
	}
}
