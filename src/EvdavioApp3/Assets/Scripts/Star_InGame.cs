/*
 * Twinkles by stepping through sprites Star1 up to Star9 and back down to Star1, one step every
 * timeTweenSprites seconds. Start randomizes both the step and the timer so stars are out of sync.
 * The sprite is first changed on the first tick.
 */
using UnityEngine;

public class Star_InGame : MonoBehaviour
{
	public float timeTweenSprites;
	
	float timer;
	int currentSprite;
	int numSprites = 9;
	
	// Use this for initialization
	void Start () {
		// Integer range excludes the upper bound, giving a start step from 0 to 16.
		currentSprite = Random.Range(0,numSprites*2 - 1);
		timer = Random.Range(0.0f,timeTweenSprites);
	}
	
	void SetSprite()
	{
		string name = "Star";
		int i = 0;
		if(currentSprite < numSprites)
		{
			i = currentSprite+1;
		}
		else
		{
			// The second half counts down: step 9 gives Star9, step 10 gives Star8 and step 17
			// gives Star1.
			i = numSprites + (numSprites-currentSprite);
		}
		
		name += i.ToString();
		
		gameObject.GetComponent<tk2dSprite>().SetSprite(name);
	}
	
	// Update is called once per frame
	void Update () {
		
		timer += Time.deltaTime;
		
		if(timer >= timeTweenSprites)
		{
			timer -= timeTweenSprites;
			currentSprite++;
			if(currentSprite == numSprites*2)
			{ currentSprite = 0; }
			SetSprite();
		}
	}
}
