using System.Collections.Generic;
using UnityEngine;
using Xunit;

// The mini-scenes (example/MiniScenes.cs): hen house, big Easter egg, chocolate, flowers, balloons, dangling pumpkin.
// Screen point of world (x, y) in these scenes: (x + 1024, y + 768).
public class MiniSceneTests
{
	static T Get<T>(string name) where T : Component
	{
		return GameObject.Find(name).GetComponent<T>();
	}

	static string Anim(string name)
	{
		return GameObject.Find(name).GetComponentInChildren<SkeletonAnimation>().AnimationName;
	}

	[Fact]
	public void DraggedHenFlapsAndClucksThenFallsBouncesAndWandersWithItsShadow()
	{
		Play.Load("HenHouse");
		Play.Run("wait 1");
		Chicken hen = Get<Chicken>("Hen");
		ChickenShadowSimple shadow = Get<ChickenShadowSimple>("Hen Shadow");
		// World (300, -300) to (76, 132), from screen point minus (1024, 768).
		Play.Run("drag 1324 468 1100 900 0.5");
		Assert.True(Play.Printed("Chicken PICK UP"));
		Assert.True(Play.Printed("sound play Chicken Cluck Individual 2"));
		Assert.Equal("hen flap and cluck", Anim("Hen"));
		Assert.Equal(Chicken.ChickenState.Falling, hen.state);
		Assert.Equal(new Vector3(76f, 132f, 0f), hen.transform.localPosition); // where the finger let go
		Assert.True(shadow.shadowSprite.color.a < 0.5f); // high up: a faint, small shadow on the floor below it
		Assert.True(shadow.transform.localScale.x < 0.5f);
		// The shadow is at the hen's x, on the floor at y -352.
		Assert.Equal(new Vector3(76f, -352f, 0f), shadow.transform.position);

		Play.Run("wait 3");
		Assert.True(Play.Printed("sound play ChickenLanding"));
		Assert.Equal(Chicken.ChickenState.OnGround, hen.state);
		// Landed on the floor, between -320 and -280.
		Assert.InRange(hen.transform.localPosition.y, -320f, -280f);
		// Back on the floor, the shadow is fully opaque again.
		Assert.Equal(1f, shadow.shadowSprite.color.a);
		Play.Run("wait 3");
		Assert.InRange(hen.transform.localPosition.x, 76f - 150f, 76f + 150f); // wanders about where it landed
		// The hen has walked away from its landing x.
		Assert.NotEqual(76f, hen.transform.localPosition.x);
		Assert.Equal(hen.transform.position.x, shadow.transform.position.x); // its shadow under it

		// The brown hen's shadow is a bone of its skeleton, lowered as the hen is lifted.
		Spine.Bone bone = GameObject.Find("Brown Hen").GetComponentInChildren<SkeletonAnimation>().skeleton.FindBone("shadow");
		// World (650, -300) to (650, 232), a lift of 532.
		Play.Run("drag 1674 468 1674 1000 0.3");
		// While lifted, the bone is pushed far below the hen.
		Assert.True(bone.Y < -1000f);
		Play.Run("wait 3");
		// Once the hen has settled, the bone is back near 0.
		Assert.InRange(bone.Y, -70f, 70f);
		Play.NoErrors();
	}

