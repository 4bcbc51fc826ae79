/*
 * Moves objectToDrag, which defaults to this object, to the finger position in local x and y while
 * keeping this object's z. Finger down and finger up set the drag flag and can forward a message
 * to another object.
 */
using UnityEngine;

public class DraggableThing : MonoBehaviour
{
	public bool isBeingDragged;
	public GameObject objectToDrag;
	public bool dontDragBelowStartLevel;
	public Vector2 startPosition;
	
	public GameObject fingerUpMessage;
	public GameObject fingerDownMessage;
	
	public bool 	limitSpeed;
	public float	speedLimit;
//----------------------------------------------------
	void Awake ()
	{
		// Recorded before any drag. It is the floor used by dontDragBelowStartLevel.
		startPosition = transform.localPosition;
	}
	
//----------------------------------------------------
	void Start ()
	{
		isBeingDragged = false;
		if(objectToDrag == null)
		{
			objectToDrag = gameObject;
		}
	}

//----------------------------------------------------
	void Update ()
	{
	}
	
//----------------------------------------------------
	public void OnFingerDown ()
	{
		isBeingDragged = true;
		if(fingerDownMessage != null)
		{
			fingerDownMessage.SendMessage("OnFingerDownMsg");
		}
	}
	
//----------------------------------------------------
	public void OnFingerMove (Vector2 pos)
	{
		// to deal with our "MoveCloser to us" type functionality 
		if(dontDragBelowStartLevel && pos.y < startPosition.y)
		{
			// The y is clamped to the start level, so the object can move up or sideways but not
			// below where it began.
			pos.y = startPosition.y;
		}
		if (limitSpeed) {
			Vector2 dir = pos - new Vector2(objectToDrag.transform.localPosition.x,objectToDrag.transform.localPosition.y);
			float dist = dir.magnitude;
			// Caps the step at speedLimit × deltaTime. With 600 at 60 fps the object moves at most
			// 10 units toward a finger 50 units away.
			if(dist > speedLimit*Time.deltaTime){
				dir.Normalize();
				pos = new Vector2(	objectToDrag.transform.localPosition.x 	+ dir.x*speedLimit*Time.deltaTime,
									objectToDrag.transform.localPosition.y	+ dir.y*speedLimit*Time.deltaTime);
			}
		}
		// The z comes from this transform, not from objectToDrag.
		objectToDrag.transform.localPosition = new Vector3(pos.x, pos.y, transform.localPosition.z);
	}
	
//----------------------------------------------------
	public void OnFingerUp ()
	{
		isBeingDragged = false;
		if(fingerUpMessage != null)
		{
			fingerUpMessage.SendMessage("OnFingerUpMsg");
		}
	}
}
