using UnityEngine;

public class SetClearFlags : MonoBehaviour {
    public Camera myCamera;

	// Use this for initialization
	void Start () {
	    // Nothing makes this camera draw without clearing what is already in the buffer.
	    myCamera.clearFlags = CameraClearFlags.Nothing;
	}
	

}