	[Fact]
	public void TappedChickHopsDownAndWalksAboutAndTheNextComesOntoTheSteps()
	{
		Play.Load("HenHouse");
		Play.Run("wait 1");
		Chick first = Get<Chick>("Chick 1");
		Chick second = Get<Chick>("Chick 2");
		Chick third = Get<Chick>("Chick 3");
		Play.Run("tap Chick 2"); // still in the hen house: nothing
		Assert.Equal(Chick.State.HiddenInHenHouse, second.state);

		Play.Run("tap Chick 1");
		Assert.Equal(Chick.State.HoppingDown, first.state);
		// After 3 s the first chick is down and the second is on the steps.
		Play.Run("wait 3");
		Assert.Equal(Chick.State.HangingAroundInFinalPosition, first.state);
		Assert.InRange(first.transform.localPosition.y, -215f, -190f);
		Assert.True(first.GetComponent<BlinkingThing>().enabled);
		Assert.Equal(Chick.State.StandingOnSteps, second.state);
		Assert.Equal(Chick.State.HiddenInHenHouse, third.state);
		Vector3 before = first.transform.localPosition;
		Play.Run("tap Chick 1", "wait 3"); // down already: it only walks about
		Assert.NotEqual(before, first.transform.localPosition);
		Assert.Equal(Chick.State.HiddenInHenHouse, third.state);

		Play.Run("tap Chick 2", "wait 4", "tap Chick 3", "wait 4"); // the last one: no chick after it
		Assert.Equal(Chick.State.HangingAroundInFinalPosition, second.state);
		Assert.Equal(Chick.State.HangingAroundInFinalPosition, third.state);
		Play.NoErrors();
	}

	// Nothing in the code drags the hen-house camera (TouchHandler drags the scene's CameraController): called as its
	// dragger would.
	[Fact]
	public void HenHouseCameraFollowsADragWithinItsLimitsAndLagsBack()
	{
		Play.Load("HenHouse");
		Play.Run("wait 0.5");
		HenHouseCameraController camera = Get<HenHouseCameraController>("Main Camera");
		// A drag of +200 puts the camera at x -200, moving against the drag.
		camera.BeingDragged(new Vector2(200f, 0f));
		Play.Run("wait 0.5");
		Assert.Equal(-200f, camera.transform.localPosition.x);
		// However far the drag asks, x is held at 300.
		camera.BeingDragged(new Vector2(-900f, 0f));
		Assert.Equal(300f, camera.transform.localPosition.x);
		camera.EndDragging();
		// Once let go, the camera eases back to within 1 of x 0 in 2 s.
		Play.Run("wait 2");
		Assert.InRange(camera.transform.localPosition.x, 0f, 1f);
		Play.NoErrors();
	}

	[Fact]
	public void FiveTapsWobbleTheEggAndTheSixthHatchesItWithChirping()
	{
		Play.Load("EasterEgg");
		Play.Run("wait 0.5");
		// Taps 1 to 5 each play the wobble with the same number.
		for (int i = 1; i <= 5; i++)
		{
			Play.Run("tap Big Egg");
			Assert.Equal("egg wobble " + i, Anim("Big Egg"));
		}
		Assert.False(Play.Printed("sound play Chicks Chirping"));
		// The sixth tap hatches the egg.
		Play.Run("tap Big Egg");
		Assert.Equal("egg hatch", Anim("Big Egg"));
		Assert.True(Play.Printed("sound play Chicks Chirping"));
		Play.Run("wait 2.5");
		Assert.Equal("egg hatched idle", Anim("Big Egg"));
		Play.Run("tap Big Egg", "drag 1024 668 1224 668"); // hatched: no more cracks; a drag is no tap
		// Six cracks, one for each tap up to the hatch. The tap after hatching adds none.
		Assert.Equal(6, Play.Count("sound play Egg Crack 3"));
		Assert.Equal("egg hatched idle", Anim("Big Egg"));
		Play.NoErrors();
	}

	[Fact]
	public void OverlayDarkensAsTheCloudIsDraggedOverTheSun()
	{
		Play.Load("EasterEgg");
		Play.Run("wait 1");
		tk2dSprite overlay = Get<tk2dSprite>("Overlay");
		Assert.Equal(0f, overlay.color.a);
		// World (-600, 500) to (600, 500).
		Play.Run("drag 424 1268 1624 1268 1", "wait 1");
		// With the sun fully covered, alpha is about 0.6.
		Assert.InRange(overlay.color.a, 0.59f, 0.6f);
		Play.Run("drag 1624 1268 1224 1268", "wait 1"); // part way off: lighter
		Assert.InRange(overlay.color.a, 0.2f, 0.5f);
		Play.NoErrors();
	}

