/*
 * Drives pages 6 to 10, the end page and the sky through Play's scripted waits, taps, drags and
 * finger presses, then checks scene objects, Spine animation names and printed sound lines. Every
 * test begins with ToPage, which loads the scene fresh, taps Start and swipes forward one page at
 * a time. After each swipe, Settle and StepUntil advance the host frame by frame until the scene
 * controller reports the camera in place. Helpers find components by zero-based page index and
 * object name, or find screen points for finger presses.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

// Pages 6 to 10 and the sky, reached as a reader does: start the book, then swipe page by page.
public class PagesSixToTenTests
{
	// Start the book and swipe forward to the given page (1-based), each time waiting until the camera has reached it.
	static void ToPage(int page)
	{
		// Play.Load resets the host before loading, so each call starts from a fresh world. The
		// waits let the menu come up and the Start zoom finish before the first swipe.
		Play.Load("MainScene");
		Play.Run("wait 2", "tap Start", "wait 4");
		// Start alone reaches page 1, so swipes begin at p = 2. ToPage(1) swipes none; ToPage(5)
		// swipes four times.
		for (int p = 2; p <= page; p++)
		{
			// A right-to-left drag turns forward. Settle after each one keeps the next drag from
			// starting while the camera is still moving.
			Play.Run("drag 1600 700 300 700");
			Settle();
		}
		// The scene enum is zero-based in page order, so ToPage(10) expects value 9.
		Assert.Equal(page - 1, (int)Scenes.SceneController.currentScene);
	}

	/// <summary>
	/// Waits up to 20 seconds' worth of steps for isInPosition, then gives half a second more of
	/// play before the caller inspects the scene.
	/// </summary>
	static void Settle()
	{
		StepUntil(() => Scenes.SceneController.isInPosition, 20f);
		Play.Run("wait 0.5");
	}

	/// <summary>
	/// Turns seconds into a budget of seconds * 30 host steps (15 gives 450). done is checked
	/// before each step, so a condition that is already true costs no step. The final assert fails
	/// the test if the budget ran out.
	/// </summary>
	static void StepUntil(Func<bool> done, float seconds)
	{
		for (int i = 0; i < seconds * 30 && !done(); i++)
		{
			Host.Step();
		}
		Assert.True(done());
	}

	static string Anim(Character c)
	{
		return c.skeletonAnimation.AnimationName;
	}

	/// <summary>
	/// Page content is indexed like the scene enum (page 7 is 6). First throws when no child of
	/// type T has the name, so a renamed object fails at lookup.
	/// </summary>
	static T Named<T>(int page, string name) where T : Component
	{
		return Scenes.PageContent(page).GetComponentsInChildren<T>().First(c => c.name == name);
	}

	/// <summary>
	/// ScreenPointOf returns a nullable point, and .Value throws when it is empty. A missing name
	/// therefore fails before any press is sent.
	/// </summary>
	static Vector2 At(string name)
	{
		return Kit.ScreenPointOf(name).Value;
	}

	[Fact]
	public void Page6SantaFliesByAfterTwoSecondsAndACrackerPops()
	{
		// Stops on page 5, so the drag below is the turn into page 6 and its arrival can be
		// watched step by step instead of being settled.
		ToPage(5);
		// Loop index 5 is page 6.
		SceneLoop_6 loop = Scenes.Loop<SceneLoop_6>(5);
		tk2dSprite darkness = loop.darknessPanel.GetComponent<tk2dSprite>();
		HenHouseModel house = Scenes.HouseModels[2]; // page 5's, which the book zooms out of
		Play.Run("drag 1600 700 300 700");
		// Just after the drag, page 5's house model has not finished fading. StepUntil then allows
		// one second of steps for fadeVal to reach 1.
		Assert.True(house.fadeVal < 1f);
		StepUntil(() => house.fadeVal >= 1f, 1f);
		// One more step after the fade completes, so the darkness alpha is sampled on the next
		// frame.
		Host.Step();
		Assert.InRange(darkness.color.a, 0.65f, 0.7f); // the night, seen by the book's camera as it comes out
		Assert.InRange(Kit.ScreenPointOf("Darkness").Value.x, 0f, 2048f);
		Play.Run("wait 0.5");
		// Timeline after that step: 0.5 s in the darkness is lifting, at 1.4 s ho_ho_ho has not
		// played, and by 1.9 s it has played exactly once.
		Assert.InRange(darkness.color.a, 0.2f, 0.5f); // lifting
		Play.Run("wait 0.9");
		Assert.False(Play.Printed("sound play ho_ho_ho"));
		Play.Run("wait 0.5");
		Assert.Equal(1, Play.Count("sound play ho_ho_ho"));
		Settle();
		// Santa's x is sampled once the page settles. One second later it must have moved 290 to
		// 310 units to the right.
		float x = loop.flyBySanta.transform.localPosition.x;
		Play.Run("wait 1");
		Assert.InRange(loop.flyBySanta.transform.localPosition.x, x + 290f, x + 310f);
		// the darkness came up once the house model was there, and has faded since
		Assert.True(loop.darknessPanel.finishedFading);
		Assert.Equal(0f, loop.darknessPanel.GetComponent<tk2dSprite>().color.a);

		// A single tap sets both characters' clips and sceneProgress 1 at once. The pop sound is
		// checked absent at first and present after the 1.3 s wait.
		Play.Run("tap Cracker");
		Assert.Equal("laugh", Anim(loop.Evdavio));
		Assert.Equal("jump", Anim(loop.Daddy));
		Assert.Equal(1, loop.sceneProgress);
		Assert.False(Play.Printed("sound play SFX_Crackers_pop_Single"));
		Play.Run("wait 1.3");
		Assert.True(Play.Printed("sound play SFX_Crackers_pop_Single"));
		Play.NoErrors();
	}

	[Fact]
	public void Page6EnteredBackwardsHasNoFlyByAndLeftBackwardsShowsTheDarkness()
	{
		// Reaching page 7 passes forward through page 6 once, which plays ho_ho_ho one time.
		// Re-entering backwards must leave that count at 1.
		ToPage(7);
		Assert.Equal(1, Play.Count("sound play ho_ho_ho"));
		SceneLoop_6 loop = Scenes.Loop<SceneLoop_6>(5);
		Play.Run("drag 300 700 1600 700");
		Settle();
		// Two seconds past settling covers the roughly 1.9 s delay after which the forward entry
		// in the test above played the sound.
		Play.Run("wait 2");
		Assert.Equal(SceneController.SceneType.Scene6_, Scenes.SceneController.currentScene);
		Assert.Equal(1, Play.Count("sound play ho_ho_ho"));

		// This turn is not settled. 1.5 s after the drag the scene is already page 5 and the
		// darkness alpha reads 0.7 to three decimals.
		Play.Run("drag 300 700 1600 700", "wait 1.5");
		Assert.Equal(SceneController.SceneType.Scene5_, Scenes.SceneController.currentScene);
		Assert.Equal(0.7f, loop.darknessPanel.GetComponent<tk2dSprite>().color.a, 3);
		Play.Run("wait 1.5"); // seen again as the book goes into page 5's house
		Assert.InRange(Kit.ScreenPointOf("Darkness").Value.x, 0f, 2048f);
		Play.NoErrors();
	}

	[Fact]
	public void Page7TappingACharacterOpensItsPresentAndLaterTapsCheer()
	{
		ToPage(7);
		// Index 6 is page 7's content. George is looked up only to show that an untapped character
		// keeps idling.
		Character evdavio = Named<Character>(6, "Evdavio");
		Character george = Named<Character>(6, "George");
		Play.Run("tap Evdavio");
		Assert.Equal("sc7_open present", Anim(evdavio));
		Assert.Equal(1, Play.Count("sound play present_unwrap"));
		Play.Run("wait 2");
		Assert.Equal("sc7_idle present", Anim(evdavio));
		Assert.Equal("idle", Anim(george));

		// A second tap cheers instead of unwrapping again, so the unwrap count stays 1. Either of
		// two voice lines is accepted.
		Play.Run("tap Evdavio");
		Assert.Equal("sc7_cheer", Anim(evdavio));
		Assert.Equal(1, Play.Count("sound play present_unwrap"));
		Assert.True(Play.Printed("sound play Evdavio_laugh") || Play.Printed("sound play Evdavio_snort"));
		Play.NoErrors();
	}

	[Fact]
	public void Page8JumpingABigTreeSpeedsUpAndMissingOneCrashes()
	{
		ToPage(8);
		// Loop index 7 is page 8. trees[0] serves as a moving reference and must travel left by
		// over 200 units in half a second.
		SceneLoop_8 loop = Scenes.Loop<SceneLoop_8>(7);
		Forest forest = loop.forest;
		Tree[] trees = forest.GetComponentsInChildren<Tree>();
		Assert.True(trees.Length > 3);
		Assert.True(PathologicalGames.PoolManager.Pools.ContainsKey("Christmas"));
		float x = trees[0].transform.localPosition.x;
		Play.Run("wait 0.5");
		Assert.True(trees[0].transform.localPosition.x < x - 200f);
		// snow drifts with the ride's speed
		Assert.Equal(forest.speed / 750f, Scenes.SnowFields[0].sidewaysMovementMultiplier, 3);
		// Flakes get a sideways extra movement on this page. Page 9's test checks that it is back
		// to 0.
		Assert.NotEqual(0f, Scenes.SnowFields[0].GetComponentInChildren<Snowflake>().extraMovementX);

		Assert.True(Named<ForestParallax>(7, "ForestParallax").GetComponentsInChildren<Tree>().Length > 3);
		Play.Run("tap SleighPresent"); // pops the present out, no jump
		SkeletonAnimation sleigh = loop.sleigh.animationController.skeletonAnimation;
		// The pop-out plays on Spine track 1 while the base clip stays "sleigh ride", so the tap
		// layers an animation over the ride rather than replacing it.
		Assert.Equal("evdavio pressie pop out", sleigh.state.GetCurrent(1).animation.name);
		Assert.Equal("sleigh ride", sleigh.AnimationName);

		float sleighX = loop.sleigh.transform.localPosition.x;
		// True while any big tree lies between the sleigh's x and 250 units ahead of it. sleighX
		// is sampled once, so the window stays fixed while trees move through it.
		Func<bool> bigTreeClose = () => forest.GetComponentsInChildren<Tree>().Any(t => t.isBig
			&& t.transform.localPosition.x > sleighX && t.transform.localPosition.x < sleighX + 250f);
		StepUntil(bigTreeClose, 15f);
		// Tapping as a big tree comes close makes the sleigh jump it: no crash sound within a
		// second, and the sleigh animation runs above normal speed.
		Play.Run("tap Sleigh", "wait 1");
		Assert.False(Play.Printed("sound play santa_crash2"));
		Assert.True(sleigh.timeScale > 1f);

		// The next big tree is left untapped. A crash sound must follow within 2 s of steps, the
		// clip becomes "sleigh crash", and a second later forest speed is below 400.
		Play.Run("wait 1");
		StepUntil(bigTreeClose, 15f);
		StepUntil(() => Play.Printed("sound play santa_crash2"), 2f);
		Assert.Equal("sleigh crash", loop.sleigh.animationController.GetAnimationName());
		Play.Run("wait 1");
		Assert.True(forest.speed < 400f);
		Play.NoErrors();
	}

	[Fact]
	public void Page9TapsSqueezeSantaDownTheChimneyAndTheBookMovesOn()
	{
		ToPage(9);
		SceneLoop_9 loop = Scenes.Loop<SceneLoop_9>(8);
		Assert.Equal(0f, Scenes.SnowFields[0].GetComponentInChildren<Snowflake>().extraMovementX); // page 8's drift ended
		Play.Run("wait 4");
		Assert.Equal(310f, Scenes.MainCamera.timedZoomExtra, 1);
		Play.Run("tap Santa", "tap Santa"); // the second while he still squeezes: does nothing
		Assert.Equal(1, loop.Santa.sceneProgress);
		// Two more taps, each after its squeeze ends, bring progress to 3 and the squeeze sprite
		// to y between -45 and -44, while the page has not changed yet.
		Play.Run("wait 1.5", "tap Santa", "wait 1.5", "tap Santa", "wait 1.5");
		Assert.Equal(3, loop.Santa.sceneProgress);
		Assert.InRange(loop.santaSqueeze.transform.localPosition.y, -45f, -44f);
		Assert.Equal(SceneController.SceneType.Scene9_SantaOnRoof, Scenes.SceneController.currentScene);

		// The next tap slips Santa down the chimney, and within 1.5 s the book turns to page 10 on
		// its own, with no drag.
		Play.Run("tap Santa");
		Assert.True(Play.Printed("sound play Santa_Slips_down_chimney"));
		Play.Run("wait 1.5");
		Assert.Equal(SceneController.SceneType.Scene10_, Scenes.SceneController.currentScene);
		Play.NoErrors();
	}

	[Fact]
	public void Page10HoldingTheTrackRacesAndTheHornBlows()
	{
		ToPage(10);
		RacingTrack track = Scenes.Loop<SceneLoop_10>(9).racingTrack;
		// Track 0 starts frozen at timeScale 0 until the track is held.
		Spine.TrackEntry entry = track.myAnimation.state.GetCurrent(0);
		Assert.Equal(0f, entry.timeScale);

		// Finger 0 stays down across the waits until Release, which is how a hold is held.
		FingerGestures.Press(0, At("RacingTrack"));
		Play.Run("wait 1");
		Assert.Equal("race track fast", track.myAnimation.AnimationName);
		Assert.Equal(1f, track.myAnimation.state.GetCurrent(0).timeScale, 3);
		Assert.True(Play.Printed("sound play race_track_loop"));
		FingerGestures.Release(0);
		// 0.2 s after release the slow clip is back with timeScale between 0.1 and 0.9, so it is
		// easing down. A second later it is 0 and the page has not changed.
		Play.Run("wait 0.2");
		Assert.Equal("race track", track.myAnimation.AnimationName);
		Assert.InRange(track.myAnimation.state.GetCurrent(0).timeScale, 0.1f, 0.9f);
		Assert.True(Play.Printed("sound stop race_track_loop"));
		Play.Run("wait 1");
		Assert.Equal(0f, track.myAnimation.state.GetCurrent(0).timeScale);
		Assert.Equal(SceneController.SceneType.Scene10_, Scenes.SceneController.currentScene);

		// paused while the track is held: letting go resumes, and the track slows and stops
		FingerGestures.Press(0, At("RacingTrack"));
		Play.Run("wait 0.5");
		// A second finger taps Pause while finger 0 still holds the track.
		FingerGestures.Press(1, At("Pause"));
		FingerGestures.Release(1);
		Play.Run("wait 0.5");
		Assert.True(Scenes.MainLoop.isPaused);
		FingerGestures.Release(0);
		Play.Run("wait 1.5");
		Assert.False(Scenes.MainLoop.isPaused);
		Assert.Equal(0f, track.myAnimation.state.GetCurrent(0).timeScale);

		// The horn is on page 10 (index 9). Pressing shows the blow clip, and releasing returns to
		// the plain clip within 0.2 s.
		SkeletonAnimation horn = Named<PartyHorn>(9, "PartyHorn").GetComponentInChildren<SkeletonAnimation>();
		FingerGestures.Press(0, At("PartyHorn"));
		Play.Run("wait 0.5");
		Assert.Equal("party horn blow", horn.AnimationName);
		FingerGestures.Release(0);
		Play.Run("wait 0.2");
		Assert.Equal("party horn", horn.AnimationName);
		Play.NoErrors();
	}

	[Fact]
	public void SkyMoonMovesWithTheCameraStarsTwinkleAndRaysSpread()
	{
		ToPage(1);
		MoonController moon = Scenes.Moon;
		Assert.InRange(moon.transform.localPosition.x, -600f, -590f);
		StarField stars = Scenes.Moon.transform.parent.GetComponentInChildren<StarField>();
		tk2dSprite star = stars.GetComponentsInChildren<Star_InGame>()[0].GetComponent<tk2dSprite>();
		// There are 30 stars. The first one's sprite name must change within 0.2 s.
		Assert.Equal(30, stars.GetComponentsInChildren<Star_InGame>().Length);
		string before = star.CurrentSprite.name;
		Play.Run("wait 0.2");
		Assert.NotEqual(before, star.CurrentSprite.name);
		Assert.Equal(8, Scenes.Sun.rays.Length);
		// Angles are sorted and rounded before comparing, so the rays may come in any order but
		// must sit 45 degrees apart. Unity reports euler angles in 0 to 360, matching the list.
		float[] angles = Scenes.Sun.rays.Select(r => r.transform.localEulerAngles.z).OrderBy(a => a).ToArray();
		Assert.Equal(new float[] { 0f, 45f, 90f, 135f, 180f, 225f, 270f, 315f }, angles.Select(a => (float)Math.Round(a)).ToArray());

		// 1.5 s into the turn, unsettled, the moon lies between its page 1 and page 2 positions.
		// Once settled it rests at -480 to -470.
		Play.Run("drag 1600 700 300 700", "wait 1.5");
		float between = moon.transform.localPosition.x;
		Assert.InRange(between, -590f, -490f);
		Settle();
		Assert.InRange(moon.transform.localPosition.x, -480f, -470f);
		Play.NoErrors();
	}

	[Fact]
	public void SkyMoonStaysPutOnTheLastPage()
	{
		ToPage(10);
		Play.Run("drag 1600 150 300 150");
		Settle();
		Assert.Equal(SceneController.SceneType.Scene11_EndScene, Scenes.SceneController.currentScene);
		// Expected x is -600 + 1200, checked to whole units, once the end page is reached.
		Assert.Equal(-600f + 1200f, Scenes.Moon.transform.localPosition.x, 0);
		Play.NoErrors();
	}
}
