/*
 * Both Start and Update are empty, so this component adds no behaviour.
 */
using UnityEngine;

public class FitToHeight : MonoBehaviour
{	
//----------------------------------------------------
	void Start ()
	{
	}

//----------------------------------------------------
	void Update ()
	{		
	}
}
