/*
 * One present that eases toward a target slot, closing 10% of the gap each fixed step. EnterScene
 * shows it and snaps it onto its assigned slot. RiseUp moves it to a new slot, copying that slot's
 * rotation and sprite layer, and Hide only stops it rendering.
 */
using UnityEngine;

public class Present : MonoBehaviour 
{
	public PresentPosition inPosition;
	private Vector2 desiredPosition;

	public Present()
	{
	}

	public void EnterScene ()
	{
		renderer.enabled = true;
		desiredPosition = inPosition.transform.localPosition;
		transform.localPosition = desiredPosition;
	}

	public void Hide ()
	{
		renderer.enabled = false;
	}

	void FixedUpdate () 
	{
		Vector3 pos = transform.localPosition;

		pos.x += (desiredPosition.x - pos.x) * 0.1f;
		pos.y += (desiredPosition.y - pos.y) * 0.1f;

		transform.localPosition = pos;
	}

	public void RiseUp (PresentPosition toPosition)
	{
		inPosition = toPosition;
		transform.localEulerAngles = inPosition.transform.localEulerAngles;
		gameObject.GetComponent<tk2dSprite> ().SortingOrder = toPosition.spriteLayer;

		desiredPosition = inPosition.transform.localPosition;
	}
}
