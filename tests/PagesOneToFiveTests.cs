/*
 * Tests pages one to five of the book by playing them through script input. ToPage loads
 * MainScene, taps Start and swipes right to left once per page, then returns that page's loop
 * object so the test can reach its parts. Pages are counted from zero in Scenes.Loop,
 * Scenes.PageContent and SceneController.currentScene, so page 3 is index 2. Each test taps or
 * drags named objects through Play.Run, lets time pass with waits, and checks animation names,
 * printed sound lines, sprite colours, and renderer and collider states. The wait lengths are what
 * the assertions rely on. The page 4 test also drives two fingers directly through FingerGestures.
 */
using System.Linq;
using UnityEngine;
using Xunit;

// Pages 1 to 5 played through the start as a child does: start the book, swipe to the page, tap its things.
public class PagesOneToFiveTests
{
	/// <summary>
	/// Starting over from MainScene each time, page 1 is reached after Start, and each drag from x
	/// 1600 to x 300 turns one page, with 6 s to settle. Page 3 takes two swipes and must leave
	/// currentScene at 2 before the loop is cast to T.
	/// </summary>
	static T ToPage<T>(int page) where T : SceneLoopDaddy
	{
		Play.Load("MainScene");
		Play.Run("wait 2", "tap Start", "wait 4");
		for (int i = 1; i < page; i++)
		{
			Play.Run("drag 1600 700 300 700", "wait 6");
		}
		Assert.Equal(page - 1, (int)Scenes.SceneController.currentScene);
		return Scenes.Loop<T>(page - 1);
	}

	static string Anim(Component c)
	{
		return c.GetComponentInChildren<SkeletonAnimation>().AnimationName;
	}

	static string Drag(Vector2 from, Vector2 to)
	{
		// Coordinates are cut to whole pixels, so 123.9 becomes 123; each drag takes 0.5 s.
		return "drag " + (int)from.x + " " + (int)from.y + " " + (int)to.x + " " + (int)to.y + " 0.5";
	}

	// Blinks (track 1) seen over 6 seconds.
	static int BlinksIn(SkeletonAnimation skeleton, string blink)
	{
		// Samples track 1 every 0.1 s, 60 times, and counts only the samples where the blink
		// starts. A blink seen in three samples in a row counts once, and an empty track counts as
		// not blinking.
		int blinks = 0;
		bool was = false;
		for (int i = 0; i < 60; i++)
		{
			Play.Run("wait 0.1");
			Spine.TrackEntry entry = skeleton.state.GetCurrent(1);
			bool now = entry != null && entry.animation.name == blink;
			blinks += now && !was ? 1 : 0;
			was = now;
		}
		return blinks;
	}

	[Fact]
	public void Page1TrainArrivesItsTapsGetCharactersOutThenLaughAndTheChimneyPuffs()
	{
		SceneLoop_1 loop = ToPage<SceneLoop_1>(1);
		Play.Run("wait 3");
		// Precision 1 compares both values rounded to one decimal place.
		Assert.Equal(300f, loop.train.transform.localPosition.x, 1);
		Assert.Equal(HeadFollow.HeadDirection.Right, loop.MrsRabbit.GetComponent<HeadFollow>().headDirection);

		// Each CharactersButton tap gets one more character off the train: first George, whose
		// collider is then enabled while Evdavio's stays off, then Evdavio.
		Play.Run("tap CharactersButton", "wait 0.2");
		Assert.Equal("sc1_get off train", Anim(loop.George));
		Assert.True(loop.George.GetComponent<BoxCollider>().enabled);
		Assert.False(loop.Evdavio.GetComponent<BoxCollider>().enabled);
		Play.Run("tap CharactersButton", "wait 0.2");
		Assert.Equal("sc1_get off train", Anim(loop.Evdavio));
		Assert.Equal(2, Play.Count("sound play jumping_off_train"));
		// Tapping George once both are off makes the children laugh: Evdavio laughs, George jumps,
		// and George is back to idle 1.7 s later.
		Play.Run("wait 1.5", "tap George", "wait 0.2");
		Assert.True(Play.Printed("sound play Children_group_laughter"));
		Assert.Equal("laugh", Anim(loop.Evdavio));
		Assert.Equal("jump", Anim(loop.George));
		Play.Run("wait 1.5");
		Assert.Equal("sc1_idle", Anim(loop.George));

		Play.Run("tap Chimney");
		Assert.True(Play.Printed("sound play SFX_Train_toot_toot"));
		// One puff appears at once and a second by 0.6 s; all are gone 3 s later.
		Assert.Single(Object.FindObjectsOfType<SmokePuff>());
		Play.Run("wait 0.6");
		Assert.Equal(2, Object.FindObjectsOfType<SmokePuff>().Length);
		Play.Run("wait 3");
		Assert.Empty(Object.FindObjectsOfType<SmokePuff>());
		Play.NoErrors();
	}

