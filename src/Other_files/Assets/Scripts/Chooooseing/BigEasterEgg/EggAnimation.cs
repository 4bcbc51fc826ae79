/*
 * Stores the skeleton's animation name on its first Update so Reset can put that animation back
 * later.
 */
using UnityEngine;

public class EggAnimation : MonoBehaviour
{
	private string startAnim;
	public SkeletonAnimation skeletonAnimation;
	private bool startAnimSet;
	
//----------------------------------------------------
	public void Reset ()
	{
		if(skeletonAnimation == null)
		{
			return;
		}
		
		// Reset does nothing until Update has run once and captured the starting name.
		if(startAnimSet)
		{
			skeletonAnimation.AnimationName = startAnim;
		}
	}
	
//----------------------------------------------------
	void Update ()
	{
		if(skeletonAnimation == null)
		{
			return;
		}
		
		if(!startAnimSet)
		{
			startAnimSet = true;
			startAnim = skeletonAnimation.AnimationName;
		}
	}
}