	[Fact]
	public void TapsPeelTheFoilOffThenBiteTheEgg()
	{
		Play.Load("Chocolate");
		Play.Run("wait 0.5");
		PeelableEgg egg = Get<PeelableEgg>("Chocolate Egg");
		Renderer peel = Get<Renderer>("Foil Peel");
		Assert.False(peel.enabled);
		Play.Run("tap Evdavio");
		Assert.True(peel.enabled); // a strip of foil curls off
		// After the first tap the top clip is at 0.8. Four more taps bring it to 0, taking off 0.2
		// per tap.
		Assert.InRange(egg.wrapper.clipTopRight.y, 0.79f, 0.81f);
		Play.Run("wait 1");
		Assert.False(peel.enabled);
		Play.Run("tap Evdavio", "tap Evdavio", "tap Evdavio", "tap Evdavio");
		Assert.InRange(egg.wrapper.clipTopRight.y, -0.01f, 0.01f);
		// Five taps give five peel sounds, and the egg is still whole.
		Assert.Equal(5, Play.Count("sound play Wrapper off Eggs"));
		Assert.Equal("egg whole", egg.eggSprite.CurrentSprite.name);
		Assert.False(Play.Printed("sound play yummy"));

		// The sixth tap is the first bite.
		Play.Run("tap Evdavio");
		Assert.Equal("egg bite 1", egg.eggSprite.CurrentSprite.name);
		Assert.Equal("egg peel react", Anim("Evdavio"));
		Assert.True(Play.Printed("sound play yummy"));
		Play.Run("wait 1.5", "tap Evdavio", "tap Evdavio", "tap Evdavio", "tap Evdavio", "tap Evdavio");
		Assert.Equal("egg bite 4", egg.eggSprite.CurrentSprite.name); // eaten: further taps change nothing
		// No peel sound once the foil is off.
		Assert.Equal(5, Play.Count("sound play Wrapper off Eggs"));
		Play.NoErrors();
	}

	[Fact]
	public void TappedChocolateFaceIsLickedThenJumps()
	{
		Play.Load("Chocolate");
		Play.Run("wait 0.5", "tap George");
		Assert.Equal("lick chocolate", Anim("George"));
		Assert.Equal(1, Play.Count("sound play Lick Slurp 2"));
		// The jump sound comes between 1 s and 2 s after the tap.
		Play.Run("wait 1");
		Assert.False(Play.Printed("sound play JumpLanding2"));
		Play.Run("wait 1");
		Assert.Equal("jump", Anim("George"));
		Assert.True(Play.Printed("sound play JumpLanding2"));
		Play.Run("wait 1", "tap George", "wait 0.5"); // licked clean: a jump, no more slurping
		Assert.Equal(1, Play.Count("sound play Lick Slurp 2"));
		Assert.Equal(2, Play.Count("sound play JumpLanding2"));
		Play.NoErrors();
	}

	[Fact]
	public void RubbingAFaceClearsTheChocolateStageByStageThenTheCharacterJumps()
	{
		Play.Load("Chocolate");
		Play.Run("wait 0.5");
		// World (400, -50).
		Play.Run("hold 1424 718 0.5"); // a finger down starts the first stage; held still it rubs nothing
		Assert.Equal("rub off chocolate 1", Anim("Daddy"));
		Assert.Equal(1, Play.Count("sound play Lick Slurp 2"));
		// World (550, -50) to (676, -50).
		Play.Run("drag 1574 718 1700 718"); // moving, but too far from the face's middle
		Assert.Equal(1, Play.Count("sound play Lick Slurp 2"));

		// World (350, -50) to (450, -50).
		Play.Run("drag 1374 718 1474 718 0.6"); // down: stage 2; rubbed for 0.5 s: stage 3
		Assert.Equal("rub off chocolate 3", Anim("Daddy"));
		Assert.Equal(3, Play.Count("sound play Lick Slurp 2"));
		Assert.False(Play.Printed("sound play JumpLanding2"));
		Play.Run("drag 1474 718 1374 718", "wait 0.5"); // clean: the character jumps
		Assert.Equal("jump", Anim("Daddy"));
		Assert.True(Play.Printed("sound play JumpLanding2"));
		Assert.Equal(3, Play.Count("sound play Lick Slurp 2"));
		Play.NoErrors();
	}

