/*
 * Turns the sky camera off while an interior scene is active and back on after it or for the menu.
 */
using UnityEngine;

public class SkyCamera : MonoBehaviour {

    public void ActivatingInteriorScene()
    {
        gameObject.SetActive(false);
    }

    public void DeactivatingInteriorScene()
    {
        gameObject.SetActive(true);
    }

    public void ResetForMenu()
    {
        gameObject.SetActive(true);
    }

		
}