	[Fact]
	public void TapsOnAPageWhilePausedDoNothingAndWorkAfterResuming()
	{
		SceneLoop_1 loop = ToPage<SceneLoop_1>(1);
		// The first tap after pausing only resumes the page, so progress stays 0; the next tap, a
		// second later, moves it to 1.
		Play.Run("wait 3", "tap Pause", "wait 1", "tap CharactersButton");
		Assert.Equal(0, loop.sceneProgress);
		Assert.False(Scenes.MainLoop.isPaused); // a tap off the buttons resumes
		Play.Run("wait 1", "tap CharactersButton");
		Assert.Equal(1, loop.sceneProgress);
		Play.NoErrors();
	}

	[Fact]
	public void Page2SackStacksItsPresentsOntoTheTowerUntilEmptyTowerShakesDustCloudPlays()
	{
		SceneL2 loop = ToPage<SceneL2>(2);
		Present[] presents = loop.presentSack.presents;
		ToyTower[] tower = loop.toyTowerManager.toyTower;
		// Each present has a tower slot, and every slot starts hidden.
		Assert.Equal(presents.Length, tower.Length);
		Assert.DoesNotContain(tower, t => t.GetComponent<MeshRenderer>().enabled);

		// A tapped present leaves the sack and shows in the matching tower slot with the same
		// sprite.
		Play.Run("tap PresentSack", "wait 2");
		Assert.False(presents[0].GetComponent<MeshRenderer>().enabled);
		Assert.True(tower[0].GetComponent<MeshRenderer>().enabled);
		Assert.Equal(presents[0].GetComponent<tk2dSprite>().spriteId, tower[0].GetComponent<tk2dSprite>().spriteId);
		// the fourth present rises into the first one's place
		Assert.Equal(loop.presentSack.presentPositions[0].transform.localPosition.y, presents[3].transform.localPosition.y, 0);

		for (int i = 0; i < 6; i++)
		{
			Play.Run("tap PresentSack");
		}
		Assert.Equal(6, Play.Count("sound play present_stack"));
		Assert.All(tower, t => Assert.True(t.GetComponent<MeshRenderer>().enabled));

		// Tapping a tower piece tilts the tower, which is level again about 2.3 s after the tap.
		Play.Run("tap ToyTower 4", "wait 0.3");
		Assert.NotEqual(0f, loop.toyTowerManager.transform.localEulerAngles.z);
		Play.Run("wait 2");
		Assert.Equal(0f, loop.toyTowerManager.transform.localEulerAngles.z);

		Play.Run("tap DustCloud");
		Assert.Equal("dustcloud1", Anim(loop.dustCloud));
		Play.NoErrors();
	}

