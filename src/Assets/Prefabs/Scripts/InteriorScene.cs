/*
 * Shows an interior scene at once, but hides it only after two cameras have settled. Activate
 * shows the object, cancels any pending hide and asks the area's camera to frame it.
 * DeactivateWhenCameraIsInPosition just raises a flag. Update then polls each frame until both
 * controllers report kInScenePosition, and then hides the object.
 */
using UnityEngine;

public class InteriorScene : MonoBehaviour
{
    public CameraController mainCameraController;
    public CameraController cameraController;

    public InteriorArea interiorArea;

    bool waitingToDeactivate;

    public void Activate()
    {
        gameObject.SetActive(true);
        waitingToDeactivate = false;
        // This uses the area's camera controller, not this scene's own cameraController field.
        interiorArea.cameraController.EnterInteriorScene(); // camera will frame the interior scene, and place it in the correct position to use
    }

    public void DeactivateWhenCameraIsInPosition()
    {
        waitingToDeactivate = true;
    }

    void Update()
    {
        if(waitingToDeactivate)
        {
            if(cameraController.state == CameraController.CameraState.kInScenePosition)
            {
                if(mainCameraController.state == CameraController.CameraState.kInScenePosition)
                {
                    gameObject.SetActive(false);
                    waitingToDeactivate = false;
                }
            }
        }
    }
}
