/*
 * In the editor, outside play mode, moves this object to frame the story scene numbered by
 * lookAtScene (counting from 1), or that scene's interior area when lookAtInteriorScene is set.
 */
using UnityEngine;

[ExecuteInEditMode]
public class SetCameraInEditor : MonoBehaviour {

	public float lookAtScene = 0;
	public bool lookAtInteriorScene = false;
	public SceneController sceneController;
	private float xPositionScene8 = 1009f;

	// Update is called once per frame
	void Update () {

		if (!Application.isPlaying){

			Vector3 pos = transform.localPosition;


			if (sceneController != null){
				// With a SceneController linked, the scene's own position is copied; the scene at
				// that index must have a SceneLoopDaddy.
				pos.x = sceneController.GetSceneLoop(((int)lookAtScene - 1)).transform.localPosition.x;
				pos.y = sceneController.GetSceneLoop(((int)lookAtScene - 1)).transform.localPosition.y;
			} else

			if (lookAtScene < 8){
				// Without a SceneController, x is computed: lookAtScene 3 gives 2 *
				// g_distanceBetweenScenes, while lookAtScene 8 gives 6 * g_distanceBetweenScenes +
				// 1009.
				pos.x = ((lookAtScene - 1)*Globals.g_distanceBetweenScenes);
			} else {
				pos.x = ((lookAtScene - 2)*Globals.g_distanceBetweenScenes);
				pos.x += xPositionScene8;
			}


			if (lookAtInteriorScene && sceneController != null && sceneController.GetSceneLoop((int)lookAtScene-1).interiorScene != null){

				InteriorArea interiorArea = sceneController.GetSceneLoop((int)lookAtScene-1).interiorScene.interiorArea;

				pos.x = interiorArea.transform.localPosition.x;
				pos.y = interiorArea.transform.localPosition.y;

				// The interior area's own x is offset by the interior scene's x; y is taken from
				// the area alone.
				pos.x += sceneController.GetSceneLoop((int)lookAtScene-1).interiorScene.transform.localPosition.x;

			} 

			transform.localPosition = pos;
		}
	}
}