	[Fact]
	public void Page3BowlStirringIngredientsAndWaterTap()
	{
		SceneLoop_3 loop = ToPage<SceneLoop_3>(3);
		// The tap button stays hidden until the mixing bowl is tapped.
		Assert.False(loop.tapButton.gameObject.activeSelf);
		Play.Run("tap George", "wait 0.2"); // before the spoons: "make a wish"
		Assert.Equal("sc3_animate", Anim(loop.mixingBowlTap.George));
		Assert.True(Play.Printed("sound play George_snort"));
		Play.Run("tap MixingBowl", "wait 2");
		Assert.True(loop.tapButton.isEnabled);
		Assert.Equal("sc3_idle", Anim(loop.mixingBowlTap.Evdavio));

		float bottom = loop.risingPudding.transform.localPosition.y;
		// Two milk taps leave the milk layer at alpha 0.7, checked to 3 places.
		Play.Run("tap Milk Carton", "tap Milk Carton");
		Assert.Equal(0.7f, loop.risingPudding.milkLayer.color.a, 3);
		Vector2? chocolate = Kit.ScreenPointOf("Chocolate");
		foreach (string ingredient in new[] { "Chocolate", "Sugar", "Flour", "Chocolate", "Sugar", "Flour" })
		{
			Play.Run("tap " + ingredient);
		}
		Assert.False(GameObject.Find("Chocolate").GetComponent<BoxCollider>().enabled); // empty: no more taps
		// Chocolate is used up after two taps, so this tap at its old screen point must change
		// nothing. Eight taps land in all (two milk, six ingredients), giving the expected fill of
		// 8/13, about 0.615, and a pudding top about 98.5 above where it started (160 × 8/13).
		Play.Run("tap " + (int)chocolate.Value.x + " " + (int)chocolate.Value.y);
		Assert.Equal(8f / 13f, loop.risingPudding.fillLevel, 3);
		Assert.Equal(bottom + 160f * 8f / 13f, loop.risingPudding.transform.localPosition.y, 1);
		Assert.True(loop.risingPudding.milkLayer.color.a < 0.7f);

		// Five quick stirs raise the tap value, speed up the swirl and Evdavio's animation, raise
		// the stirring volume and show the splash; 4 s later the stirring sound is silent.
		Play.Run("tap StirButton", "tap StirButton", "tap StirButton", "tap StirButton", "tap StirButton");
		Assert.True(loop.tapButton.tapValue > 0.5f);
		Assert.True(loop.stirringSound.swirlingPuddingAnim.timeTweenFrames < 0.1f);
		Assert.True(MasterAudio.GetGroupVolume("stirring") > 0.5f);
		Assert.True(loop.mixingBowlTap.Evdavio.skeletonAnimation.state.GetCurrent(0).timeScale > 1.5f);
		Assert.True(loop.mixingBowlTap.GetComponent<StirPudding>().chocSplash.isActive);
		Play.Run("wait 4");
		Assert.Equal(0f, MasterAudio.GetGroupVolume("stirring"));

		// The water tap toggles the flowing sound on and off.
		Play.Run("tap WaterTap");
		Assert.True(MasterAudio.IsPlaying("water_flowing"));
		Play.Run("tap WaterTap");
		Assert.False(MasterAudio.IsPlaying("water_flowing"));
		Play.NoErrors();
	}

