/*
 * Resolves the two ends of a zoom between this object's scene and nextScene, and
 * lastTransitionIsForward picks the direction. Going forward runs from this scene's window and
 * interior area to those of nextScene, and going backward swaps them. ShowInteriorScene turns off
 * the sky camera, turns on the target scene's interior in the area being zoomed into, resets that
 * area's camera, hides the target window's hen house and fades out the snow. HideInteriorScene
 * turns the sky camera back on.
 */
using UnityEngine;

public class ZoomTransition : MonoBehaviour {

	public SceneLoopDaddy nextScene;
	public float zoomDuration;
	public ZoomInWindow fromWindow;
	public ZoomInWindow toWindow;
    public float outAndInJustMoveRatio;
    public float outAndInMaxZoom;
    SkyCamera skyCamera;

    void Awake()
    {
        // FindObjectOfType skips inactive objects, so skyCamera can be null, and the show and hide
        // methods both check for it.
        skyCamera = GameObject.FindObjectOfType<SkyCamera>();
    }
    public ZoomInWindow GetToWindow()
    {
        if (Globals.g_mainLoop.lastTransitionIsForward)
        {
            return toWindow;
        }
        else
        {
            return fromWindow;
        }
    }

    public SceneLoopDaddy GetToScene()
    {
        if (Globals.g_mainLoop.lastTransitionIsForward)
        {
            return nextScene;
        }
        else
        {
            // Going backward, the target is the SceneLoopDaddy on this same object.
            return gameObject.GetComponent<SceneLoopDaddy>();
        }
    }

    public ZoomInWindow GetFromWindow()
    {
        if (Globals.g_mainLoop.lastTransitionIsForward)
        {
            return fromWindow;
        }
        else
        {
            return toWindow;
        }
    }
    public InteriorArea GetZoomOutFromArea()
    {
        if (Globals.g_mainLoop.lastTransitionIsForward)
        {
            return gameObject.GetComponent<SceneLoopDaddy>().interiorScene.interiorArea;
        }
        else
        {
            return nextScene.interiorScene.interiorArea;
        }
    }

    public InteriorArea GetZoomIntoArea()
    {
        if (Globals.g_mainLoop.lastTransitionIsForward)
        {
            return nextScene.interiorScene.interiorArea;
        }
        else
        {
            return gameObject.GetComponent<SceneLoopDaddy>().interiorScene.interiorArea;
        }
    }

    public void HideInteriorScene()
    {
        if (skyCamera != null)
        {
            skyCamera.DeactivatingInteriorScene();
        }
    }
    public void ShowInteriorScene()
    {
        if (skyCamera != null)
        {
            skyCamera.ActivatingInteriorScene();
        }
        ZoomInWindow window = GetToWindow();
        InteriorArea area = GetZoomIntoArea();
        area.TurnOnScene(GetToScene().interiorScene);
        area.cameraController.ResetInteriorCamera(GetToScene().interiorScene);
        window.model.HideHenHouse();

        Globals.g_mainLoop.FadeOutSnow();
    }

}
