/*
 * Holds shared tuning values for Flower components and builds the flower set in Awake.
 */
using UnityEngine;

public class FlowersManager : MonoBehaviour
{
	public GameObject flowerObject;
	
	public int numFlowers;
	
	public float spriteDistMin;
	public float spriteDistMax;
	public float spriteDistJumpFlower;
	public float minTimeWaitingOffScreen;
	public float maxTimeWaitingOffScreen;
	
	public float rotMin;
	public float rotMax;
	public float rotSpeed;
	
	public Flower [] flowers;	
	
	//----------------------------------------------------
	void Awake ()
	{
		// The loop starts at 1, so it makes numFlowers - 1 copies. A numFlowers of 5 gives 4
		// clones.
		for(int i =1; i < numFlowers; i ++)
		{
			GameObject newFlowerGO = Instantiate(flowerObject) as GameObject;
			newFlowerGO.transform.position = flowerObject.transform.position;
			newFlowerGO.transform.parent = transform;
		}
		
		// The search includes inactive children, so the array holds every Flower below this
		// object.
		flowers = gameObject.GetComponentsInChildren<Flower>(true);
	}
	
	//----------------------------------------------------
	void Start ()
	{
	}
	
	//----------------------------------------------------
	void Update ()
	{		
	}
}
