/*
 * Receives changeable-object change messages but does nothing with them.
 */
using UnityEngine;

public class Pudding : MonoBehaviour 
{
	public Pudding()
	{
	}

	void ChangeableObjectChanged (ChangeableGameObject currentObjectId)
	{

	
	}
}
