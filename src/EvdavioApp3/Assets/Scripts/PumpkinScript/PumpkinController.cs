using UnityEngine;

/// <summary>
/// Declares no behaviour; Start and Update are empty.
/// </summary>
public class PumpkinController : MonoBehaviour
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
