using UnityEngine;

// An area held down by a finger (TouchHandler finds it by its collider); tells the scripts on its object.
public class HoldDownZone : MonoBehaviour
{
	public void OnFingerDown()
	{
		gameObject.SendMessage("HoldDownZoneFingerDown");
	}

	public void OnFingerUp()
	{
		gameObject.SendMessage("HoldDownZoneFingerUp");
	}
}
