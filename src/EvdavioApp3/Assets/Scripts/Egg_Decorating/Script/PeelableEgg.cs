/*
 * Each Tap first peels the clipped wrapper down in numTapsToUnpeel equal steps and plays the foil
 * animation at a matching height. The next four taps swap the egg sprite through eggAnimNames, and
 * later taps change nothing.
 */
using UnityEngine;

public class PeelableEgg : MonoBehaviour
{
	int tapIndex =0;
	public int numTapsToUnpeel;

	public tk2dSprite eggSprite;
	public tk2dClippedSprite wrapper;

	float unpeelClip;
	float unpeelPerTap;

	public string[] eggAnimNames;

	public Wrapper wrapperAnim;
	
	public void ResetAtStartOfScene()
	{
		unpeelClip = 1;
		unpeelPerTap = 1.0f/numTapsToUnpeel;
		tapIndex = 0;
		wrapper.clipTopRight =new Vector2(1,unpeelClip);

		eggSprite.SetSprite(eggAnimNames[0]);
	}

	void Start()
	{
		ResetAtStartOfScene();
	}

	public void Tap()
	{
		if(tapIndex < numTapsToUnpeel)
		{
			wrapperAnim.Unwrap(tapIndex);

			unpeelClip -= unpeelPerTap;
			wrapper.clipTopRight = new Vector2(1,unpeelClip);

		}
		else if(tapIndex < numTapsToUnpeel + 4)
		{
			// Example: with numTapsToUnpeel 4, tapIndex 4 gives id 1 and tapIndex 7 gives id 4, so
			// eggAnimNames needs at least five entries.
			int id = tapIndex - (numTapsToUnpeel-1);
			eggSprite.SetSprite(eggAnimNames[id]);
		}
		tapIndex++;
	}

	void Update()
	{

	}
}
