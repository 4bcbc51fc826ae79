using UnityEngine;

// An animation that loops while something is held down, and goes back to its resting animation when let go.
public class LoopingAnimation : MonoBehaviour
{
	public SkeletonAnimation skeletonAnimation;
	public string loopingAnim;
	public string restingAnim;

	public void StartAnim()
	{
		skeletonAnimation.state.SetAnimation(0, loopingAnim, true);
	}

	public void StopAnim()
	{
		skeletonAnimation.state.SetAnimation(0, restingAnim, true);
	}
}
