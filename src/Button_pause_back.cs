/*
 * A tap resumes mainLoop; base.OnTap is skipped, so no press animation plays.
 */
using UnityEngine;

public class Button_pause_back : ButtonWrapper {

    public PauseMenuBack pauseMenuBack;

    public override void OnTap()
    {
        mainLoop.UnPause();
    }
}
