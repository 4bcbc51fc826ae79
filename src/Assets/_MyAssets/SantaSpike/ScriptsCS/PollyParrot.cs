/*
 * Each tap plays either a flap animation or a squawk animation with its sound, then returns to
 * idle. Random.Range with ints excludes 2, so each choice comes up half the time.
 */
using UnityEngine;

public class PollyParrot : MonoBehaviour
{
	public MasterAudioGroup squawkSfx;
	public MasterAudioGroup flapSfx;
	public AnimationController animationController;

	public PollyParrot()
	{
	}

	void Start()
	{
	}

	void OnTapMsg()
	{
		if (UnityEngine.Random.Range (0, 2) == 0)
		{
			animationController.PlayAnimationOnceAndReturnToIdleAnim("flap");
		}
		else
		{
			animationController.PlayAnimationOnceAndReturnToIdleAnim("squawk");
			MasterAudio.PlaySoundAndForget(squawkSfx.name, 1f, null, 0, null );
		}
	}
}
