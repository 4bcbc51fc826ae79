/*
 * Tapping the tree plays a sparkle sound and asks each bauble of plain Bauble type to swap colour
 * soon. The list is gathered once in Awake, inactive children included.
 */
using UnityEngine;

public class ChristmasTree : MonoBehaviour 
{
	public Bauble[] baubles;
	public MasterAudioGroup sparkleSound;

	public ChristmasTree()
	{
	}

	void Awake () 
	{
		baubles = gameObject.GetComponentsInChildren<Bauble>(true);
	}

	public void OnTapMsg()
	{
		MasterAudio.PlaySoundAndForget(sparkleSound.name, 1.0f, null, 0, null);

		foreach (Bauble bauble in baubles)
		{
			if (bauble.baubleType == Bauble.BaubleType.Bauble)
				bauble.DoRandomColourSwapSoon();
		}
	}

	public void EnterScene()
	{

	}
}
