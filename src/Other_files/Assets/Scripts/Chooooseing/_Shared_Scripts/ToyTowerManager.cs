/*
 * Finds all ToyTower children, hides them at scene entry, and reveals them one per present in
 * array order. A tap on this object starts its BoomShake.
 */
using UnityEngine;

public class ToyTowerManager : MonoBehaviour
{
	public ToyTower [] toyTower;
	private int nextPresentToAppear;

//----------------------------------------------------
	public void EnterScene ()
	{
		// The search includes inactive children, so hidden pieces are found too.
		toyTower = gameObject.GetComponentsInChildren<ToyTower>(true);
		for(int i = 0; i < toyTower.Length; i++)
		{
			toyTower[i].EnterScene();
		}
		
		nextPresentToAppear = 0;
	}
	
//----------------------------------------------------
	public void ShowNextPresent (Present present)
	{
		// Presents beyond the number of pieces are ignored.
		if(nextPresentToAppear < toyTower.Length)
		{
			toyTower[nextPresentToAppear].Appear(present);
			nextPresentToAppear ++;
		}
	}
	
//----------------------------------------------------
	void OnTapMsg ()
	{
		gameObject.GetComponent<BoomShake>().StartShake();
	}
}
