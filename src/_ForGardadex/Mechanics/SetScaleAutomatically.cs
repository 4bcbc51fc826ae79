using UnityEngine;

[ExecuteInEditMode] 
public class SetScaleAutomatically : MonoBehaviour
{

	public SceneScale sceneScale;
	
	void Update()
	{
		if ( !Application.isPlaying ==true )
		{
			float colliderScale = gameObject.GetComponent<Character>().characterInformation.relativeScale;
			colliderScale = colliderScale * sceneScale.topLevelSceneScale;
			Vector3 colliderMultiply = new Vector3( colliderScale,colliderScale,colliderScale );
			gameObject.GetComponent<Character>().skeletonAnimation.transform.localScale = colliderMultiply;
		}
	}
}
