/*
 * Deactivates this object once a pending request is made and the main camera, plus the interior
 * camera if one is assigned, reports kInScenePosition.
 */
using UnityEngine;

public class DeactivateSoon : MonoBehaviour
{
	public CameraController mainCameraController;
	public CameraController interiorCameraController;
	public bool waitingToDeactivate;
	
//----------------------------------------------------
	public void Activate ()
	{
		// Cancels a pending deactivation.
		waitingToDeactivate = false;
	}
	
//----------------------------------------------------
	public void DeactivateWhenCameraIsInPosition ()
	{
		waitingToDeactivate = true;
	}
	
//----------------------------------------------------
	void Update ()
	{
		if(waitingToDeactivate && mainCameraController.state == CameraController.CameraState.kInScenePosition)
		{
			if(interiorCameraController == null || interiorCameraController.state == CameraController.CameraState.kInScenePosition)
			{
				gameObject.SetActive(false);
				// Clearing the flag means a later reactivation does not switch the object straight
				// off again.
				waitingToDeactivate = false;
			}
		}
	}
}
