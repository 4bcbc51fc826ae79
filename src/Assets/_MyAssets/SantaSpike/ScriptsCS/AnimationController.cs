using UnityEngine;

// Plays a thing's Spine animations: an idle that loops on track 0, one-shots that go back to the idle, extras on track 1.
public class AnimationController : MonoBehaviour
{
	public SkeletonAnimation skeletonAnimation;

	private string idleAnim;
	private string idleAnimAtStart;
	private bool playingOnce;
	private bool awakeDone = false;

	void Awake()
	{
		idleAnimAtStart = skeletonAnimation.AnimationName;
		idleAnim = idleAnimAtStart;

		awakeDone = true;
	}

	public void EnterScene()
	{
		if (awakeDone == false)
		{
			Awake();
		}

		idleAnim = idleAnimAtStart;
		playingOnce = false;
		skeletonAnimation.state.SetAnimation(0, idleAnim, true);
	}

	void Update()
	{
		if (playingOnce)
		{
			// a one-shot leaves track 0 when it ends
			if (skeletonAnimation.state.GetCurrent(0) == null)
			{
				playingOnce = false;
				skeletonAnimation.state.SetAnimation(0, idleAnim, true);
			}
		}
	}

	public void SetAnimationLooping(bool loop)
	{
		skeletonAnimation.loop = loop;
	}

	// plays the animation and stays on it (looping or not, as set)
	public void PlayAnimation(string anim)
	{
		playingOnce = false;
		skeletonAnimation.state.SetAnimation(0, anim, skeletonAnimation.loop);
	}

	public void PlayAnimationOnOtherLayer(string anim)
	{
		skeletonAnimation.state.SetAnimation(1, anim, false);
	}

	public void PlayAnimationOnceAndReturnToIdleAnim(string anim)
	{
		playingOnce = true;
		skeletonAnimation.state.SetAnimation(0, anim, false);
	}

	public void SetAnimSpeed(float speed)
	{
		skeletonAnimation.timeScale = speed;
	}

	// the animation playing on track 0: a one-shot while it plays, else the idle
	public string GetAnimationName()
	{
		return skeletonAnimation.AnimationName;
	}

	// the idle to go back to; shown at once unless a one-shot is playing
	public void SetIdleAnim(string anim)
	{
		idleAnim = anim;
		if (!playingOnce)
		{
			skeletonAnimation.state.SetAnimation(0, idleAnim, true);
		}
	}
}
