/*
 * Fades this sprite's alpha according to how far apart the sun and the cloud are, using only their
 * local x and y positions.
 */
using UnityEngine;

public class FadingPlane : MonoBehaviour {

	public GameObject sun;
	public GameObject cloud;
	public float minDist;
	public float maxDist;
	public float minDark;
	public float maxDark;
	
	private float darknessNow;
	private float lag = 0.2f;				// 0 to 1

//----------------------------------------------------		
	void Update ()
	{		
		Vector2 dist = new Vector2(sun.transform.localPosition.x, sun.transform.localPosition.y)
						- new Vector2(cloud.transform.localPosition.x, cloud.transform.localPosition.y);
		
		// The distance is placed between minDist and maxDist, and that ratio picks a target alpha
		// between minDark and maxDark.
		float ratio = Gardadex_Utils.GetRatio(dist.magnitude, minDist, maxDist);
		float desiredDarkness = Gardadex_Utils.SetRatio(ratio, minDark, maxDark);
		
		Color col = gameObject.GetComponent<tk2dSprite>().color;
		// Alpha moves 20% of the remaining gap each frame. Going from 0 toward 1 it reads 0.2,
		// then 0.36, then 0.488.
		col.a += (desiredDarkness - col.a) * lag;
		gameObject.GetComponent<tk2dSprite>().color = col;
	}	
}
