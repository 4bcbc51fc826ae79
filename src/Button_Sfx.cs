/*
 * Two instances work as a pair: tapping one hides it, shows otherToggle, logs an event and stores
 * this button's own sfxOn as 1 or 0 under the SfxOn preference.
 */
using UnityEngine;

public class Button_Sfx : ButtonWrapper {
    public bool sfxOn;
    public Button_Sfx otherToggle;

    public override void OnTap()
    {
        otherToggle.gameObject.SetActive(true);
        gameObject.SetActive(false);
        if (sfxOn)
        {            
            FlurryWrapper.LogEvent("Audio Enabled");            
            PlayerPrefs.SetInt("SfxOn", 1);
        }
        else
        {            
            FlurryWrapper.LogEvent("Audio Muted");    
            PlayerPrefs.SetInt("SfxOn", 0);
        }
    }
}