	[Fact]
	public void Page4BaublesHangOneATapThenSparkleDraggedOnesHangOrFallTreeSwapsColours()
	{
		SceneLoop_4 loop = ToPage<SceneLoop_4>(4);
		Bauble[] baubles = loop.baubleManager.baubles;
		Assert.Equal(18, baubles.Length);
		Assert.DoesNotContain(baubles, b => b.gameObject.activeSelf);
		// One bauble per tap: after 17 taps the eighteenth is still hidden, and the next tap shows
		// it.
		for (int i = 0; i < 17; i++)
		{
			Play.Run("tap DecorationBox");
		}
		Assert.False(baubles[17].gameObject.activeSelf);
		Assert.False(baubles[0].sparklePatch.sparklesOn);
		Play.Run("tap DecorationBox", "tap Evdavio");
		Assert.Equal("sc4_animate", Anim(Scenes.PageContent(3).GetComponentInChildren<Character>()));
		Play.Run("wait 2");
		Assert.All(baubles, b => Assert.True(b.gameObject.activeSelf));
		// When all are up, one sparkle sound plays, and only the first bauble's patch is left
		// sparkling.
		Assert.Equal(1, Play.Count("sound play SFX_Sparkle_sound"));
		Assert.True(baubles[0].sparklePatch.sparklesOn);
		Assert.NotEmpty(baubles[0].sparklePatch.GetComponentsInChildren<Sparkle>());
		Assert.False(baubles[1].sparklePatch.sparklesOn);
		Assert.Contains(loop.myGlowingLights.GetComponentsInChildren<GlowingLight>(), l => l.GetComponent<tk2dSprite>().color.a > 0f);

		// dropped on another hang point: hangs there; dropped off the tree: falls to the floor
		Camera cam = Scenes.InteriorCamera.GetComponent<Camera>();
		// Points are taken through the interior camera. Bauble 0 is dropped 60 px below bauble 5's
		// point and hangs at that height to the nearest pixel.
		Vector2 first = Kit.ScreenPoint(cam, baubles[0].transform.position);
		Vector2 hang = Kit.ScreenPoint(cam, baubles[5].transform.position);
		Play.Run(Drag(first, hang + new Vector2(0f, -60f)), "wait 1");
		Assert.Equal(Bauble.BaubleState.Hanging, baubles[0].state);
		Assert.Equal(hang.y - 60f, Kit.ScreenPoint(cam, baubles[0].transform.position).y, 0);
		// Dropped at (1900, 900), off the tree, the bauble falls and ends at its floor level.
		Play.Run(Drag(Kit.ScreenPoint(cam, baubles[1].transform.position), new Vector2(1900f, 900f)), "wait 0.2");
		Assert.Equal(Bauble.BaubleState.Falling, baubles[1].state);
		Play.Run("wait 4");
		Assert.Equal(baubles[1].floorLevel, baubles[1].transform.localPosition.y, 0);

		// a second finger takes a bauble from the first: the first, still moving, no longer drags it
		Vector2 third = Kit.ScreenPoint(cam, baubles[2].transform.position);
		// Finger 1 presses first, then finger 0 on the same bauble; after both move, the bauble is
		// 200 px to the right, with finger 0.
		FingerGestures.Press(1, third);
		Play.Run("wait 0.1");
		FingerGestures.Press(0, third);
		Play.Run("wait 0.1");
		FingerGestures.MoveTo(0, third + new Vector2(200f, 0f));
		FingerGestures.MoveTo(1, third + new Vector2(-200f, 0f));
		Play.Run("wait 0.1");
		Assert.Equal(third.x + 200f, Kit.ScreenPoint(cam, baubles[2].transform.position).x, 0);
		FingerGestures.Release(1);
		FingerGestures.Release(0);
		Play.Run("wait 1");

		// Names are saved first so each bauble can be compared with its own earlier sprite, found
		// by its index in the array.
		string[] before = baubles.Select(b => b.sprite.CurrentSprite.name).ToArray();
		Play.Run("tap ChristmasTree", "wait 1.2");
		Assert.True(Play.Count("sound play SFX_Sparkle_sound") >= 2);
		Assert.Contains(baubles, b => b.baubleType == Bauble.BaubleType.Bauble && b.sprite.CurrentSprite.name != before[System.Array.IndexOf(baubles, b)]);
		Assert.All(baubles.Where(b => b.baubleType != Bauble.BaubleType.Bauble), b => Assert.Equal(before[System.Array.IndexOf(baubles, b)], b.sprite.CurrentSprite.name));

		// the next page shows the tree's copies, where the baubles now hang, sparkling
		Play.Run("drag 1600 700 300 700", "wait 6");
		// Page index 4 holds the copies, which must sit where the baubles now hang and share their
		// sparkle state.
		BaubleCopy copy = Scenes.PageContent(4).GetComponentsInChildren<BaubleCopy>()[0];
		Assert.Equal(baubles[0].transform.localPosition, copy.transform.localPosition);
		Assert.True(copy.myBauble.sparklePatch.sparklesOn);
		Play.NoErrors();
	}

