using UnityEngine;

public class CharacterReflection : MonoBehaviour
{
	public SkeletonAnimation skeletonAnimationToReflect;
	public SkeletonAnimation skeletonAnimation;
	public SkeletonRenderer reflectionSkeletonRenderer;

	// Use this for initialization
	void Start ()
	{
	
	}
	
	// Update is called once per frame
	void Update ()
	{
		// Copied every frame so the reflection plays whatever the source skeleton is playing.
		skeletonAnimation.AnimationName = skeletonAnimationToReflect.AnimationName;
		skeletonAnimation.loop = skeletonAnimationToReflect.loop;
		skeletonAnimation.state = skeletonAnimationToReflect.state;
	}
}
