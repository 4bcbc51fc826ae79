/*
 * Unpauses, restores time scale 1, ends the last scene and exits game mode, with no press
 * animation.
 */
using UnityEngine;

public class Button_Home : ButtonWrapper {

    public override void OnTap()
    {
        FlurryWrapper.LogEvent("Pressed Home");
        mainLoop.isPaused = false;
        Time.timeScale = 1.0f;
        sceneController.EndLastScene();
        mainLoop.ExitGameMode();
    }
}
