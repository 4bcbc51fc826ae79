/*
 * Drives a tappable egg through a fixed list of Spine animations: each tap from the first to the
 * sixth plays a crack sound and the next wobble or hatch clip once. The hatch tap also starts a
 * chirping sound and, two seconds later, Update switches the skeleton to the looping hatched idle
 * clip. PlayAnimAtStart can hold the first wobble frozen until a delay runs out. Every tap logs an
 * analytics event carrying the step counter after it has been advanced.
 */
using UnityEngine;

public class Egg : MonoBehaviour
{
	public enum EggType {TopMiddle, BottomLeft, BottomRight};
	public EggType eggType;
	
	public SkeletonAnimation skeletonAnimation;
	private string [] eggAnims;
	private int nextAnim;
	
	public SceneLoop_7 sceneLoop;
	private PlaySoundResult chirpingSound;
	
	private float timeTilStartAnim;
	private float timeTilChirpingAnim;
	
//----------------------------------------------------
	void Awake ()
	{
		// Index order matters: OnTapMsg plays entries 0 to 5 on taps, and entry 6 is only reached
		// through the chirping timer in Update.
		eggAnims = new string[] {	"egg wobble 1", "egg wobble 2", "egg wobble 3", "egg wobble 4",
									"egg wobble 5", "egg hatch", "egg hatched idle"	};
	}
	
//----------------------------------------------------	
	void Start ()
	{
		Reset();
	}
	
//----------------------------------------------------
	public void Reset ()
	{
		nextAnim = 0;
		skeletonAnimation.loop = false;
	}
	
	//----------------------------------------------------	
	public void ExitScene ()
	{
		MasterAudio.StopAllOfSound("Chicks Chirping");
	}
	
//----------------------------------------------------
	public void PlayAnimAtStart (float delay)
	{
		// A timeScale of 0 holds the looping first wobble still until Update counts the delay down
		// and restores the speed to 1.
		skeletonAnimation.state.SetAnimation(0, eggAnims[0], true);
		skeletonAnimation.timeScale = delay > 0 ? 0 : 1;
		timeTilStartAnim = delay;
	}
	
//----------------------------------------------------
	void Update ()
	{
		if(timeTilStartAnim > 0)
		{
			timeTilStartAnim -= Time.deltaTime;
			
			if(timeTilStartAnim <= 0)
			{
				skeletonAnimation.timeScale = 1;
			}
		}
		
		if(timeTilChirpingAnim > 0)
		{
			timeTilChirpingAnim -= Time.deltaTime;
			
			if(timeTilChirpingAnim <= 0)
			{
				skeletonAnimation.state.SetAnimation(0, eggAnims[6], true);
			}
		}
	}

//----------------------------------------------------
	public void OnTapMsg ()
	{
		OnTapMsg ( null );
	}

	//----------------------------------------------------
	public void OnTapMsg (GameObject infoGO)
	{
		if(nextAnim <= 5)
		{
			MasterAudio.PlaySound("Egg Crack 3");
		}
		// Step 5 is the hatch clip, so the chirping sound and the two-second timer that later
		// shows the hatched idle loop start here.
		if(nextAnim == 5)
		{
			chirpingSound = MasterAudio.PlaySound("Chicks Chirping");
			timeTilChirpingAnim = 2f;
		}
		
		if(nextAnim <= 5)
		{
			skeletonAnimation.state.SetAnimation(0, eggAnims[nextAnim], false);
		}
		
		// The counter stops at 6, which is Length minus 1. From then on taps play nothing and log
		// "Tap Egg (6)".
		if(nextAnim < eggAnims.Length - 1)
		{
			nextAnim ++;
		}
		
		// The count is logged after the increment, so the first tap logs "Tap Egg (1)".
		string flurryEvent = "Tap Egg ("+nextAnim+")";
		FlurryWrapper.LogEvent(flurryEvent);
	}
}
