/*
 * Finds every Chick child, inactive ones included, when it wakes. It releases chicks one at a
 * time, 0.3 seconds after each tap, until the array runs out.
 */
using System.Collections;
using System.Collections.Generic;

using UnityEngine;

using Holoville.HOTween;
using Holoville.HOTween.Core;
using Holoville.HOTween.Plugins.Pre40;


public class ChicksManager : MonoBehaviour
{
	
	public Chick[] chicks;
	
	private int    nextChickId;
	
	// Use this for initialization
	
	void Awake()
	{
		chicks = gameObject.GetComponentsInChildren<Chick> ( true );

	}

	public void ResetAtStartOfScene()
	{
		// Release starts from index 1, so chicks[0] is never released by this manager.
		nextChickId = 1;

		foreach( Chick chick in chicks )
		{
			chick.ResetAtStartOfScene();
		}
	}
	

	public void ReleaseNextChickSoon()
	{
		StartCoroutine( ReleaseNextChickSoonCo () );
	}

	IEnumerator ReleaseNextChickSoonCo()
	{
		yield return new WaitForSeconds(  0.3f   );

		ReleaseNextChick();
	}

	public void ReleaseNextChick()
	{
		// Once every chick is released, further calls do nothing.
		if ( nextChickId < chicks.Length )
		{
			chicks[ nextChickId ].HopOnToSteps();
			
			nextChickId ++;
		}
	}


	// Update is called once per frame
	void Update ()
	{

	}
}
