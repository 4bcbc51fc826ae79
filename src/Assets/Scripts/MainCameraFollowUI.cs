using UnityEngine;

/// <summary>
/// Keeps this object's local position at one thousandth of the UI camera's local position, every
/// frame.
/// </summary>
public class MainCameraFollowUI : MonoBehaviour
{
    public GameObject uiCamera;
	
	// Update is called once per frame
	void Update ()
    {
        Vector3 pos = uiCamera.transform.localPosition;
        // For example, a UI camera at (-5.462e6, 1.536e6) puts this object at (-5462, 1536).
        pos /= 1000;
        transform.localPosition = pos;
	}
}
