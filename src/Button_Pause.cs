/*
 * A tap pauses mainLoop and activates otherButton; base.OnTap is skipped, so no press animation
 * plays.
 */
using UnityEngine;

public class Button_Pause : ButtonWrapper {

    public GameObject otherButton;
    public PauseMenuBack pauseMenuBack;

    public override void OnTap()
    {
        ShowOtherButton();
    }

    public void ShowOtherButton()
    {
        mainLoop.Pause();
        otherButton.SetActive(true);
    }

}
