/*
 * Shows or hides a menu screen by toggling its own GameObject.
 */
using UnityEngine;

public class MenuScreen : MonoBehaviour {

	// Use this for initialization
	void Start () 
    {
	}

    public void Hide()
    {
        gameObject.SetActive(false);
    }

    public void Show()
    {
        gameObject.SetActive(true);
    }
}
