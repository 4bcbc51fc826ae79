/*
 * Holds one character's settings: scale, blink gaps, walk speed, animation names and sound names
 * or MasterAudio groups. Its helpers play, stop, pause and resume sounds through MasterAudio by
 * name. Delayed variants wait in a coroutine first. Array overloads pick one entry at random.
 * PlayFindEgg falls back to a random laugh or snort when no find-egg sound is named.
 */
using System.Collections;
using UnityEngine;
using System;

public class CharacterInformation : MonoBehaviour
{

	public enum CharacterWho
	{
		Grandpa,
		Grandma,
		Evdavio,
		Rebecca,
		George,
		Freddy,
		Daddy,
		Mummy,
		Suzy,
		Danny,
		Emily,
		Edmond,
		MmGazelle,
		MrRabbit,
		MummySheep,
		Richard,
		DinoGeorge,
		Santa,
		MrsRabbit}
	;

	public CharacterInformation.CharacterWho characterId; // this must be set

	/// <summary>
	/// SetScaleAutomatically multiplies this by the scene's top-level scale to size the skeleton.
	/// </summary>
	public float relativeScale;

	public float blinkMinGap;
	public float blinkMaxGap;

	public float walkSpeed;
	
	public string animIdle;
	public string animJump;
	public string animJumpFacingRight;
	public string animRunningJump;
	public string animRun;
	public string animWalk;
	public string animBlink;
	public string animIdleLookLeft;
	public string animIdleLookRight;
	public string animGetEgg;
	public string animLickChocolate;
	public string animWatchEggTopLeft;
	public string animWatchEggBottomLeft;
	public string animWatchEggBottomRight;
	public string animWatchHatchTop;
	public string animWatchHatchBottomLeft;
	public string animWatchHatchBottomRight;
	public string animIdleLookLeftWithBasket;
	public string animIdleLookRightWithBasket;
	public string animIdleWithEgg;
	public string animIdleWithBasket;
	public string animLaugh;
	public string animSnort;
	public string animOink;
	public string animDance;
	public string animEggCollect;
	public string animEggPeelReact;
	public string animOpenPresent;
	public string animIdleWithPresent;
	public string animCheerPresent;
	public string animGrumble;
	public string animPeek;

	public string animGetOutOfTrain;
	public string animOffTrainIdle;

	public string[] animRubOffChocolate;

	public string[] animPeelAndBitEgg;

	public string animLeftToRight;
	public string animRightToLeft;

	public string animChocFaceIdle;
	public string animSayChristmasWish;
	public string animSleepIdle;


	/// <summary>
	/// One group from each array is chosen at random by PlayLaughOrSnort.
	/// </summary>
	public MasterAudioGroup[] sfxSnort;
	public MasterAudioGroup[] sfxLaugh;
	/// <summary>
	/// An empty string means no sound for PlaySfxSoon, StopSfxSoon and PlayFindEgg.
	/// </summary>
	public string sfxOink;
	public string sfxRunningFeet;
	public string sfxGetEgg;
	public string sfxGetEggInBasket;
	public string sfxFindEgg;
	public string sfxYummy;
	public string sfxYummyEgg;

	public string sfxSayCheepCheepCheep;
	public string sfxPopSparkle;

	public MasterAudioGroup sfxChristmasWish;
	public MasterAudioGroup sfxHoHoHo_Present;
	public MasterAudioGroup sfxHoHoHo;

	public MasterAudioGroup sfxMakeAWish;
	 
	public MasterAudioGroup sfxYawn;
	public MasterAudioGroup sfxSnore;

	public MasterAudioGroup sfxMunch;

	public void StopSfxSoon( string sfx, float delay )
	{
		// An empty name starts no coroutine; a null name throws on the Equals call.
		if ( sfx.Equals( string.Empty ) ) return;

		StartCoroutine( StopSfxSoonCo( sfx, delay ) );
	}

	/// <summary>
	/// Unity stops coroutines when the object is deactivated, so a pending stop can be lost.
	/// </summary>
	IEnumerator StopSfxSoonCo(  string sfx, float delay )
	{
		yield return new WaitForSeconds( delay );
		StopSfx( sfx );
	}


	public void PlaySfxSoon( string sfx, float delay )
	{
		if ( sfx.Equals( string.Empty ) ) return;
		StartCoroutine( PlaySfxSoonCo( sfx, delay ) );
	}

	IEnumerator PlaySfxSoonCo( string sfx, float delay )
	{
		yield return new WaitForSeconds( delay );
		PlaySfx( sfx );
	}
	
	/// <summary>
	/// Groups are played by their GameObject name, which must match a MasterAudio sound group.
	/// </summary>
	public void PlaySfx( MasterAudioGroup sfx )
	{
		PlaySfx( sfx.name );
	}
	
	public void PlaySfx( string sfx  )
	{
		MasterAudio.PlaySoundAndForget( sfx );
	}

	public void StopSfx( string sfx )
	{
		MasterAudio.StopAllOfSound( sfx );
	}

	public void PauseSfx( string sfx )
	{
		MasterAudio.PauseSoundGroup( sfx );
	}

	public void UnpauseSfx( string sfx )
	{
		MasterAudio.UnpauseSoundGroup( sfx );
	}

	public void PlaySfx( MasterAudioGroup[] sfx )
{
	// Range(0, Length) gives any valid index; with an empty array it returns 0 and the indexing
	// throws.
	int index = UnityEngine.Random.Range (0, sfx.Length);
	Debug.Log ("play sfx " + sfx [index].name);
	PlaySfx (sfx [index].name);
}

	public void PlaySfx( string[] sfx )
{
		int index = UnityEngine.Random.Range (0, sfx.Length);
		MasterAudio.PlaySoundAndForget( sfx[index] );
}

	public void PlayFindEgg()
	{
		// Laughs or snorts instead when this character has no find-egg sound.
		if ( sfxFindEgg.Equals( string.Empty ) )
		{
			PlayLaughOrSnort();
		}
		else
		{
			PlaySfx( sfxFindEgg );
		}
	}

	public void PlayLickSlurp()
	{
		MasterAudio.PlaySound( "Lick Slurp 2" );
	}

	public void PlayLaughOrSnort()
	{
		// Range(0,2) returns 0 or 1, so laugh and snort are equally likely.
		if ( UnityEngine.Random.Range( 0,2) == 0 )
		{
			PlaySfx( sfxLaugh );
		}
		else
		{
			PlaySfx( sfxSnort );
		}
	}
}