	// Nothing in the code puts the handprints on: called as its caller would.
	[Fact]
	public void HandprintsGoOntoGrannyInTurnAndTheOldestFadesToMakeWay()
	{
		Play.Load("Chocolate");
		Play.Run("wait 0.5");
		HandprintsManager granny = Get<HandprintsManager>("Granny");
		ChocolateHandprint first = Get<ChocolateHandprint>("Handprint 1");
		Assert.False(first.GetComponent<Renderer>().enabled);
		// Three prints, at (0, 100), (10, 100) and (20, 100).
		for (int i = 0; i < 3; i++)
		{
			granny.AddHandprintAtLocalPosition(new Vector2(10f * i, 100f));
		}
		Play.Run("wait 1");
		Assert.Equal(ChocolateHandprint.State.kOnDress, first.state);
		Assert.True(first.GetComponent<Renderer>().enabled);
		// Once on the dress, alpha is about 0.6.
		Assert.InRange(first.GetComponent<tk2dSprite>().color.a, 0.59f, 0.61f);
		Assert.Equal(3, Play.Count("sound play Handprint01"));

		// A fourth print: the first, and oldest, fades out and comes back at the new spot.
		granny.AddHandprintAtLocalPosition(new Vector2(50f, -50f));
		Play.Run("wait 0.2");
		Assert.Equal(ChocolateHandprint.State.kFadingOut, first.state);
		// While fading, it stays where it was.
		Assert.Equal(new Vector3(0f, 100f, 0f), first.transform.localPosition);
		Play.Run("wait 1");
		Assert.Equal(ChocolateHandprint.State.kOnDress, first.state);
		Assert.Equal(new Vector3(50f, -50f, 0f), first.transform.localPosition);
		Play.NoErrors();
	}

	[Fact]
	public void FlowersSweepPastAndComeBackChangedAndASquashedOneSquelches()
	{
		Play.Load("Flowers");
		Play.Run("wait 0.1");
		Flower[] flowers = Get<FlowersManager>("Flowers").flowers;
		Assert.Equal(3, flowers.Length);
		Flower flower = flowers[1];
		// Squashed directly, not by touch.
		flower.Squash();
		Assert.True(Play.Printed("sound play SquishedFlowers"));
		Assert.Equal("squashed flower", flower.flowerSprite.GetComponent<tk2dSprite>().CurrentSprite.name);

		bool waited = false;
		// At most 50 steps of 0.1 s (5 s), until the flower has gone to WaitingToAppear and come
		// back to PassingBy.
		for (int i = 0; i < 50 && !(waited && flower.state == Flower.State.PassingBy); i++)
		{
			Play.Run("wait 0.1");
			waited |= flower.state == Flower.State.WaitingToAppear;
		}
		Assert.True(waited);
		Assert.Equal(Flower.State.PassingBy, flower.state); // back, from the far side, with a new flower
		Assert.False(flower.isSquashed);
		Assert.Contains(flower.flowerSprite.GetComponent<tk2dSprite>().CurrentSprite.name, flower.flowerSpriteName);
		Assert.InRange(flower.flowerSprite.transform.localPosition.y, 300f, 400f);
		float z = flower.transform.localEulerAngles.z;
		Assert.InRange(z, 30f, 40f);
		Play.Run("wait 0.5");
		// 20 less after 0.5 s means 40 degrees a second. Because z starts between 30 and 40, it
		// stays above 0 and does not wrap to near 360.
		Assert.InRange(flower.transform.localEulerAngles.z, z - 21f, z - 19f); // sweeping on at rotSpeed

		flowers[0].flowerToJump = true; // a jump flower: from its own list
		HashSet<string> seen = new HashSet<string>();
		// Every flower's sprite is sampled once a second for 60 s.
		for (int i = 0; i < 60; i++)
		{
			Play.Run("wait 1");
			foreach (Flower each in flowers)
			{
				seen.Add(each.flowerSprite.GetComponent<tk2dSprite>().CurrentSprite.name);
			}
		}
		Assert.Contains("rose", seen); // the last name of each list comes up too
		Assert.Contains("bluebell", seen);
		Play.NoErrors();
	}