	[Fact]
	public void Page5LightSwitchAndCurtainsSetTheDarknessRecordPlayerCharactersSleep()
	{
		SceneLoop_5 loop = ToPage<SceneLoop_5>(5);
		DarknessController d = loop.darknessController;
		// With the light switch tapped, the open window shows at alpha 0.6. Closing the curtains
		// hides it, raises the darkness to 0.9 and shows Evdavio's eyes; the switch again clears
		// the darkness and hides the eyes.
		Play.Run("tap LightSwitch", "wait 1.5");
		Assert.Equal(0.6f, d.windowOpen.GetComponent<tk2dSprite>().color.a, 2);
		Assert.Equal(0f, d.totalDarkness.GetComponent<tk2dSprite>().color.a, 2);
		Play.Run("tap Curtains", "wait 1.5");
		Assert.Equal(0f, d.windowOpen.GetComponent<tk2dSprite>().color.a, 2);
		Assert.Equal(0.9f, d.totalDarkness.GetComponent<tk2dSprite>().color.a, 2);
		Assert.True(d.EvdavioEyes.GetComponent<MeshRenderer>().enabled);
		Play.Run("tap LightSwitch", "wait 1.5");
		Assert.Equal(0f, d.totalDarkness.GetComponent<tk2dSprite>().color.a, 2);
		Assert.False(d.EvdavioEyes.GetComponent<MeshRenderer>().enabled);

		// A first tap plays the music and a second pauses it.
		Play.Run("tap RecordPlayer");
		Assert.True(MasterAudio.IsPlaying("record_player_music"));
		Play.Run("wait 1.5");
		Assert.Equal("record player play", Anim(loop.recordPlayer));
		Play.Run("tap RecordPlayer");
		Assert.True(MasterAudio.IsPaused("record_player_music"));

		// Two taps on Evdavio 2 s apart make him snore, then sleep; afterwards the light switch
		// hides both characters' eyes.
		Play.Run("tap Evdavio", "wait 2", "tap Evdavio", "wait 0.2");
		Assert.Equal("sc5_snore", Anim(loop.Evdavio));
		Assert.True(Play.Printed("sound play Evdavio_snore"));
		Play.Run("wait 1.5");
		Assert.Equal("sc5_sleep idle", Anim(loop.Evdavio));
		Play.Run("tap George");
		Assert.Equal("sc5_animate", Anim(loop.George));
		Play.Run("tap LightSwitch", "wait 1.5");
		Assert.False(d.EvdavioEyes.GetComponent<MeshRenderer>().enabled);
		Assert.False(d.GeorgeEyes.GetComponent<MeshRenderer>().enabled);
		Play.NoErrors();
	}

	[Fact]
	public void CharactersPlayTheirTapEffectBlinkTurnHeadsAndMakeSounds()
	{
		SceneL2 loop = ToPage<SceneL2>(2);
		Character santa = Scenes.PageContent(1).GetComponentsInChildren<Character>().First(c => c.name == "Santa");
		// The first tap on Santa plays the second animation on him and on his extra part, and
		// counts as page progress.
		Play.Run("tap Santa");
		Assert.Equal("sc2_animate2", Anim(santa));
		Assert.Equal("sc2_animate2", santa.extraAnimatedParts[0].skeletonAnimation.AnimationName);
		Assert.Equal(1, loop.sceneProgress);
		Play.Run("wait 1.5");
		Assert.Equal("idle", Anim(santa));
		Assert.Equal("idle", santa.extraAnimatedParts[0].skeletonAnimation.AnimationName);
		Play.Run("tap Santa");
		Assert.Equal("sc2_animate", Anim(santa));
		Assert.True(Play.Printed("sound play Santa_ho_ho_ho_present") && Play.Printed("sound play Santa_ho_ho_ho"));
		// This tap comes after Santa's ho ho ho, which is when the wish plays.
		Play.Run("tap Evdavio"); // after Santa's first ho ho ho: the Christmas wish
		Assert.Equal("sc2_christmas wish", Anim(Scenes.PageContent(1).GetComponentsInChildren<Character>().First(c => c.name == "Evdavio")));
		Assert.True(Play.Printed("sound play Evdavio_christmas_wish"));

		// blinking at random gaps: a character's eyes, the robin (BlinkingThing), the snowman (AnimatedThing), Mrs Rabbit
		SkeletonAnimation snowman = Scenes.PageContent(1).GetComponentInChildren<AnimatedThing>().skeletonAnimation;
		Assert.True(BlinksIn(snowman, "hen blink") >= 2);

		// Back to page 1 by reloading the book. Counting 0.1 s samples with the eye's blink shown,
		// 1 to 20 of 60 means the eye blinked but was mostly open.
		ToPage<SceneLoop_1>(1);
		CharacterEye eye = Scenes.PageContent(0).GetComponentInChildren<CharacterEye>();
		int closed = 0;
		for (int i = 0; i < 60; i++)
		{
			Play.Run("wait 0.1");
			closed += eye.blink.activeSelf ? 1 : 0;
		}
		Assert.InRange(closed, 1, 20);
		Assert.True(BlinksIn(Scenes.PageContent(0).GetComponentInChildren<BlinkingThing>().skeletonAnimation, "robin blink") >= 2);
		Assert.True(BlinksIn(Scenes.Loop<SceneLoop_1>(0).MrsRabbit.skeletonAnimation, "blink") >= 2);
		Assert.True(Play.Count("sound play Santa_chuckle") >= 1);
		Play.NoErrors();
	}

