using UnityEngine;

/// <summary>
/// Show and Hide keep mainLoop.inQuitScreen in step with whether the panel is active.
/// </summary>
public class QuitPanel : MonoBehaviour 
{

    public MainLoop mainLoop;
	// Use this for initialization
	void Start () 
    {
	
	}
	
	// Update is called once per frame
	void Update () 
    {
        	
	}

    public void Hide()
    {
        mainLoop.inQuitScreen = false;
        gameObject.SetActive(false);
    }

    public void Show()
    {
        mainLoop.inQuitScreen = true;
        gameObject.SetActive(true);
    }
}
