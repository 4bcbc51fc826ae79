/*
 * Runs one flower on a rotating strip. Its z angle decreases at rotSpeed degrees per second from
 * rotMax. When it passes rotMin, the flower waits off screen for a random time, then comes back at
 * rotMax with a new random sprite and height and its squash cleared. Jump flowers use their own
 * sprite list, a fixed height and a lower sorting order. Every tuning value comes from
 * flowerManager, which must be assigned before Start.
 */
using UnityEngine;

public class Flower : MonoBehaviour
{
	public enum State {WaitingToAppear, PassingBy};
	public State state = State.PassingBy;
	
	public FlowersManager flowerManager;
	public GameObject flowerSprite;
	
	public string [] flowerSpriteName;
	public string [] jumpFlowerSpriteName;
	public string squahsedFlowerSpriteName;
	
	private float timeTilAppear;

	public bool flowerToJump;
	public bool isSquashed;
//----------------------------------------------------
	void Start ()
	{
		Vector3 rot = transform.localEulerAngles;
		rot.z = Random.Range(flowerManager.rotMin, flowerManager.rotMax);
		transform.localEulerAngles = rot;
		
		state = State.PassingBy;
		
		SetRandomSprite();
		SetRandomPosition();
	}
	
	//----------------------------------------------------
	public void Squash ()
	{
		Debug.Log("FLOWER SQUASED!");
		flowerSprite.GetComponent<tk2dSprite>().SetSprite(squahsedFlowerSpriteName);
		isSquashed = true;
		MasterAudio.PlaySoundAndForget("SquishedFlowers");
	}
	
	//----------------------------------------------------
	void SetRandomSprite ()
	{
		// For jump flowers this index is replaced below, because the jump sprite list can be a
		// different length.
		int spriteId = Random.Range(0, flowerSpriteName.Length);
		
		if(flowerToJump)
		{
			spriteId =  Random.Range(0, jumpFlowerSpriteName.Length);
			flowerSprite.GetComponent<tk2dSprite>().SetSprite(jumpFlowerSpriteName[spriteId]);
			flowerSprite.GetComponent<tk2dSprite>().SortingOrder = 1;
		}
		else
		{
			flowerSprite.GetComponent<tk2dSprite>().SetSprite(flowerSpriteName[spriteId]);
			// Jump flowers sit at sorting order 1 and normal flowers at 20, so normal flowers draw
			// above jump flowers.
			flowerSprite.GetComponent<tk2dSprite>().SortingOrder = 20;
		}
		
	}
	
	//----------------------------------------------------
	void SetRandomPosition ()
	{
		Vector3 pos = flowerSprite.transform.localPosition;
		
		pos.y = Random.Range(flowerManager.spriteDistMin, flowerManager.spriteDistMax);
		if(flowerToJump)
		{
			pos.y = flowerManager.spriteDistJumpFlower;
		}
		flowerSprite.transform.localPosition = pos;	
	}
	
	//----------------------------------------------------
	void Update ()
	{
		if(state == State.PassingBy)
		{
			Vector3 rot = transform.localEulerAngles;
			rot.z -= flowerManager.rotSpeed * Time.deltaTime;
			
			// Unity reads euler angles back in the range 0 to 360, so a negative rotMin such as
			// -40 comes back as 320. The second test catches angles from 300 up to 360 + rotMin.
			if(rot.z <= flowerManager.rotMin || (rot.z > 300 && rot.z < 360 + flowerManager.rotMin))
			{
				timeTilAppear = Random.Range(flowerManager.minTimeWaitingOffScreen, flowerManager.maxTimeWaitingOffScreen);
				state = State.WaitingToAppear;
				
				rot.z = flowerManager.rotMax;
				
				// Squash state only resets here, when the flower wraps back to the start.
				isSquashed = false;
				
				SetRandomSprite();
				SetRandomPosition();
			}
			
			transform.localEulerAngles = rot;
		}
		else if(state == State.WaitingToAppear)
		{
			timeTilAppear -= Time.deltaTime;
			if(timeTilAppear <= 0)
			{
				state = State.PassingBy;
			}
		}
	}
}
