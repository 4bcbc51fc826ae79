/*
 * Scales the character skeleton in the editor only: relativeScale 0.8 times scene scale 1.5 gives
 * 1.2 on every axis.
 */
using UnityEngine;

[ExecuteInEditMode] 
public class SetScaleAutomatically : MonoBehaviour
{

	public SceneScale sceneScale;
	
	void Update()
	{
		if ( !Application.isPlaying ==true )
		{
			float characterScale = gameObject.GetComponent<Character>().characterInformation.relativeScale;
			characterScale = characterScale * sceneScale.topLevelSceneScale;
			Vector3 skeletonScale = new Vector3( characterScale,characterScale,characterScale );
			gameObject.GetComponent<Character>().skeletonAnimation.transform.localScale = skeletonScale;
		}
	}
}
