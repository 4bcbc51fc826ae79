/*
 * Keeps the looping stir sound running for the scene and sets its group volume every frame from
 * the swirling animation's frame interval.
 */
using UnityEngine;

public class StirringSound : MonoBehaviour
{
	public SimpleSpriteAnimation swirlingPuddingAnim;
	public LoopingSound stirFx;

//----------------------------------------------------
	public void EnterScene ()
	{
		// The group starts muted so the loop is silent until Update sets a volume.
		MasterAudio.SetGroupVolume(stirFx.soundId.name, 0f);
		stirFx.StartPlaying();
	}

//----------------------------------------------------
	public void ExitScene ()
	{
		stirFx.StopPlaying();
	}
	
//----------------------------------------------------
	void Update ()
	{
		// One minus the interval's ratio within 0.01 to 0.14 becomes the volume, so the volume
		// drops as that ratio rises.
		float ratio = 1f - Gardadex_Utils.GetRatio(swirlingPuddingAnim.timeTweenFrames, 0.01f, 0.14f);
		MasterAudio.SetGroupVolume(stirFx.soundId.name, ratio);
	}

	
//----------------------------------------------------
	public void FirstTapOnTapButton ()
	{
	}
}
