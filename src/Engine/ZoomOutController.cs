/*
 * Reverses an interior zoom when the story leaves in the chosen direction: it shows the house
 * model, asks the main camera to zoom out, and one second later turns the interior scene off.
 */
using UnityEngine;
using System.Collections;

public class ZoomOutController : MonoBehaviour {

	public CameraController mainCameraController;
	public HenHouseModel houseModel;

	public float zoomTargetX;

	private SkyCamera skyCamera;
	public GameObject outFromWindow;
	public InteriorArea zoomOutFromArea;

	public bool zoomOutWhenGoingForward;

	// Use this for initialization
	void Awake () {
		skyCamera = FindObjectOfType<SkyCamera>();
	}

	public void EnterScene(){
	}

	void Update () {
	
	}

	public void MoveOnToNextScene(bool isGoingBackwards){

		// When zoomOutWhenGoingForward is true this proceeds only for forward moves, and when
		// false only for backward ones.
		if (isGoingBackwards == zoomOutWhenGoingForward){
			return;
		}

		houseModel.Show();

		mainCameraController.ZoomOut_Soon(this);
		StartCoroutine(WaitAndHideInteriorScene());
	}

	IEnumerator WaitAndHideInteriorScene(){

		yield return new WaitForSeconds(1f);

		HideInteriorScene();
	}

	/// <summary>
	/// Public, so it can also be called directly without the one-second wait.
	/// </summary>
	public void HideInteriorScene(){
		skyCamera.DeactivatingInteriorScene ();
		mainCameraController.TurnedOffInteriorScene();
		mainCameraController.StartZoomingOut();

		zoomOutFromArea.DeactivatingInteriorScene();

	}

}
