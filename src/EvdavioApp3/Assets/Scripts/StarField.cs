/*
 * Spawns numStars copies of the star prefab as children at random local positions, keeping the
 * prefab's scale and z.
 */
using UnityEngine;

public class StarField : MonoBehaviour
{
	public int numStars;
	public int horizonLine;
	public GameObject star;
	// Use this for initialization
	void Start () {
		for(int i=0; i<numStars; i++)
		{
			// Integer Random.Range excludes its upper bound, so x is a whole number from -1400 to
			// 1399 and y runs from horizonLine to 765.
			float xpos = Random.Range(-1400,1400);
			float ypos = Random.Range(horizonLine,766);
			
			GameObject newStar = Instantiate(star) as GameObject;
			newStar.transform.parent = transform;
			newStar.transform.localScale = star.transform.localScale;
			newStar.transform.localPosition = new Vector3(xpos,ypos,star.transform.localPosition.z);
		}
	}
	
	// Update is called once per frame
	void Update ()
	{
	
	}
}
