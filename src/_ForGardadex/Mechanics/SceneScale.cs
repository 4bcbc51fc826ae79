/*
 * Scene-wide factor that SetScaleAutomatically multiplies into each character's relative scale.
 */
using UnityEngine;

public class SceneScale : MonoBehaviour
{
	
	public float topLevelSceneScale;
}
