/*
 * One class serves both buttons of the quit panel: isYesButton chooses between quitting the
 * application and hiding quitPanel, and each choice is logged as an event.
 */
using UnityEngine;

public class Button_Quit : ButtonWrapper {

    public QuitPanel quitPanel;
    public bool isYesButton;

    public override void OnTap()
    {
        base.OnTap();
        Debug.Log("Button_Quit OnTap");
        if (isYesButton)	
        {
            FlurryWrapper.LogEvent("Quit Panel - Press Yes");
            Application.Quit();
        }
        else
        {
            FlurryWrapper.LogEvent("Quit Panel - Press No");
            quitPanel.Hide();
        }
    }
}
