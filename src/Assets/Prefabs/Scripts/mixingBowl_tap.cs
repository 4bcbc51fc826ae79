/*
 * Turns a tap on the bowl into the stirring step. EnterScene hides the stir button and arms the
 * collider. OnTapMsg shows and enables the button, and has both characters put their spoons in. It
 * then turns off its own collider so further taps are ignored.
 */
using UnityEngine;

public class MxingBowlTap : MonoBehaviour
{
    public Character            Evdavio;
    public Character            George;
    public GameObject stirButton;

    bool shownStirButton;

    // Use this for initialization
    public void EnterScene()
    {
        shownStirButton = false;
        stirButton.SetActive(false);
        gameObject.collider.enabled = true;
    }

    void OnTapMsg()
    {
        shownStirButton = true;
        stirButton.SetActive(true);
        gameObject.collider.enabled = false;
        Evdavio.PutSpoonInBowl();
        George.PutSpoonInBowl();
        
        stirButton.GetComponent<TapButton>().isEnabled = true;
    }
}
