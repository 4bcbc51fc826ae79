using UnityEngine;

/// <summary>
/// Declares no behaviour; Start and Update are empty.
/// </summary>
public class BushAnimation : MonoBehaviour
{

	// Use this for initialization
	void Start ()
	{
	
	}
	
	// Update is called once per frame
	void Update ()
	{
	
	}
}
