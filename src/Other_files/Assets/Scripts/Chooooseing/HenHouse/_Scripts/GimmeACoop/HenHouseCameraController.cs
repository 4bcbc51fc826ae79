/*
 * Scrolls the hen house camera along x. While a drag is active, BeingDragged places the camera
 * directly. Otherwise FixedUpdate eases it toward the target chosen by MoveOnToNextScene.
 * localPosForWordThing holds the unclamped position that the easing works from, and the transform
 * shows that position clamped to dragMin to dragMax.
 */
using UnityEngine;

public class HenHouseCameraController : MonoBehaviour {
	
	public GameObject henHouseScene;
	
	private bool beingDragged;
	private float currentDesiredPosition;
	public float lag;
	public float  maxMoveSpeed;
	
	private bool exitingHenHouse;
	public float dragMin;
	public float dragMax;
	
	public Vector3 localPosForWordThing;	// to deal with the camera being attached to a scene, which messes with localPosisition
	
//----------------------------------------------------
	void Awake ()
	{
		localPosForWordThing = transform.localPosition;
	}
	
//----------------------------------------------------
	public void Reset ()
	{
		// Puts the camera back at x 0 and syncs the stored position so the easing does not pull it
		// back to an old value.
		exitingHenHouse = false;
		currentDesiredPosition = 0;
		transform.localPosition = new Vector3(0, transform.localPosition.y, transform.localPosition.z);
		localPosForWordThing = transform.localPosition;
	}
	
	//----------------------------------------------------
	void FixedUpdate ()
	{
		// Easing pauses for the whole drag so it does not fight the finger. EndDragging turns it
		// back on.
		if(beingDragged)
		{
			return;
		}
		
		Vector3 pos = localPosForWordThing;
		
		Vector3 oldPos = pos;
		Gardadex_Utils.LagTo(ref pos.x, currentDesiredPosition, lag);
		
		// Only a rightward step is capped. Leftward movement is limited by lag alone.
		if(pos.x - oldPos.x > maxMoveSpeed)
		{
			pos.x = oldPos.x + maxMoveSpeed;
		}
		
		bool atTargetPosition = false;
		
		// set to currentDesiredPos if we're close...
		if(currentDesiredPosition - pos.x < 0.1f && currentDesiredPosition >= Globals.g_distanceBetweenScenes)
		{
			pos.x = currentDesiredPosition;
			atTargetPosition = true;
		}
		
		localPosForWordThing = pos;
		
		// The clamped copy goes to the transform. The stored value stays unclamped, so easing
		// keeps progressing even beyond dragMin or dragMax.
		Vector3 clampedPos = localPosForWordThing;
		
		if(clampedPos.x > dragMax)
		{
			clampedPos.x = dragMax;
		}
		if(clampedPos.x < dragMin)
		{
			clampedPos.x = dragMin;
		}
		
		transform.localPosition = clampedPos;
		
		if(atTargetPosition)
		{
			henHouseScene.SetActive(false);
		}
	}

	
//----------------------------------------------------
	public void BeingDragged (Vector2 offset)
	{
		beingDragged = true;
		
		// Offsets are measured from the target, which is left unchanged. After EndDragging the
		// camera eases back from where it was dropped toward that target.
		float newX = currentDesiredPosition - offset.x;
		if(newX < dragMin)
		{
			newX = dragMin;
		}
		else if(newX > dragMax)
		{
			newX = dragMax;
		}
		transform.localPosition = new Vector3(newX, transform.localPosition.y, transform.localPosition.z);
		localPosForWordThing = transform.localPosition;
	}
	
//----------------------------------------------------
	public void MoveOnToNextScene (int sceneId)
	{
		// Scene 7 sends the camera right to 5000, scene 6 to 0, and any other id left to -5000.
		exitingHenHouse = true;
		
		if(sceneId == 7)
		{
			currentDesiredPosition = 5000;
		}
		else if(sceneId == 6)
		{
			currentDesiredPosition = 0;
		}
		else
		{
			currentDesiredPosition = -5000;
		}
	}

//----------------------------------------------------
	public void EndDragging ()
	{
		beingDragged = false;
	}
}
