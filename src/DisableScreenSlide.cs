using UnityEngine;

/// <summary>
/// Holds one tunable distance, defaulting to 5.
/// </summary>
public class DisableScreenSlide : MonoBehaviour {

    public float disabledSwipeReEnableDistance = 5.0f;
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {

	}


}
