/*
 * Switches a record player between playing and paused, tracking the state in isOn. Toggle, called
 * on tap, plays a short on or off animation before the matching idle. TurnOn and TurnOff make the
 * same switch without that animation and do nothing if already in that state.
 */
using UnityEngine;

public class RecordPlayer : MonoBehaviour 
{
	public AnimationController anim;
	public string soundName;

	private bool isOn;

	public RecordPlayer()
	{
	}

	public void EnterScene()
	{
		// Resets only the flag and leaves the sound and animation untouched.
		isOn = false;
	}

	public void TurnOn ()
	{
		if (!isOn)
		{
			MasterAudio.PlaySound(soundName);
			anim.SetIdleAnim("record player play");
			isOn = true;
		}
	}

	void OnTapMsg ()
	{
		Toggle ();
	}

	void Update () 
	{

	}

	public void TurnOff ()
	{
		if (isOn)
		{
			MasterAudio.PauseSoundGroup(soundName);
			anim.SetIdleAnim("record player idle");
			isOn = false;
		}
	}

	public void Toggle ()
	{
		if (!isOn)
		{
			MasterAudio.PlaySound(soundName);
			anim.SetIdleAnim("record player play");
			anim.PlayAnimationOnceAndReturnToIdleAnim("record player on");
			isOn = true;
		}
		else
		{
			MasterAudio.PauseSoundGroup(soundName);
			anim.SetIdleAnim("record player idle");
			anim.PlayAnimationOnceAndReturnToIdleAnim("record player off");
			isOn = false;
		}
	}
}
