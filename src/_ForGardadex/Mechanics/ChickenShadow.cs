/*
 * Keeps a Spine skeleton's "shadow" bone low while the chicken is lifted by hooking the skeleton's
 * UpdateLocal event in Start.
 */
using UnityEngine;
using Spine;

public class ChickenShadow : MonoBehaviour
{
	
	
	public SkeletonAnimation skeletonAnimation;
	Bone shadowBone;

	private float yGroundPos; // actually pos itself!

	public Chicken chicken;

	// Use this for initialization
	
	void Awake()
	{
		yGroundPos = transform.position.y;
	}

	private float yStart;

	public void Start () {
		shadowBone = skeletonAnimation.skeleton.FindBone( "shadow" );
		skeletonAnimation.UpdateLocal += UpdateLocal;
		yStart = shadowBone.Y;
	}
	
	
	public void UpdateLocal ( SkeletonAnimation skeletonAnimation) {

		// yOffset 10 lowers the bone by 34 from its starting Y.
		shadowBone.Y = yStart - chicken.yOffset * 3.4f;

	}


}
