/*
 * Plays the press animation, logs info-screen taps, then asks menuController to show screenId.
 */
using UnityEngine;

public class Button_GoToScreen : ButtonWrapper {

    public ScreenId screenId;

    public override void OnTap()
    {
        base.OnTap();

        if (screenId == ScreenId.InfoScreen)
        {
            FlurryWrapper.LogEvent("Pressed Info");
        }

        menuController.GoToScreen(screenId);
    }
}
