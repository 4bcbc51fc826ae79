/*
 * Lets a key object be dragged under the pointer and records whether it is touching something.
 * OnBeginDrag stores the gap between the object and the world point under the press. OnDrag keeps
 * that gap, so the key does not jump to the pointer. The 2D collision callbacks set and clear
 * isTouchingLock. KeyNumber, OriginalPosition and fading are plain stored values.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class Key : MonoBehaviour, IBeginDragHandler, IDragHandler {


	int _key;
    Vector3 originalPos;
    bool _fading;
    bool _isTouchingLock;

    Vector3 screenPoint;
    Vector3 offset;

    public Vector3 OriginalPosition
    {
        get { return originalPos; }
        set { originalPos = value; }
    }

    public int KeyNumber
    {
        get { return _key; }
        set { _key = value; }
    }

    public bool fading
    {
        get { return _fading; }
        set { _fading = value; }
    }

    public bool isTouchingLock
    {
        get { return _isTouchingLock; }
    }
	// Use this for initialization
	void Start () {
    }

    public void OnBeginDrag(PointerEventData eventData)
    {
        // If the object is at x 3 and the press maps to x 1, the offset is 2; dragging the pointer
        // to x 4 then places the object at x 6.
        offset = transform.position - eventData.pressEventCamera.ScreenPointToRay(eventData.pressPosition).origin;
    }

    public void OnDrag(PointerEventData eventData)
    {
        transform.position = eventData.pressEventCamera.ScreenPointToRay(eventData.position).origin + offset;
    }

    void OnCollisionEnter2D(Collision2D collision)
    {
        Debug.Log("Touching key ");
        // Any 2D collision sets this, not only one with a lock.
        _isTouchingLock = true;
    }

    void OnCollisionExit2D(Collision2D collision)
    {
        Debug.Log("Not touching key ");
        // With two overlapping contacts, leaving either one clears the flag, even if the other is
        // still touching.
        _isTouchingLock = false;
    }
}
