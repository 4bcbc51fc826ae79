/*
 * Drives one tappable scene character. It keeps a list of skeleton animations in step, plays
 * one-shot animations that fall back to a stored idle animation, and runs per-scene tap reactions.
 * OnTapMsg picks a reaction from tapCharacterEffect, and most reactions call
 * PlayAnimationOnceAndReturnToIdleAnim. That call sets timer to the clip's remaining time, and
 * Update counts timer down and restores idleAnim with looping once it expires. Update also moves
 * the character toward walkTarget and schedules blinks on a second track. EnterScene resets
 * position, progress counters and the idle captured on the first Update, running Awake itself if
 * Unity has not yet.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class Character : MonoBehaviour
{

	public bool logOn = false;

	public string simpleAnim;
	public MasterAudioGroup simpleSfx;
	public bool simpleLaugh = false;

	public PeelableEgg peelableEgg;

	public bool disableBlink = false;

	/// <summary>
	/// Every skeleton in this list receives the same animation, loop and speed changes. Awake adds
	/// skeletonAnimation when the list is left empty, so a single-skeleton character still works.
	/// One-shot timing is read from skeletonAnimation alone.
	/// </summary>
	public List<SkeletonAnimation> skeletonAnimations = new List<SkeletonAnimation>();

	public SkeletonAnimation skeletonAnimationEgg;

	public SkeletonAnimation	skeletonAnimation;
	public CharacterInformation	characterInformation;

	private SceneController sceneController;

	/// <summary>
	/// Selects what OnTapMsg does. Every value except DoNothing has its own switch case there, and
	/// DoNothing falls to the default branch, which only logs.
	/// </summary>
	public enum TapCharacterEffect {
		JumpForJoy,
		GetAnEgg,
		LickChocolateOffFace,
		PeelEgg,
		BasketJiggle,
		Laugh,
		Snort,
		SayCheepCheep,
		DoNothing,
		Oink,
		SnortWithDelay,
		SayAwwBabyChicks,
		OpenPresent,
		Grumble,
		Peek,
		SayChristmasWish,
		SayHoHoHo,
		SayMakeAWish,
		Scene3,
		GoToSleep,
		SayGoodnight,
		SimpleAnimationAndSfx,
		Scene10,
		SantaSqueeze,
		Delicious,
		Scene4
	}

	public TapCharacterEffect tapCharacterEffect;

	/// <summary>
	/// These parts are kept in step through SetIdleAnim whenever the idle changes and PlayAnimOnce
	/// whenever a one-shot is requested.
	/// </summary>
	public ExtraAnimatedParts[] extraAnimatedParts;

	public bool useOldAnimStyle;

	// config

	public bool explicitlyReturnToIdle = true;

	// private

	private int peelAndBiteEggIndex = 0;

	/// <summary>
	/// Seconds left in the running jump; IsJumping reports true while this is positive.
	/// </summary>
	private float runningJumpTimer = 0f;
	/// <summary>
	/// Seconds until the current one-shot ends. When Update counts it past zero, the idle animation
	/// is restored; zero means no return is pending.
	/// </summary>
	private float timer = 0f;
	/// <summary>
	/// Counts down to the next blink. Because it starts at zero, the first Update with blinking
	/// enabled blinks at once.
	/// </summary>
	private float blinkTimer = 0f;	
	/// <summary>
	/// False until the first Update, which records the skeleton's current animation as the idle.
	/// </summary>
	private bool idleSet = false;
	private string idleAnim;
	/// <summary>
	/// Idle recorded on the first Update. EnterScene restores it, so idles set later for a scene
	/// step are undone.
	/// </summary>
	private string idleAnimAtStart;

	/// <summary>
	/// Target x for UpdateWalking. Awake starts it at the current x, so nothing moves until WalkTo
	/// sets isWalking.
	/// </summary>
	private float walkTarget;
	private bool isWalking = false;

	private bool getEggAfterWalk = false;
	private bool isInEggWalkCycle = false;

	private Vector3 startPosition;

	private bool hasEgg = false;
	private bool hasChocolateOnFace = false;
	private float jumpAfterLickTimer = 0f;
	/// <summary>
	/// Cooldown in seconds that stops the baby-chick line from repeating. It is set to 3 when the
	/// line plays and counted down in Update.
	/// </summary>
	private float timeSinceSaidAww = 0f;

	/// <summary>
	/// Per-character step within a scene's tap sequence, reset to 0 by EnterScene. Cases such as
	/// SantaSqueeze, Scene10 and GoToSleep branch on it.
	/// </summary>
	public int sceneProgress = 0;
	
	/// <summary>
	/// When set, the one-shot return ignores the clip length and waits until track 0 of the first
	/// skeleton is empty.
	/// </summary>
	public bool dontUseTimerForAnim = false;
	
	/// <summary>
	/// Guards Awake, so calling it again from EnterScene neither adds skeletonAnimation to the list
	/// a second time nor re-reads the start position.
	/// </summary>
	bool awakeDone = false;

	void Awake ()
	{
		if (awakeDone)
		{
			return;
		}

		if (logOn)
		{
			Debug.Log (characterInformation.name + " Awake");
		}

		sceneController = FindObjectOfType<SceneController> ();

		// The editor-placed local position is captured here as the place EnterScene returns to.
		walkTarget = transform.localPosition.x;
		startPosition = transform.localPosition;

		if (skeletonAnimations.Count == 0)
		{
			skeletonAnimations.Add (skeletonAnimation);
		}

		Gardadex_Utils.Assert (transform.localScale.y == 1f);

		awakeDone = true;
	}

	/// <summary>
	/// Returns the character to its starting state so a scene can be entered again. Awake is forced
	/// first because this may run before Unity has awakened the object, and startPosition would
	/// otherwise still be zero.
	/// </summary>
	public void EnterScene()
	{
		if (awakeDone == false)
		{
			Awake();
		}

		if (logOn)
		{
			Debug.Log (characterInformation.name + " EnterScene to " + startPosition);
		}

		// An idle exists to restore only after the first Update has captured one; before that,
		// idleAnimAtStart is null.
		if (idleSet)
		{
			idleAnim = idleAnimAtStart;
		}

		sceneProgress = 0;

		peelAndBiteEggIndex = 0;

		isInEggWalkCycle = false;

		transform.localPosition = startPosition;
		hasEgg = false;
		characterInformation.StopSfx (characterInformation.sfxRunningFeet);

		// Re-arms the chocolate-licking tap reaction, which clears this flag after one lick.
		hasChocolateOnFace = true;

		if (idleSet)
		{			
			SetAnimation (idleAnim);
		}
	}

	/// <summary>
	/// Only the entry currently on track 0 of each skeleton is changed, so this must run after the
	/// animation it is meant to affect has been set.
	/// </summary>
	public void SetAnimSpeed (float newSpeed)
	{
		if (logOn)
		{
			Debug.Log (characterInformation.name + ": SetAnimSpeed " + newSpeed);
		}

		foreach (SkeletonAnimation anim in skeletonAnimations)
		{
			anim.state.GetCurrent (0).timeScale = newSpeed;
		}
	}

	public void SetIdleAtStartOfEggScene()
	{
		SetIdleAnimation (characterInformation.animIdleLookLeftWithBasket);
		SetAnimation (idleAnim);
	}

	/// <summary>
	/// whichStage counts from 1, so stage 1 plays the first entry of animRubOffChocolate.
	/// </summary>
	public void RubbableStageTriggered(int whichStage)
	{
		characterInformation.PlayLickSlurp ();

		SetAnimation (characterInformation.animRubOffChocolate [whichStage-1]);
	}

	public void ReactionOnTrain()
	{
	}

	/// <summary>
	/// The off-train idle is set before the one-shot so that the get-out animation falls back to it
	/// when its timer runs out. The sorting order places one character id a layer behind the
	/// others.
	/// </summary>
	public void GetOutOfTrain()
	{
		SetIdleAnimation (characterInformation.animOffTrainIdle);
		PlayAnimationOnceAndReturnToIdleAnim (characterInformation.animGetOutOfTrain);

		if (characterInformation.characterId == CharacterInformation.CharacterWho.Evdavio)
		{
			skeletonAnimation.gameObject.renderer.sortingOrder = 30;
		}
		else
		{
			skeletonAnimation.gameObject.renderer.sortingOrder = 31;
		}

		gameObject.GetComponent<BoxCollider>().enabled = true;

		MasterAudio.PlaySoundAndForget("jumping_off_train");
	}

	public void StartRunning()
	{
		characterInformation.PlaySfx (characterInformation.sfxRunningFeet);
	}

	public void StopRunning()
	{
		characterInformation.StopSfx (characterInformation.sfxRunningFeet);
	}

	/// <summary>
	/// Moves the world x toward walkTarget at walkSpeed units per second and snaps to the target on
	/// arrival, so an overshoot is not kept. Example: x 0, target 3, speed 2 and 0.5 s frames give
	/// 1, 2, then 3, and the third frame ends the walk. Arrival stops the footsteps and then either
	/// starts the egg pickup or leaves the egg walk cycle.
	/// </summary>
	void UpdateWalking()
	{
		if (isWalking)
		{
			Vector3 pos = transform.position;

			bool done = false;

			if (walkTarget < pos.x)
			{
				pos.x -= characterInformation.walkSpeed * Time.deltaTime;

				done = (pos.x <= walkTarget);
			}
			else
			{
				pos.x += characterInformation.walkSpeed * Time.deltaTime;

				done = (pos.x >= walkTarget);
			}

			if (done)
			{
				characterInformation.StopSfx (characterInformation.sfxRunningFeet);

				// A tiny positive timer makes the countdown in Update expire at its next check and
				// restore the idle animation.
				timer = 0.0001f;

				pos.x = walkTarget;
				isWalking = false;
								
				if (getEggAfterWalk)
				{
					getEggAfterWalk = false;
					GetAnEgg ();
				}
				else
				{
					isInEggWalkCycle = false;
				}
			}

			transform.position = pos;
		}
	}

	/// <summary>
	/// Walking is advanced before the idle countdown, so the short timer set on arrival can be
	/// handled in the same frame. The idle is captured on the first frame after skeletonAnimation
	/// exists.
	/// </summary>
	void Update ()
	{
		if (skeletonAnimation == null)
		{
			return;
		}

		if (timeSinceSaidAww > 0f)
		{
			timeSinceSaidAww -= Time.deltaTime;
		}

		UpdateWalking ();

		// The skeleton's starting animation becomes the idle, and looping is turned on so that it
		// repeats.
		if (idleSet == false)
		{
			idleSet = true;
			SetAnimationLooping (true);
			idleAnim = skeletonAnimation.AnimationName;
			idleAnimAtStart = idleAnim;
		}

		if (disableBlink == false)
		{		
			UpdateBlink ();
		}

		if (jumpAfterLickTimer > 0f)
		{
			jumpAfterLickTimer -= Time.deltaTime;
		}

		if (runningJumpTimer > 0f)
		{
			runningJumpTimer -= Time.deltaTime;
		}

		if (timer > 0f)
		{			
			timer -= Time.deltaTime;

			// In this mode the timer acts only as a flag. It stays at 100 while track 0 has an
			// entry and drops to 0 once the track empties, which triggers the return below.
			if (dontUseTimerForAnim)
			{
				if (skeletonAnimations[0].state.GetCurrent(0) == null)
				{
					timer = 0f;
				}
				else
				{
					timer = 100f;
				}
			}

			if (timer <= 0f)
			{
				if (logOn)
				{
					Debug.Log (characterInformation.name + " set anim back to idle: " + idleAnim);
				}

				SetAnimationLooping (true);

				// With explicitlyReturnToIdle the idle is restarted on track 0 as a looping entry;
				// otherwise only AnimationName is assigned, after the loop flag above has been
				// set.
				foreach (SkeletonAnimation anim in skeletonAnimations)
				{
					if (explicitlyReturnToIdle)
					{
						anim.state.SetAnimation(0, idleAnim, true);
					}
					else
					{
						anim.AnimationName = idleAnim;
					}
				}
			}
		}
	}

	/// <summary>
	/// The random gap is added rather than assigned, which keeps this frame's overshoot. With gaps
	/// of 3 to 5, the next blink comes between 3 and 5 s after the last one was due.
	/// </summary>
	void UpdateBlink()
	{
		blinkTimer -= Time.deltaTime;
		
		if (blinkTimer <= 0)
		{
			Blink ();
			
			blinkTimer += Random.Range (characterInformation.blinkMinGap, characterInformation.blinkMaxGap);
		}
	}

	/// <summary>
	/// Assigns the name on every skeleton without touching timer. The animation therefore stays
	/// until something replaces it or a pending timer returns to idle.
	/// </summary>
	public void SetAnimation (string inAnim)
	{		
		if (logOn)
		{
			Debug.Log (characterInformation.name + " set anim: " + inAnim);
		}

		foreach (SkeletonAnimation anim in skeletonAnimations)
		{
			anim.AnimationName = inAnim;
		}
	}

	/// <summary>
	/// Only stores the name. What is playing does not change until a one-shot ends, Update returns
	/// to idle, or a caller sets the animation.
	/// </summary>
	public void SetIdleAnimation (string inAnim)
	{
		idleAnim = inAnim;

		foreach (ExtraAnimatedParts part in extraAnimatedParts)
		{
			part.SetIdleAnim (inAnim);
		}
	}

	public bool PlayAnimationOnceAndReturnToIdleAnim_New (string inAnim)
	{
		return PlayAnimationOnceAndReturnToIdleAnim(inAnim);
	}

	/// <summary>
	/// Returns false when track 0 of a skeleton already plays inAnim, so callers can skip sounds on
	/// repeated taps instead of restarting them. Once false, it stays false for the later skeletons
	/// in the list. timer is read from skeletonAnimation's track 0 as endTime minus time; a 1.5 s
	/// clip that was just set gives 1.5. Extra parts get PlayAnimOnce whatever the result.
	/// </summary>
	public bool PlayAnimationOnceAndReturnToIdleAnim(string inAnim)
	{
		if (logOn)
		{
			Debug.Log (characterInformation.name + " play anim once: " + inAnim);
		}
		
		bool doIt = true;

		foreach (SkeletonAnimation anim in skeletonAnimations)
		{
			if (useOldAnimStyle == false)
			{
				if (anim.state.GetCurrent (0) != null)
				{
					if (anim.state.GetCurrent (0).animation != null)
					{
						if (anim.state.GetCurrent (0).animation.name == inAnim)
						{
							doIt = false;
						}
					}
				}

				if (doIt)
				{
					anim.state.SetAnimation (0, inAnim, false);

					timer = skeletonAnimation.state.GetCurrent (0).endTime - skeletonAnimation.state.GetCurrent (0).time;
				}
			}
			else
			{
				if (anim.state.GetCurrent (0) != null)
				{
					if (anim.state.GetCurrent (0).animation != null)
					{
						if (anim.state.GetCurrent (0).animation.name == inAnim)
						{
							doIt = false;
						}
					}
				}

				if (doIt)
				{
					anim.state.SetAnimation (0, inAnim, false);

					timer = skeletonAnimation.state.GetCurrent (0).endTime - skeletonAnimation.state.GetCurrent (0).time;

				}
			}
		}

		foreach (ExtraAnimatedParts part in extraAnimatedParts)
		{
			part.PlayAnimOnce (inAnim);
		}

		return doIt;
	}

	public bool IsJumping()
	{
		return (runningJumpTimer > 0f);
	}

	/// <summary>
	/// The blink is queued on track 1, so it plays over whatever runs on track 0 without replacing
	/// it.
	/// </summary>
	void Blink()
	{
		foreach (SkeletonAnimation anim in skeletonAnimations)
		{
			anim.state.AddAnimation (1, characterInformation.animBlink, false, 0f);
		}
	}

	/// <summary>
	/// Waits a random time between minTime and maxTime, then plays the laugh animation without its
	/// sound.
	/// </summary>
	public void LaughSoon (float minTime, float maxTime)
	{
		float waitTimer = Random.Range (minTime, maxTime);
		
		StartCoroutine (LaughSoonCo (waitTimer));
	}


	IEnumerator LaughSoonCo (float timer)
	{
		yield return new WaitForSeconds (timer);

		PlayAnimationOnceAndReturnToIdleAnim(characterInformation.animLaugh);
	}

	/// <summary>
	/// Looping is switched off first so the one-shot ends. The laugh sound plays only when the
	/// animation actually started.
	/// </summary>
	public void Laugh()
	{
		SetAnimationLooping (false);
		
		if (PlayAnimationOnceAndReturnToIdleAnim (characterInformation.animLaugh))
		{
			characterInformation.PlaySfx (characterInformation.sfxLaugh);
		}
	}

	public void TakeOutDecoration()
	{
		characterInformation.PlaySfx (characterInformation.sfxOink);
		PlayAnimationOnceAndReturnToIdleAnim("sc4_takedecoration");
	}

	public void Oink()
	{
		if (PlayAnimationOnceAndReturnToIdleAnim (characterInformation.animOink))
		{
			characterInformation.PlaySfx(characterInformation.sfxOink);
		}
	}

	public void Snort()
	{
		characterInformation.PlaySfx (characterInformation.sfxSnort);
		SetAnimationLooping (false);
		PlayAnimationOnceAndReturnToIdleAnim (characterInformation.animSnort);
	}

	/// <summary>
	/// The 0.5 s timer is a fallback. When the jump animation starts,
	/// PlayAnimationOnceAndReturnToIdleAnim replaces it with the clip's remaining time. Returns
	/// whether the jump started.
	/// </summary>
	bool Jump()
	{
		timer = 0.5f;

		if (logOn)
		{
			Debug.Log (characterInformation.name + " set looping jump anim");
		}

		SetAnimationLooping (true);
		
		return PlayAnimationOnceAndReturnToIdleAnim_New (characterInformation.animJump);
	}

	public void PlayDanceAnim()
	{
		SetAnimation (characterInformation.animDance);
	}

	/// <summary>
	/// Tapping again while the collect animation is current does nothing. The sounds are scheduled
	/// against one animation: footsteps from 0 to 0.4 s and from 1.1 to 1.7 s, egg at 0.7 s, basket
	/// at 1.8 s, sparkle at 2.7 s and yummy at 3.1 s. For one character id, every cue after the
	/// first footstep stop is shifted by 1 s, so the egg sound plays at 1.7 s.
	/// </summary>
	public void WalkToAndGetEgg (float xPosition)
	{
		if (skeletonAnimation.AnimationName.Equals (characterInformation.animEggCollect))
		{
			return;
		}

		SetAnimationLooping (false);
		PlayAnimationOnceAndReturnToIdleAnim(characterInformation.animEggCollect);

		SetIdleAnimation (characterInformation.animIdleWithEgg);

		characterInformation.PlaySfx (characterInformation.sfxRunningFeet);
		characterInformation.StopSfxSoon (characterInformation.sfxRunningFeet, 0.4f);

		float extraDelay = 0f;

		if (characterInformation.characterId == CharacterInformation.CharacterWho.Evdavio)
		{
			extraDelay = 1f;
		}

		characterInformation.PlaySfxSoon (characterInformation.sfxRunningFeet, 1.1f + extraDelay);
		characterInformation.StopSfxSoon (characterInformation.sfxRunningFeet, 1.7f + extraDelay);
		characterInformation.PlaySfxSoon (characterInformation.sfxGetEgg, 0.7f + extraDelay);
		characterInformation.PlaySfxSoon (characterInformation.sfxGetEggInBasket, 1.8f + extraDelay);
		
		characterInformation.PlaySfxSoon (characterInformation.sfxYummyEgg, 3.1f + extraDelay);
		characterInformation.PlaySfxSoon (characterInformation.sfxPopSparkle, 2.7f + extraDelay);

		string goName = characterInformation.gameObject.name;
		// Scene numbers in the log count from 1, so a currentScene value of 0 is logged as Scene
		// 1.
		int sceneNum = (int)sceneController.currentScene + 1;
		string logEvent = "Scene " + sceneNum + ": Tap " + goName + " to walk and get egg!";
		FlurryWrapper.LogEvent (logEvent);
	}

	IEnumerator SnortSoon ()
	{
		yield return new WaitForSeconds (0.5f);
		Snort ();
	}

	IEnumerator WalkToSoon (float delay, float xPosition)
	{		
		yield return new WaitForSeconds (delay);
		WalkTo (xPosition, true);
	}

	/// <summary>
	/// With wayBack, the walk is played as a one-shot that returns to idle when its clip ends.
	/// Otherwise it is set directly with no timer and runs until arrival in UpdateWalking sets the
	/// timer that restores the idle.
	/// </summary>
	public void WalkTo (float xPosition, bool wayBack)
	{
		walkTarget = xPosition;		
		isWalking = true;

		characterInformation.PlaySfx (characterInformation.sfxRunningFeet);

		if (wayBack)
		{
			PlayAnimationOnceAndReturnToIdleAnim (characterInformation.animWalk);
		}
		else
		{
			SetAnimationLooping (true);

			if (logOn)
			{
				Debug.Log (characterInformation.name + " set anim: " + characterInformation.animWalk);
			}

			skeletonAnimation.state.SetAnimation(0, characterInformation.animWalk, false);
		}
	}

	/// <summary>
	/// runningJumpTimer of 0.8 s drives IsJumping, and timer of 0.5 s returns the character to idle
	/// afterwards. The footsteps are paused rather than stopped so that they resume 0.7 s later,
	/// and the landing sound plays at 0.2 s.
	/// </summary>
	public void DoRunningJump()
	{
		runningJumpTimer = 0.8f;
		timer = 0.5f;

		if (logOn)
		{
			Debug.Log (characterInformation.name + " set running jump anim");
		}

		skeletonAnimation.AnimationName = characterInformation.animRunningJump;

		characterInformation.PauseSfx (characterInformation.sfxRunningFeet);

		StartCoroutine (RestartRunningSoundSoon (0.7f));

		StartCoroutine (PlayJumpLandingSoon (0.2f));

		characterInformation.PlayLaughOrSnort();
	}

	IEnumerator RestartRunningSoundSoon ( float delay )
	{
		yield return new WaitForSeconds (delay);

		characterInformation.UnpauseSfx (characterInformation.sfxRunningFeet);
	}

	IEnumerator PlayJumpLandingSoon ( float delay )
	{
		yield return new WaitForSeconds (delay);
		
		MasterAudio.PlaySound ("JumpLanding2");
	}

	/// <summary>
	/// Form for senders that pass no argument. It forwards null, which the other overload never
	/// reads.
	/// </summary>
	public void OnTapMsg ()
	{
		OnTapMsg (null);
	}

	/// <summary>
	/// Sets the get-egg animation on the main skeleton only and switches the idle to holding an
	/// egg. Follow-up sounds are offset from this call: basket at 1.6 s, sparkle at 2.4 s, yummy at
	/// 2.9 s.
	/// </summary>
	void GetAnEgg ()
	{
		SetAnimationLooping (false);

		if (logOn)
		{
			Debug.Log (characterInformation.name + " set get egg anim");
		}

		skeletonAnimation.state.SetAnimation(0, characterInformation.animGetEgg, false);

		SetIdleAnimation (characterInformation.animIdleWithEgg);

		characterInformation.PlaySfx (characterInformation.sfxGetEgg);
		characterInformation.PlaySfxSoon (characterInformation.sfxGetEggInBasket, 1.6f);		
		characterInformation.PlaySfxSoon (characterInformation.sfxYummyEgg, 2.9f);
		characterInformation.PlaySfxSoon (characterInformation.sfxPopSparkle, 2.4f);
	}

	void SetAnimationLooping (bool loop)
	{
		if (logOn)
		{
			Debug.Log (characterInformation.name + " set anim looping(" + loop + ")");
		}
		
		foreach (SkeletonAnimation anim in skeletonAnimations)
		{
			anim.loop = loop;
		}
	}

	/// <summary>
	/// The laugh or snort plays only if the jump started, but the landing sound is scheduled on
	/// every call.
	/// </summary>
	public void ExcitedJump()
	{
		if (Jump ())
		{
			characterInformation.PlayLaughOrSnort();
		}

		StartCoroutine (PlayJumpLandingSoon (0.2f));
	}

	/// <summary>
	/// Runs 1.6 s after a lick, just after jumpAfterLickTimer's 1.5 s has run out, and switches the
	/// idle to looking left before the jump.
	/// </summary>
	IEnumerator DoExcitedJumpSoon ()
	{
		yield return new WaitForSeconds (1.6f);
		SetIdleAnimation(characterInformation.animIdleLookLeft);
		ExcitedJump();
	}

	/// <summary>
	/// Shares the 3 s cooldown with TrySawAww, so either call blocks the line for both.
	/// </summary>
	public void TryJustSawAww()
	{
		if (timeSinceSaidAww <= 0f)
		{
			timeSinceSaidAww = 3f;
			MasterAudio.PlaySound ("Evdavio_Baby Chicks");
		}
	}

	/// <summary>
	/// The hatch reaction is chosen by the current idle. An idle that matches none of the three
	/// watch positions plays only the sound.
	/// </summary>
	void TrySawAww()
	{
		if (timeSinceSaidAww <= 0f)
		{
			timeSinceSaidAww = 3f;
			
			MasterAudio.PlaySound ("Evdavio_Baby Chicks");
			
			if (idleAnim.Equals (characterInformation.animWatchEggBottomLeft))
			{
				PlayAnimationOnceAndReturnToIdleAnim (characterInformation.animWatchHatchBottomLeft);
			}
			else if (idleAnim.Equals (characterInformation.animWatchEggBottomRight))
			{
				PlayAnimationOnceAndReturnToIdleAnim (characterInformation.animWatchHatchBottomRight);
			}
			else if (idleAnim.Equals (characterInformation.animWatchEggTopLeft))
			{
				PlayAnimationOnceAndReturnToIdleAnim (characterInformation.animWatchHatchTop);
			}
		}
	}

	/// <summary>
	/// Progress here lives on the scene controller's current scene, not on this character. The
	/// present variant therefore plays only on the first such tap in the scene.
	/// </summary>
	void HoHoHo()
	{
		if (sceneController.GetCurrentScene().sceneProgress == 0)
		{
			if (PlayAnimationOnceAndReturnToIdleAnim ("sc2_animate2"))
			{
				characterInformation.PlaySfx (characterInformation.sfxHoHoHo_Present.name);
			}
			sceneController.GetCurrentScene().sceneProgress = 1;
		}
		else
		{
			if (PlayAnimationOnceAndReturnToIdleAnim ("sc2_animate"))
			{
				characterInformation.PlaySfx (characterInformation.sfxHoHoHo.name);
			}
		}
	}

	/// <summary>
	/// The first branch laughs; two character ids use the wish animation with the laugh sound for
	/// this. The other branch plays the wish sound and sets this character's sceneProgress to 1.
	/// </summary>
	void ChristmasScene2()
	{
		if (sceneController.GetCurrentScene().sceneProgress == 0 || sceneProgress == 1)
		{
			if (characterInformation.characterId == CharacterInformation.CharacterWho.Suzy ||
				characterInformation.characterId == CharacterInformation.CharacterWho.Rebecca)
			{
				SetAnimationLooping (false);
				if (PlayAnimationOnceAndReturnToIdleAnim (characterInformation.animSayChristmasWish))
				{
					characterInformation.PlaySfx (characterInformation.sfxLaugh);
				}
			}
			else
			{
				Laugh();
			}
		}
		else
		{
			if (PlayAnimationOnceAndReturnToIdleAnim (characterInformation.animSayChristmasWish))
			{
				characterInformation.PlaySfx (characterInformation.sfxChristmasWish.name);
			}

			sceneProgress = 1;
		}
	}

	void Grumble()
	{
		PlayAnimationOnceAndReturnToIdleAnim (characterInformation.animGrumble);
	}

	void Peek()
	{

	}

	/// <summary>
	/// The first tap switches the idle to holding the present and plays the opening with simpleSfx;
	/// later taps cheer with a laugh or snort.
	/// </summary>
	void OpenPresent()
	{
		if (sceneProgress == 0)
		{
			SetIdleAnimation (characterInformation.animIdleWithPresent);
			if (PlayAnimationOnceAndReturnToIdleAnim_New(characterInformation.animOpenPresent))
			{
				MasterAudio.PlaySoundAndForget(simpleSfx.name);
			}

			sceneProgress = 1;
		}
		else
		{
			if (PlayAnimationOnceAndReturnToIdleAnim (characterInformation.animCheerPresent))
			{
				characterInformation.PlayLaughOrSnort();
			}
		}
	}

	/// <summary>
	/// Resets the speed to 1 before starting the stir, so the one-shot and the later idle play at
	/// normal rate.
	/// </summary>
	public void PutSpoonInBowl()
	{
		SetAnimSpeed (1f);
		SetIdleAnimation("sc3_idle");
		PlayAnimationOnceAndReturnToIdleAnim("sc3_start stirring");
		
		sceneProgress = 1;
	}

	/// <summary>
	/// simpleLaugh picks a random laugh or snort; otherwise simpleSfx is played by name when it is
	/// set. A sound follows only an animation that started.
	/// </summary>
	public void DoSimpleAnimationAndSfx()
	{
		bool played = PlayAnimationOnceAndReturnToIdleAnim (simpleAnim);

		if (simpleLaugh)
		{
			if (played)
			{
				characterInformation.PlayLaughOrSnort ();
			}
		}
		else
		{
			if (played)
			{
				if (simpleSfx != null)
				{
					MasterAudio.PlaySoundAndForget(simpleSfx.name);
				}
			}
		}
	}

	/// <summary>
	/// Each case appends a phrase to logEvent, which is sent through FlurryWrapper.LogEvent after
	/// the switch. Some cases append nothing and leave the text ending in "to ", and the lick case
	/// can return before anything is logged.
	/// </summary>
	public void OnTapMsg (GameObject infoGO)
	{
		string goName = characterInformation.gameObject.name;
		
		int sceneNum = (int)sceneController.currentScene + 1;
		
		string logEvent = "Scene " + sceneNum + ": Tap " + goName + " to ";

		switch (tapCharacterEffect)
		{
		case TapCharacterEffect.Delicious:			
			if (PlayAnimationOnceAndReturnToIdleAnim (simpleAnim))
			{
				characterInformation.PlayLaughOrSnort();
			}
			break;

		case TapCharacterEffect.SantaSqueeze:
			// Each tap while no squeeze is playing adds one squeeze, up to three (progress 0, 1, 2
			// becomes 3). The chimney sound plays on every tap below 3. At 3, the next tap after
			// the squeeze ends plays the way in, sets progress to 4 and calls
			// RegisterDragToNewSceneSoon with 1 s; at 4, taps do nothing.
			if (sceneProgress < 3)
			{				
				bool isSqueezing = true;

				if (skeletonAnimation.state.GetCurrent (0) == null)
				{
					isSqueezing = false;
				}
				else if (skeletonAnimation.state.GetCurrent (0).animation.Name != "sc9_squeeze")
				{
					isSqueezing = false;
				}

				if (isSqueezing == false)
				{
					sceneProgress++;
					
					PlayAnimationOnceAndReturnToIdleAnim ("sc9_squeeze");
					logEvent += "squeeze santa";

				}
				else
				{
					logEvent += "do nothing";
				}

				MasterAudio.PlaySoundAndForget("Santa_stuffing_into_chimney");
			}
			else if (sceneProgress == 3)
			{
				if (skeletonAnimation.state.GetCurrent (0) == null || skeletonAnimation.state.GetCurrent (0).animation.Name != "sc9_squeeze")
				{
					SetAnimationLooping(false);

					skeletonAnimation.state.SetAnimation(0, "sc9_in", false);

					logEvent += "santa in";

					MasterAudio.PlaySoundAndForget("Santa_Slips_down_chimney");
					sceneProgress = 4;
					Globals.g_mainLoop.RegisterDragToNewSceneSoon (1f);
				}
			}

			break;

		case TapCharacterEffect.Scene10:
			if (characterInformation.characterId == CharacterInformation.CharacterWho.Santa)
			{
				if (sceneProgress == 0)
				{
					if (PlayAnimationOnceAndReturnToIdleAnim ("sc10_ho ho ho"))
					{
						MasterAudio.PlaySoundAndForget(simpleSfx.name);
					}
					sceneProgress = 1;
				}
				else
				{
					if (PlayAnimationOnceAndReturnToIdleAnim ("sc10_pudding"))
					{
						MasterAudio.PlaySoundAndForget(characterInformation.sfxMunch.name);
					}
				}
			}
			else if (characterInformation.characterId == CharacterInformation.CharacterWho.Evdavio)
			{
				if (sceneProgress == 0)
				{
					SetIdleAnimation("sc10_doll_idle");

					if (PlayAnimationOnceAndReturnToIdleAnim ("sc10_unwrap"))
					{
						MasterAudio.PlaySoundAndForget(simpleSfx.name);
						characterInformation.PlaySfxSoon("Evdavio_My_doll", 0.74f);
					}
					sceneProgress = 1;
				}
				else
				{
					if (PlayAnimationOnceAndReturnToIdleAnim ("sc10_doll_animate"))
					{
						characterInformation.PlayLaughOrSnort();
					}
				}
			}
			break;

		case TapCharacterEffect.Scene4:
			if (PlayAnimationOnceAndReturnToIdleAnim (simpleAnim))
			{
				// Integer Random.Range excludes the upper bound, so it returns 0 or 1 and each
				// sound has an even chance.
				if (Random.Range (0,2) == 0)
				{
					MasterAudio.PlaySoundAndForget("Evdavio Snort");
				}
				else
				{
					MasterAudio.PlaySoundAndForget("Evdavio_Laugh_Short");
				}
			}
			break;

		case TapCharacterEffect.SimpleAnimationAndSfx:
			DoSimpleAnimationAndSfx();
			break;

		case TapCharacterEffect.SayGoodnight:			
			if (PlayAnimationOnceAndReturnToIdleAnim("sc5_animate"))
			{
				if (sceneProgress == 0)
				{
					characterInformation.PlayLaughOrSnort();
					sceneProgress = 1;
				}
				else
				{
					characterInformation.PlayLaughOrSnort();
				}
			}

			logEvent += "snort or laugh";
			break;

		case TapCharacterEffect.GoToSleep:
			// The first tap swaps in the sleep idle and shows it at once, plays falling asleep,
			// and turns blinking off; EnterScene does not turn it back on. Later taps snore.
			if (sceneProgress == 0)
			{
				SetIdleAnimation (characterInformation.animSleepIdle);
				skeletonAnimation.AnimationName = idleAnim;
				PlayAnimationOnceAndReturnToIdleAnim ("sc5_go to sleep");
				logEvent += "go to sleep";
				sceneProgress = 1;
				disableBlink = true;
			}
			else
			{
				if (PlayAnimationOnceAndReturnToIdleAnim ("sc5_snore"))
				{
					characterInformation.PlaySfx (characterInformation.sfxSnore);
				}
				logEvent += "snore";
			}
			break;

		case TapCharacterEffect.Scene3:
			SetAnimSpeed (1f);
			if (PlayAnimationOnceAndReturnToIdleAnim ("sc3_animate"))
			{
				characterInformation.PlaySfx (characterInformation.sfxLaugh);
			}
			logEvent += "speak";
			break;
		
		case TapCharacterEffect.SayMakeAWish:
			if (sceneProgress == 0)
			{
				if (PlayAnimationOnceAndReturnToIdleAnim ("sc3_animate"))
				{
					characterInformation.PlaySfx (characterInformation.sfxSnort);
				}
				sceneProgress = 1;
				logEvent += "say make a wish";
			}
			else
			{
				Laugh();
				logEvent += "laugh";
			}

			break;

		case TapCharacterEffect.SayHoHoHo:
			HoHoHo();
			logEvent += "say ho! ho! ho!";
			break;

		case TapCharacterEffect.SayChristmasWish:
			ChristmasScene2();
			logEvent += "say christmas wish!";
			break;
		
		case TapCharacterEffect.Grumble:
			Grumble();
			logEvent += "grumble!";
			break;
		
		case TapCharacterEffect.Peek:
			Peek();
			logEvent += "peek!";
			break;
		
		case TapCharacterEffect.OpenPresent:
			OpenPresent();
			logEvent += "open present!";
			break;

		case TapCharacterEffect.SayAwwBabyChicks:
			TrySawAww();
			logEvent += "say aww baby chicks!";
			break;

		case TapCharacterEffect.JumpForJoy:
			ExcitedJump();
			logEvent += "jump!";
			break;

		case TapCharacterEffect.SayCheepCheep:
			PlayDanceAnim();
			if (gameObject.GetComponent<OccasionalSoundEffect>() != null)
			{
				gameObject.GetComponent<OccasionalSoundEffect>().enabled = true;
			}
			logEvent += "say cheep cheep!";
			characterInformation.PlaySfx (characterInformation.sfxSayCheepCheepCheep);
			break;

		case TapCharacterEffect.GetAnEgg:
			logEvent += "get an egg!";
			GetAnEgg();
			break;

		case TapCharacterEffect.LickChocolateOffFace:
			// After a lick, taps within the first 1.5 s do nothing and later taps jump. This path
			// returns before the event is logged.
			if (hasChocolateOnFace == false) {
				if (jumpAfterLickTimer <= 0f)
				{
					ExcitedJump();
				}
				return;
			}

			if (logOn)
			{
				Debug.Log (characterInformation.name + " stop anim looping");
			}

			MasterAudio.PlaySound ("Lick Slurp 2");
	
			SetAnimationLooping (false);

			SetAnimation (characterInformation.animLickChocolate);
		
			logEvent += "lick chocolate!";
		
			// The timer and the 1.6 s coroutine together make the character jump once on its own
			// just after the lick.
			jumpAfterLickTimer = 1.5f;
			StartCoroutine (DoExcitedJumpSoon());
		
			hasChocolateOnFace = false;
			break;
		
		case TapCharacterEffect.Laugh:
			logEvent += "laugh!";
			Laugh ();
			break;

		case TapCharacterEffect.Snort:
			logEvent += "snort!";
			Snort();			
			break;

		case TapCharacterEffect.SnortWithDelay:
			logEvent += "snort!";
			StartCoroutine (SnortSoon());
			break;

		case TapCharacterEffect.Oink:
			logEvent += "oink!";
			Oink();
			break;

		case TapCharacterEffect.PeelEgg:
			SetAnimationLooping (false);
			logEvent += "peel egg!";

			// The counter stops at 7. Taps 1 to 5 play the wrapper sound, tap 6 plays the reaction
			// with yummy, and tap 7 onward plays the reaction with yummy at a 1 in 5 chance from
			// Random.Range(0,5).
			if (peelAndBiteEggIndex < 7)
			{
				peelAndBiteEggIndex++;
			}

			// peelableEgg.Tap runs on every tap, including after the counter reaches its cap.
			peelableEgg.Tap();

			if (peelAndBiteEggIndex < 6)
			{
				MasterAudio.PlaySound ("Wrapper off Eggs");
			}
			else
			{
				PlayAnimationOnceAndReturnToIdleAnim (characterInformation.animEggPeelReact);

				MasterAudio.PlaySound ("Lick Slurp 2");

				if (peelAndBiteEggIndex == 6)
				{
					characterInformation.PlaySfx (characterInformation.sfxYummy);
				}
				else if (peelAndBiteEggIndex == 7)
				{
					if (Random.Range (0,5) == 0)
					{
						characterInformation.PlaySfx (characterInformation.sfxYummy);
					}
				}
			}
			break;

		case TapCharacterEffect.BasketJiggle:
			SetAnimationLooping (false);
			PlayAnimationOnceAndReturnToIdleAnim ("basket jiggle");
			characterInformation.PlaySfx (characterInformation.sfxLaugh);
			logEvent += "jiggle basket!";
			break;

		default:
			logEvent += "do nothing";
			break;
		}

		FlurryWrapper.LogEvent (logEvent);
	}
}
