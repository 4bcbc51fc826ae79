/*
 * Santa-on-roof scene that resets Santa to his Awake position and starts a timed camera zoom on
 * each entry, then zooms back and restores the camera speed to 70 on exit.
 */
using UnityEngine;

public class SceneLoop_9 : SceneLoopDaddy {

	public CameraController mainCam;
	private Vector3 santaStartPosition;
	public Character Santa;
	public SantaSqueeze santaSqueeze;

	public override void Awake(){
		base.Awake();
		santaStartPosition = Santa.transform.localPosition;
	}

	void OnEnable(){
	}

	public override void EnterScene(){

		// The speed is set before the base entry and only for forward moves; a backward entry
		// keeps whatever speed the camera had.
		if (sceneController.lastSlideWasForward){
			mainCam.maxMoveSpeed = 32f;
		}

		santaSqueeze.EnterScreen();
		Santa.transform.localPosition = santaStartPosition;

		base.EnterScene();

		// Backward and forward entries use different timings for the same 310 zoom.
		if (!sceneController.lastSlideWasForward){
			mainCam.StartTimedZoom(310f, 3f, 2f);
		} else {
			mainCam.StartTimedZoom(310f, 4f, 0f);
		}


	}

	private void UpdatePlayMusic(){

	}

	public override void ExitScene(){
		
		base.ExitScene();

		mainCam.StartTimedZoom(0f, 1f, 0f);
		mainCam.maxMoveSpeed = 70f;
	}

	void Update () {
	
	}
}
