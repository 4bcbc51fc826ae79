using UnityEngine;

// A separate Spine skeleton that is part of a character (a hat, a scarf...): it plays the character's animations alongside it.
public class ExtraAnimatedParts : MonoBehaviour
{
	public SkeletonAnimation skeletonAnimation;

	private string idleAnim;

	void Awake()
	{
		idleAnim = skeletonAnimation.AnimationName;
	}

	public void SetIdleAnim(string inAnim)
	{
		idleAnim = inAnim;
	}

	public void PlayAnimOnce(string inAnim)
	{
		skeletonAnimation.state.SetAnimation(0, inAnim, false);
		skeletonAnimation.state.AddAnimation(0, idleAnim, true, 0f);
	}
}
