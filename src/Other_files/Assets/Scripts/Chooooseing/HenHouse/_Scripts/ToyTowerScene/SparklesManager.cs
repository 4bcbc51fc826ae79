/*
 * Collects every Bauble below this object, including inactive ones, and turns sparkles on for
 * those of type Bauble when the scene starts.
 */
using UnityEngine;

public class SparklesManager : MonoBehaviour
{
	public Bauble [] baubles;

//----------------------------------------------------
	void Awake ()
	{
		baubles = gameObject.GetComponentsInChildren<Bauble>(true);
	}

//----------------------------------------------------
	public void TurnOnSparkles ()
	{
		foreach(Bauble baub in baubles)
		{
			if(baub.baubleType == Bauble.BaubleType.Bauble)
			{
				baub.sparklePatch.sparklesOn = true;
			}
		}
	}
	
//----------------------------------------------------
	public void EnterScene ()
	{
		TurnOnSparkles();
	}
}
