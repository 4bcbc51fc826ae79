/*
 * Marks a slot for a present and holds the sorting order a present takes when it rises into it.
 */
using UnityEngine;

public class PresentPosition : MonoBehaviour 
{
	public int spriteLayer;

	public PresentPosition()
	{
	}

	void Start () 
	{
	
	}

	void Update () 
	{	
	}
}
