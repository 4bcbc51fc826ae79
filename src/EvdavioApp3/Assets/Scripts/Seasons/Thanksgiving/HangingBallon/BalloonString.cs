using UnityEngine;
using System.Collections.Generic;

public class BalloonString : MonoBehaviour
{
	public List<GameObject> stringCubes = new List<GameObject>();

	// Use this for initialization
	void Start ()
	{
		// Sorting order 30 draws the string above renderers with lower order in its sorting layer.
		gameObject.GetComponent<LineRenderer>().renderer.sortingOrder = 30;
	}
	
	// Update is called once per frame
	void Update ()
	{
		for(int i=0; i<stringCubes.Count;i++)
		{
			// Vertex i tracks stringCubes[i], so the LineRenderer needs at least as many vertices
			// as the list has entries.
			gameObject.GetComponent<LineRenderer>().SetPosition(i,stringCubes[i].transform.position);
		}
	}
}
