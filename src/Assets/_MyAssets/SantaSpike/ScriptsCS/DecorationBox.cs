/*
 * Holds no state or logic, since its Start and Update are empty.
 */
using UnityEngine;

public class DecorationBox : MonoBehaviour 
{

	public DecorationBox()
	{
	}

	void Start () 
	{
	
	}

	void Update () 
	{
	
	}
}
