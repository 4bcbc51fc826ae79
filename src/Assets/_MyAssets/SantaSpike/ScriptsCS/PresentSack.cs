/*
 * Holds a stack of presents with three visible slots. Each tap hands the next present to the toy
 * tower, hides it, and raises the present three places behind it into the slot it left. EnterScene
 * puts the first three presents in slots 0 to 2 and every other present in slot 3.
 */
using UnityEngine;

public class PresentSack : MonoBehaviour 
{
	public ToyTowerManager toyTowerManager;
	public Present[] presents;
	public PresentPosition[] presentPositions;

	private int nextPresentToGo;

	public MasterAudioGroup stackSfx;

	public PresentSack()
	{
	}
	
	void Awake () 
	{
		presents = gameObject.GetComponentsInChildren<Present>(true);
	}

	public void EnterScene ()
	{
		if (presents.Length == 0)
			Awake (); 

		nextPresentToGo = 0;

		foreach (Present present in presents)
		{
			present.inPosition = presentPositions[3];
		}

		// Needs at least three presents and four positions. Slot 3 is the waiting place for
		// presents not yet raised.
		presents[0].inPosition = presentPositions[0];
		presents[1].inPosition = presentPositions[1];
		presents[2].inPosition = presentPositions[2];

		foreach (Present present in presents)
		{
			present.EnterScene();
		}
	}

	void OnTapMsg ()
	{ 
		if (nextPresentToGo < presents.Length)
		{
			toyTowerManager.ShowNextPresent(presents[nextPresentToGo]);
			presents[nextPresentToGo].Hide();
		
			// For example, taking present 0 lifts present 3 into slot 0.
			int nextPresentToRise = nextPresentToGo + 3;
			if (nextPresentToRise < presents.Length)
			{
				presents[nextPresentToRise].RiseUp(presents[nextPresentToGo].inPosition);
			}

			++nextPresentToGo;

			MasterAudio.PlaySoundAndForget(stackSfx.name, 1.0f, null, 0, null );
		}
	}
}
