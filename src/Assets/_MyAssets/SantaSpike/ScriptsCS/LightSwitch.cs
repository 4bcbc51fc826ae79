/*
 * Forwards any light switch change to the darkness controller so the room lighting is recomputed.
 */
using UnityEngine;

public class LightSwitch : MonoBehaviour 
{
	public DarknessController darknessController;

	public LightSwitch()
	{
	}

	void ChangeableObjectChanged (ChangeableGameObject objectId)
	{
		darknessController.StateChanged();
	}
}
