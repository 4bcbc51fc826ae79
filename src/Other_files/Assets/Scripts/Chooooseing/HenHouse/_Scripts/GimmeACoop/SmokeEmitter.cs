/*
 * Tapping the train spawns a smoke puff from the "Christmas" pool, plays a toot, and schedules one
 * more puff 0.56 seconds later. Each puff starts at puffStartPosition and takes the train's
 * current moveSpeed as its sideways drift.
 */
using UnityEngine;
using PathologicalGames;

public class SmokeEmitter : MonoBehaviour
{
	public Transform smokePuff;
	public Transform puffStartPosition;
	public Train train;
	public Transform smokeParent;
	private float timeTilPuff;
//----------------------------------------------------
	void Start ()
	{
	}
	
//----------------------------------------------------
	void Update ()
	{
		// The countdown runs only while positive and fires once. A new tap restarts it.
		if (timeTilPuff > 0)
		{
			timeTilPuff -= Time.deltaTime;
			if (timeTilPuff <= 0)
			{
				DoPuff();
			}
		}
	}
//----------------------------------------------------
	void DoPuff ()
	{
		Transform newSmokePuff = PoolManager.Pools["Christmas"].Spawn(smokePuff);
		newSmokePuff.parent = smokeParent;
		SmokePuff smokePuffScript = newSmokePuff.gameObject.GetComponent<SmokePuff>();
		smokePuffScript.StartPuff(puffStartPosition.position, train.moveSpeed);
	}
	
//----------------------------------------------------
	void OnTapMsg ()
	{
		DoPuff();
		MasterAudio.PlaySoundAndForget("SFX_Train_toot_toot");
		timeTilPuff = 0.56f;
	}
}
