/*
 * Plays the dust cloud animation once per tap. EnterScene and each tap switch looping off so the
 * cloud does not repeat.
 */
using UnityEngine;

public class DustCloud : MonoBehaviour 
{
	public AnimationController animationController;

	public DustCloud()
	{
	}

	public void EnterScene ()
	{
		animationController.SetAnimationLooping(false);
	}

	void OnTapMsg ()
	{
		animationController.SetAnimationLooping(false);
		animationController.PlayAnimation("dustcloud1");
	}
}