	[Fact]
	public void ThingsChangeWhenTappedWithAPulseAndSoundLoopingOrStoppingAndTellTheirListeners()
	{
		ToPage<SceneL2>(2);
		Play.Run("tap Parrot");
		Assert.Contains(Anim(Object.FindObjectOfType<PollyParrot>()), new[] { "flap", "squawk" });
		Play.Run("tap ToyReindeer");
		Assert.True(Play.Printed("sound play Reindeer_bells"));
		// Three more swipes reach page 5.
		Play.Run("drag 1600 700 300 700", "wait 6", "drag 1600 700 300 700", "wait 6", "drag 1600 700 300 700", "wait 6");
		ChangeableSprite picture = Object.FindObjectOfType<ChangeableSprite>();
		// A tap moves on to the next picture with a pulse in scale; after three taps the picture
		// is picture3, three flip sounds have played, and the scale is back to 1.
		Play.Run("tap Picture", "wait 0.2");
		Assert.Equal("picture2", picture.sprite.CurrentSprite.name);
		Assert.True(picture.transform.localScale.x > 1f);
		Play.Run("tap Picture", "tap Picture", "wait 1");
		Assert.Equal("picture3", picture.sprite.CurrentSprite.name);
		Assert.Equal(1f, picture.transform.localScale.x, 3);
		Assert.Equal(3, Play.Count("sound play picture_flip"));
		// the mirror shows the picture and the curtains as they were when the page was first shown
		Assert.Equal("picture1", Object.FindObjectOfType<MirrorSprite>().GetComponent<tk2dSprite>().CurrentSprite.name);
		Assert.Equal("Curtains open", Object.FindObjectOfType<ReferToChangeableObject>().GetComponent<tk2dSprite>().CurrentSprite.name);

		OnOffSprite lamp = Object.FindObjectOfType<OnOffSprite>();
		// The lamp glow toggles between alpha 0 and 0.8.
		Play.Run("tap LampGlow", "wait 1");
		Assert.Equal(0f, lamp.GetComponent<tk2dSprite>().color.a);
		Play.Run("tap LampGlow", "wait 1");
		Assert.Equal(0.8f, lamp.GetComponent<tk2dSprite>().color.a, 3);

		ClockHand hand = Object.FindObjectOfType<ClockHand>();
		// The clock moves its hand to hour 5, which is 210 degrees about z.
		Play.Run("tap Clock", "wait 2");
		Assert.Equal(5, hand.desiredHour);
		Assert.Equal(210f, hand.transform.localEulerAngles.z, 0);
		Assert.True(Play.Printed("sound play Clock ticking"));

		// looping states (the curtains) come back to the first; the listener (Curtains) is told each change
		ChangeableGameObject curtains = Scenes.Loop<SceneLoop_5>(4).darknessController.curtains;
		// One tap moves the curtains to state 1 with a pulse and hides the first state's object;
		// the next tap wraps back to state 0.
		Play.Run("tap Curtains", "wait 0.1");
		Assert.Equal(1, curtains.currentObjectId);
		Assert.True(curtains.transform.localScale.x > 1f);
		Assert.False(curtains.gameObjects[0].gameObject.activeSelf);
		Play.Run("tap Curtains");
		Assert.Equal(0, curtains.currentObjectId);
		Assert.True(curtains.gameObjects[0].gameObject.activeSelf);
		Play.NoErrors();
	}
}
