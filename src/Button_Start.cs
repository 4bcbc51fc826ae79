/*
 * Plays the press animation, asks menuController to enter the game, then logs the start.
 */
using UnityEngine;

public class Button_Start : ButtonWrapper {

    public override void OnTap()
    {
        base.OnTap();
        Debug.Log("Button_Start OnTap");
        menuController.EnterGame();
        FlurryWrapper.LogEvent("Pressed Start");
    }

}
