/*
 * Pins the object's local x to the left or right screen edge and its y to a fixed top line, in
 * units where the screen height is 1536; Update reapplies the values computed in Start.
 */
using UnityEngine;

public class ScreenAnchor : MonoBehaviour
{
	public Camera cam;
	public Vector2 edgeOffset;
	
	public bool x = true;
	public bool y = true;
	public bool toLeft = true;
	
	private float xOff;
	private float yOff;
	
	void Start()
	{
        float screenMultiOffset = (1536.0f / Screen.height);

        xOff = -(Screen.width / 2.0f)  * screenMultiOffset;
		xOff += edgeOffset.x;
		yOff = 768.0f - edgeOffset.y;
		
		if(toLeft==false)
            xOff = -xOff;
	}
	
	void Update()
	{
		Vector3 pos = transform.localPosition;
		
		if(y) pos.y = yOff;
		if(x) pos.x = xOff;
		
		transform.localPosition = pos;
	}
}
