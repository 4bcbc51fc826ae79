/*
 * Hides a tower piece until Appear shows it with the presenting sprite. FixedUpdate keeps putting
 * back the rotation captured in Awake, so physics cannot tip the piece.
 */
using UnityEngine;

public class ToyTower : MonoBehaviour
{
	private bool isActive;
	private Quaternion startRotation;
	
//----------------------------------------------------
	void Awake ()
	{
		startRotation = transform.rotation;
	}

	
//----------------------------------------------------
	void Start ()
	{
	}
	
//----------------------------------------------------
	void FixedUpdate ()
	{
		transform.rotation = startRotation;
	}

//----------------------------------------------------
	public void EnterScene ()
	{
		collider.enabled = false;
		renderer.enabled = false;
		isActive = false;
	}
	
//----------------------------------------------------
	public void Appear (Present present)
	{
		collider.enabled = true;
		renderer.enabled = true;
		// The piece takes the present's sprite id, so it looks like the present that triggered it.
		gameObject.GetComponent<tk2dSprite>().spriteId = present.GetComponent<tk2dSprite>().spriteId;
	}
}