	[Fact]
	public void TapPushesABalloonAndTheHangingOneFloatsIsDraggedAndItsStringFollows()
	{
		Play.Load("Balloons");
		Play.Run("wait 0.5");
		Rigidbody balloon = Get<Rigidbody>("Balloon");
		Play.Run("tap Balloon");
		Assert.InRange(balloon.velocity.magnitude, 149f, 451f); // an impulse of 300 at a random angle, plus half of it up
		Play.Run("wait 0.5");
		// The balloon has moved off (-600, 200).
		Assert.NotEqual(new Vector3(-600f, 200f, 0f), balloon.transform.position);

		// floating up on its 500 long string, tied at (300, -400): held there, straight above the tie
		Transform sphere = GameObject.Find("Balloon Sphere").transform;
		Transform knot = GameObject.Find("String Knot").transform;
		Play.Run("wait 4.5");
		// 500 above the tie at (300, -400) gives (300, 100).
		Assert.Equal(new Vector3(300f, 100f, 0f), sphere.position);
		Assert.Equal(sphere.position, knot.position);
		// (-100, -100) is 400 left of the tie and 300 above it, so it is 500 away, the string's
		// full length.
		Play.Run("drag 1324 868 924 668 0.5"); // pulled aside to (-100, -100), on the string's reach
		Assert.InRange(sphere.position.x, -101f, -99f);
		Play.Run("wait 2"); // let go, it swings back up on its string
		Assert.True(sphere.position.y > -80f && sphere.position.x > -80f);
		// Still 500 from the tie, give or take 1.
		Assert.InRange((sphere.position - new Vector3(300f, -400f, 0f)).magnitude, 499f, 501f);
		Assert.Equal(sphere.position, knot.position);

		Play.Run("tap Evdavio");
		Assert.Equal("jump", Anim("Evdavio"));
		Assert.Equal("jump", Anim("Evdavio Reflection"));
		Play.NoErrors();
	}

	[Fact]
	public void TiltingSwingsTheHingeAndThePumpkinFollowsIt()
	{
		Play.Load("Dangling");
		Transform hinge = GameObject.Find("Pumpkin Hinge").transform;
		Transform pumpkin = GameObject.Find("Pumpkin").transform;
		Play.Run("wait 1"); // held level: hangs still
		Assert.Equal(0f, hinge.localEulerAngles.z);
		// Hanging straight, the hinge is at 0 and the pumpkin at 180.
		Assert.Equal(180f, pumpkin.localEulerAngles.z);
		// A tilt of length 1: 0.8 squared plus 0.6 squared is 1.
		Play.Run("tilt 0.8 -0.6 0", "wait 1");
		float z = hinge.localEulerAngles.z;
		Assert.InRange(z, 10f, 90f);
		// The pumpkin stays 180 ahead of the hinge, within half a degree.
		Assert.InRange(pumpkin.localEulerAngles.z, 180f + z - 0.5f, 180f + z + 0.5f);

		// level again: it swings back down through hanging straight, about its pivot
		Play.Run("tilt 0 0 0");
		float least = 360f;
		for (int i = 0; i < 30; i++)
		{
			Play.Run("wait 0.1");
			// Measures the angle from 0 either way, so 350 counts as 10.
			float swing = Mathf.Min(hinge.localEulerAngles.z, 360f - hinge.localEulerAngles.z);
			Assert.True(swing < 90f);
			least = Mathf.Min(least, swing);
			// The hinge's local point (0, 1.5) stays within 0.1 of world (0, 301.5), so it turns
			// about that point.
			Assert.InRange((hinge.TransformPoint(new Vector3(0f, 1.5f, 0f)) - new Vector3(0f, 301.5f, 0f)).magnitude, 0f, 0.1f);
		}
		// At some point the swing passed within 5 degrees of straight down.
		Assert.True(least < 5f);
		Play.NoErrors();
	}
}
