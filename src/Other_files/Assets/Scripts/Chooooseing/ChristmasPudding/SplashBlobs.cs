/*
 * Reveals child blobs one at a time, in sibling order, after EnterScene has hidden them all and
 * reset the counter.
 */
using UnityEngine;

public class SplashBlobs : MonoBehaviour {

	private int splashBlobId;
	
	//----------------------------------------------------
	public void EnterScene()
	{
		splashBlobId = 0;
		foreach(Transform child in transform)
		{
			child.gameObject.SetActive(false);
		}
	}
	
	//----------------------------------------------------
	public void AddOne ()
	{
		// Once every child is showing, further calls do nothing.
		if(splashBlobId < transform.childCount)
		{
			transform.GetChild(splashBlobId).gameObject.SetActive(true);
			splashBlobId ++;
		}
	}
}
