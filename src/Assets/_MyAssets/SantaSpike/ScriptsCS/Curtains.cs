/*
 * Forwards any curtain change to the darkness controller so the room lighting is recomputed.
 */
using UnityEngine;

public class Curtains : MonoBehaviour 
{
	public DarknessController darknessController;

	public Curtains()
	{
	}

	void ChangeableObjectChanged (ChangeableGameObject objectId)
	{
		darknessController.StateChanged();
	}
}
