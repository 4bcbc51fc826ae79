using UnityEngine;

public class ToyTowerManager : MonoBehaviour
{
	public ToyTower [] toyTower;
	private int nextPresetToAppear;

//----------------------------------------------------
	public void EnterScene ()
	{
		toyTower = gameObject.GetComponentsInChildren<ToyTower>(true);
		for(int i = 0; i < toyTower.Length; i++)
		{
			toyTower[i].EnterScene();
		}
		
		nextPresetToAppear = 0;
	}
	
//----------------------------------------------------
	public void ShowNextPresent (Present present)
	{
		if(nextPresetToAppear < toyTower.Length)
		{
			toyTower[nextPresetToAppear].Appear(present);
			nextPresetToAppear ++;
		}
	}
	
//----------------------------------------------------
	void OnTapMsg ()
	{
		gameObject.GetComponent<BoomShake>().StartShake();
	}
}
