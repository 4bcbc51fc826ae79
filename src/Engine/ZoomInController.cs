/*
 * Watches the main camera each frame and, once a zoom-in comes within 1.5 of its target z,
 * switches from the outside view to the interior scene, just once per scene entry.
 */
using UnityEngine;

public class ZoomInController : MonoBehaviour {

	public CameraController mainCameraController;
	public bool interiorSceneOn;

	public InteriorArea interiorArea;
	public HenHouseModel houseModel;

	public InteriorScene zoomIntoScene;
	private SkyCamera skyCamera;

	public GameObject inThroughWindow;

	// Use this for initialization
	void Awake () {
		interiorSceneOn = false;
		skyCamera = FindObjectOfType<SkyCamera>();
	}

	public void EnterScene(){
		interiorSceneOn = false;
	}

	void Update () {
		// Example: with zoomTarget.z of 4, the switch happens once ZoomFactor passes 2.5;
		// interiorSceneOn latches it until EnterScene clears it.
		if (mainCameraController.isZoomingIn 
		    && mainCameraController.cameraTk2d.ZoomFactor > mainCameraController.zoomTarget.z - 1.5f
		    && !interiorSceneOn
		    ){
			skyCamera.ActivatingInteriorScene();

			mainCameraController.TurnedOnInteriorScene();
			interiorArea.TurnOnScene(zoomIntoScene);

			interiorArea.cameraController.ResetInteriorCamera(zoomIntoScene);

			interiorSceneOn = true;

			houseModel.HideHenHouse();
		}



	}
}
