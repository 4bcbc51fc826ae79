/*
 * Wires pages 1 to 5 for play: each MorePage method takes a page's loop, whose fields already hold
 * the page's main objects, and its content object, and adds the tap targets, character voices and
 * animations, props and sprites those objects reach. Tappable, Voiced, Changeable and Prop build
 * the common pieces, and Voiced taps at priority 1 so characters win over the priority-0 buttons
 * that may overlap them. BaubleBox fills the static sparklePrefab and baubleFakes, and MorePage5
 * reads both to build its tree copy, so BaubleBox must have run before MorePage5.
 */
using UnityEngine;

// Pages 1 to 5 at play: what their scene file holds for the taps (GameButtons sending "OnTapMsg"), the drags and the
// characters, across the pages (C1) and the things that change when tapped (C2).
public static partial class Scenes
{
	// Tap target: TouchHandler taps the GameButton(s) of the highest priority under the finger.
	static GameButton Tappable(GameObject go, GameObject to, GameObject info = null, int priority = 0)
	{
		// sendTapMessageTo gets the tap message and tapMessageGO carries the optional extra object
		// (null if not given); priority defaults to 0.
		GameButton button = Kit.Add<GameButton>(go);
		button.sendTapMessageTo = to;
		button.tapMessageGO = info;
		button.priority = priority;
		return button;
	}

	// A character that answers a tap (to itself, unless told), with the voice groups its effects play.
	static Character Voiced(Character c, Character.TapCharacterEffect effect, GameObject to = null, GameObject info = null)
	{
		c.tapCharacterEffect = effect;
		CharacterInformation i = c.characterInformation;
		// The group names come from the object's name, so an object named "Santa" gets
		// "Santa_laugh" and "Santa_snort".
		i.sfxLaugh = new MasterAudioGroup[] { Kit.Group(c.name + "_laugh") };
		i.sfxSnort = new MasterAudioGroup[] { Kit.Group(c.name + "_snort") };
		// When no target is given the tap message goes to the character itself; MorePage1,
		// MorePage3 and MorePage4 pass the page loop's object so the loop hears the tap instead.
		Tappable(c.gameObject, to ?? c.gameObject, info, 1);
		return c;
	}

	// A thing tapped through its states (one child each, each with a sprite); listener is told each change.
	static ChangeableGameObject Changeable(GameObject go, GameObject listener, string sound, params string[] states)
	{
		// A box added earlier keeps its size; only an object without one gets the 200 by 200
		// default.
		if (go.GetComponent<BoxCollider>() == null)
		{
			Kit.Box(go, 200f, 200f);
		}
		foreach (string state in states)
		{
			// Each state child and its sprite are named after the object and the state in the
			// order given, so page 3's first ingredient gets "Chocolate full", "Chocolate pouring"
			// and "Chocolate empty".
			GameObject child = Kit.Make(go.name + " " + state, go, 0f, 0f);
			Kit.Sprite(child, Color.white).SetSprite(go.name + " " + state);
			Kit.Add<ChangeableGameObjectObject>(child);
		}
		ChangeableGameObject changeable = Kit.Add<ChangeableGameObject>(go);
		changeable.sendMessageOnChange = listener;
		// With no sound name, soundId stays null and no group is made.
		changeable.soundId = sound == null ? null : Kit.Group(sound);
		// The object taps itself, so ChangeableGameObject receives its own taps.
		Tappable(go, go);
		return changeable;
	}

	/// <summary>
	/// A sprite with a square box of the given side, placed at local (x, y) under its parent.
	/// </summary>
	static GameObject Prop(string name, GameObject parent, float x, float y, float size)
	{
		GameObject go = Kit.Make(name, parent, x, y);
		Kit.Sprite(go, Color.white);
		Kit.Box(go, size, size);
		return go;
	}

	static partial void MorePage1(SceneLoop_1 loop, GameObject content)
	{
		GameObject page = loop.gameObject;
		// The train's characters button reports its taps to the page loop, as both characters do
		// below.
		Tappable(loop.train.charactersButton.gameObject, page);
		foreach (Character c in new Character[] { loop.Evdavio, loop.George })
		{
			// Evdavio laughs and George jumps for joy; both share the same get-off-train and idle
			// animation names.
			Voiced(c, c == loop.Evdavio ? Character.TapCharacterEffect.Laugh : Character.TapCharacterEffect.JumpForJoy, page);
			c.characterInformation.animGetOutOfTrain = "sc1_get off train";
			c.characterInformation.animOffTrainIdle = "sc1_idle";
		}

		// the chimney toots and puffs smoke from the pool
		GameObject chimney = Prop("Chimney", loop.train.gameObject, -420f, 280f, 120f);
		SmokeEmitter emitter = Kit.Add<SmokeEmitter>(chimney);
		Tappable(chimney, chimney);
		// The puff is built once as a prefab and handed to the emitter as a transform; the chimney
		// gives the start point and content's transform is the puff parent.
		GameObject puff = Host.CreatePrefab("SmokePuff");
		SmokePuff smoke = Kit.Add<SmokePuff>(puff);
		smoke.sprite = Kit.Sprite(puff, Color.white);
		smoke.puffHeight = 450f;
		smoke.puffLag = 0.05f;
		smoke.xSlowdown = 0.95f;
		smoke.gradualFloatUp = 60f;
		smoke.startScale = 0.3f;
		smoke.maxScale = 1.2f;
		smoke.scaleLag = 0.05f;
		smoke.startAlphaDownTime = 1f;
		smoke.alphaDownSpeed = 0.05f;
		emitter.smokePuff = puff.transform;
		emitter.puffStartPosition = chimney.transform;
		emitter.train = loop.train;
		emitter.smokeParent = content.transform;

		// Mrs Rabbit turns her head after the train and blinks her own eyes; Santa chuckles now and then; a robin blinks
		CharacterInformation rabbit = loop.MrsRabbit.characterInformation;
		rabbit.animIdleLookLeft = "idle look left";
		rabbit.animIdleLookRight = "idle look right";
		rabbit.animLeftToRight = "look left to right";
		rabbit.animRightToLeft = "look right to left";
		HeadFollow head = Kit.Add<HeadFollow>(loop.MrsRabbit.gameObject);
		head.character = loop.MrsRabbit;
		head.objectToFollow = loop.train.gameObject;
		CharacterEyesController eyes = Kit.Add<CharacterEyesController>(loop.MrsRabbit.gameObject);
		// Both eyes and the fake eyes sit at height 180 in the rabbit, the eyes 30 either side of
		// centre (see Eye).
		eyes.fakeEyes = new GameObject[] { Kit.Make("FakeEyes", loop.MrsRabbit.gameObject, 0f, 180f) };
		eyes.leftEye = Eye("LeftEye", loop.MrsRabbit.gameObject, -30f);
		eyes.rightEye = Eye("RightEye", loop.MrsRabbit.gameObject, 30f);
		eyes.minBlinkGap = 1f;
		eyes.maxBlinkGap = 3f;

		OccasionalSoundEffect chuckle = Kit.Add<OccasionalSoundEffect>(loop.Santa.gameObject);
		// OccasionalSoundEffect takes the group's name string, not the group.
		chuckle.sfxName = Kit.Group("Santa_chuckle").name;
		chuckle.minTimeTweenSfx = 3f;
		chuckle.maxTimeTweenSfx = 6f;

		GameObject robin = Kit.Make("Robin", content, -900f, 300f);
		BlinkingThing blinking = Kit.Add<BlinkingThing>(robin);
		blinking.skeletonAnimation = Kit.Skeleton(robin, "robin idle");
		blinking.blinkAnimName = "robin blink";
		blinking.blinkMinGap = 1f;
		blinking.blinkMaxGap = 3f;
	}

	static CharacterEye Eye(string name, GameObject character, float x)
	{
		// The eye sits at (x, 180) in the character, with a sprite child as its lid, shut for 0.15
		// s a blink.
		CharacterEye eye = Kit.Add<CharacterEye>(Kit.Make(name, character, x, 180f));
		eye.blink = Kit.Make(name + " Lid", eye.gameObject, 0f, 0f);
		Kit.Sprite(eye.blink, Color.white);
		eye.lidsClosedDuration = 0.15f;
		return eye;
	}

	static partial void MorePage2(SceneL2 loop, GameObject content)
	{
		// The sack gets the tower manager and its own box, and taps itself.
		loop.presentSack.toyTowerManager = loop.toyTowerManager;
		Kit.Box(loop.presentSack.gameObject, 300f, 400f);
		Tappable(loop.presentSack.gameObject, loop.presentSack.gameObject);

		// one toy-tower place for each present, stacked; tapping any of them shakes the tower
		Kit.Add<BoomShake>(loop.toyTowerManager.gameObject);
		// Place i sits at height i * 90, so the six span 0 to 450, each a 150 square; all their
		// taps go to the manager.
		for (int i = 0; i < 6; i++)
		{
			GameObject place = Prop("ToyTower " + (i + 1), loop.toyTowerManager.gameObject, 0f, i * 90f, 150f);
			Kit.Add<ToyTower>(place);
			Tappable(place, loop.toyTowerManager.gameObject);
		}
		// The dust cloud gets a 300 by 200 box and answers its own taps.
		Kit.Box(loop.dustCloud.gameObject, 300f, 200f);
		Tappable(loop.dustCloud.gameObject, loop.dustCloud.gameObject);

		// Santa's ho ho ho (his hat plays along), Evdavio's Christmas wish
		Character santa = Voiced(Kit.Character("Santa", content, CharacterInformation.CharacterWho.Santa, -200f, -100f),
			Character.TapCharacterEffect.SayHoHoHo);
		santa.characterInformation.sfxHoHoHo = Kit.Group("Santa_ho_ho_ho");
		// Santa gets two ho-ho-ho groups, one plain and one for the present.
		santa.characterInformation.sfxHoHoHo_Present = Kit.Group("Santa_ho_ho_ho_present");
		ExtraAnimatedParts hat = Kit.Add<ExtraAnimatedParts>(Kit.Make("Hat", santa.gameObject, 0f, 250f));
		hat.skeletonAnimation = Kit.Skeleton(hat.gameObject, "idle");
		// The hat, placed 250 above Santa, is his only extra animated part.
		santa.extraAnimatedParts = new ExtraAnimatedParts[] { hat };
		Character evdavio = Voiced(Kit.Character("Evdavio", content, CharacterInformation.CharacterWho.Evdavio, 800f, -150f),
			Character.TapCharacterEffect.SayChristmasWish);
		evdavio.characterInformation.animSayChristmasWish = "sc2_christmas wish";
		evdavio.characterInformation.sfxChristmasWish = Kit.Group("Evdavio_christmas_wish");

		// toys: a parrot, a reindeer, a snowman that blinks
		GameObject parrot = Prop("Parrot", content, -850f, 250f, 200f);
		PollyParrot polly = Kit.Add<PollyParrot>(parrot);
		polly.animationController = Kit.Animated(parrot, "parrot idle");
		polly.squawkSfx = Kit.Group("Parrot_squawk");
		polly.flapSfx = Kit.Group("Parrot_flap");
		Tappable(parrot, parrot);
		GameObject reindeer = Prop("ToyReindeer", content, 850f, 300f, 200f);
		Kit.Add<ReinDeer>(reindeer).sfx = Kit.Group("Reindeer_bells");
		Tappable(reindeer, reindeer);
		GameObject snowman = Kit.Make("Snowman", content, 600f, 350f);
		AnimatedThing thing = Kit.Add<AnimatedThing>(snowman);
		thing.skeletonAnimation = Kit.Skeleton(snowman, "snowman idle");
		thing.blinkMinGap = 1f;
		thing.blinkMaxGap = 3f;
	}

	static partial void MorePage3(SceneLoop_3 loop, GameObject content)
	{
		GameObject page = loop.gameObject;
		MxingBowlTap bowl = loop.mixingBowlTap;
		Tappable(bowl.gameObject, bowl.gameObject);
		Tappable(loop.tapButton.gameObject, loop.tapButton.gameObject);
		// Both report taps to the page, each naming itself as the extra object, so the loop can
		// tell who was tapped.
		Voiced(bowl.Evdavio, Character.TapCharacterEffect.Scene3, page, bowl.Evdavio.gameObject);
		Voiced(bowl.George, Character.TapCharacterEffect.SayMakeAWish, page, bowl.George.gameObject);

		StirPudding stir = Kit.Add<StirPudding>(bowl.gameObject);
		stir.splashBlobs = loop.splashBlobs;
		stir.risingPudding = loop.risingPudding;
		stir.evdavio = bowl.Evdavio;
		stir.george = bowl.George;
		// Each child gets its own spoon skeleton, which StirPudding drives with the pudding.
		stir.evdavioSpoon = Kit.Skeleton(bowl.Evdavio.gameObject, "spoon");
		stir.georgeSpoon = Kit.Skeleton(bowl.George.gameObject, "spoon");
		stir.tapButton = loop.tapButton;
		stir.puddingAnim = loop.stirringSound.swirlingPuddingAnim;
		stir.milkLayer = loop.risingPudding.milkLayerSA;
		GameObject splash = Kit.Make("ChocSplash", bowl.gameObject, 0f, 120f);
		Kit.Sprite(splash, Color.white);
		stir.chocSplash = StillFrames(splash, "splash");
		// The splash frames play once at 0.1 s each, and the splash starts hidden.
		stir.chocSplash.loop = false;
		stir.chocSplash.timeTweenFrames = 0.1f;
		splash.SetActive(false);
		stir.animSpeedMin = 0.5f;
		stir.animSpeedMax = 3f;
		stir.puddingAnimSpeedMin = 0.14f;
		stir.puddingAnimSpeedMax = 0.01f;
		stir.timeTweenSplashedMin = 0.5f;
		stir.timeTweenSplashedMax = 1.5f;
		for (int i = 0; i < 3; i++)
		{
			// Three blobs sit at x of -150, 0 and 150 under splashBlobs.
			Kit.Sprite(Kit.Make("SplashBlob " + (i + 1), loop.splashBlobs.gameObject, -150f + i * 150f, 0f), Color.white);
		}

		// each pour raises the pudding (two from each, then it is empty); the milk shows as a layer
		Kit.Add<Pudding>(loop.risingPudding.gameObject);
		string[] ingredients = { "Chocolate", "Sugar", "Flour", "Milk Carton" };
		for (int i = 0; i < ingredients.Length; i++)
		{
			// Ingredient i sits at x = -850 + 250 * i, so at -850, -600, -350 and -100, 350 high;
			// each tells the rising pudding its changes and stops once it reaches its last state.
			Changeable(Kit.Make(ingredients[i], content, -850f + i * 250f, 350f), loop.risingPudding.gameObject, "pour", "full", "pouring", "empty")
				.stopWhenDone = true;
		}
		// The water tap has two states and uses its own collider if it already has one.
		Changeable(loop.waterTap.gameObject, loop.waterTap.gameObject, "tap_squeak", "off", "on");
	}

	// A bauble as its prefab has it (a glass bauble with its sparkle patch), or a copy's bauble.
	static Bauble MakeBauble(GameObject go, GameObject sparkle)
	{
		// Used both for the bauble prefab and for page 5's copies; the 80 box matches the radius
		// sphere's 80 scale below.
		Kit.Box(go, 80f, 80f);
		Bauble bauble = Kit.Add<Bauble>(go);
		bauble.sprite = Kit.Sprite(Kit.Make("Sprite", go, 0f, -40f), Color.white);
		bauble.dangle = Kit.Add<BoomShake>(go);
		bauble.gravity = -1.5f;
		bauble.floorLevel = -650f;
		// The mask holds only the hang-point layer; if that layer is 12, the mask is 1 << 12 =
		// 4096.
		bauble.raycastLayers = 1 << HangLayer;
		SparklePatch patch = Kit.Add<SparklePatch>(Kit.Make("SparklePatch", go, 0f, -40f));
		patch.sparklePrefab = sparkle;
		patch.radiusSphere = Kit.Make("Radius", patch.gameObject, 0f, 0f);
		patch.radiusSphere.transform.localScale = new Vector3(80f, 80f, 80f);
		patch.sparkleChance = 4;
		patch.baubleSprite = bauble.sprite;
		bauble.sparklePatch = patch;
		return bauble;
	}

	/// <summary>
	/// Kit.Layer is called again each time this is read.
	/// </summary>
	static int HangLayer { get { return Kit.Layer("HangPoints", 12); } }

	/// <summary>
	/// Set by BaubleBox and read by MorePage5's tree copy.
	/// </summary>
	static GameObject sparklePrefab;
	static BaubleFake[] baubleFakes;

	// The box of 18 decorations: a tap hangs the next; a dragged one hangs on a hang point or falls.
	static void BaubleBox(SceneLoop_4 loop, GameObject content, GameObject tree)
	{
		sparklePrefab = Host.CreatePrefab("Sparkle");
		Kit.Sprite(sparklePrefab, Color.white);
		Sparkle sparkle = Kit.Add<Sparkle>(sparklePrefab);
		sparkle.rotSpeedMin = 50f;
		sparkle.rotSpeedMax = 150f;
		sparkle.durationMin = 0.5f;
		sparkle.durationMax = 1f;
		sparkle.scaleMultiplierMin = 0.5f;
		sparkle.scaleMultiplierMax = 1f;

		GameObject prefab = Host.CreatePrefab("Bauble");
		// The prefab takes the content's layer rather than the hang-point layer its raycasts look
		// for.
		prefab.layer = content.layer;
		MakeBauble(prefab, sparklePrefab);
		DraggableThing drag = Kit.Add<DraggableThing>(prefab);
		drag.fingerUpMessage = prefab;
		// The manager keeps the prefab's Bauble component, added by MakeBauble above.
		loop.baubleManager.baublePrefab = prefab.GetComponent<Bauble>();

		baubleFakes = new BaubleFake[18];
		Bauble.BaubleType[] types = { Bauble.BaubleType.Bauble, Bauble.BaubleType.TinselEtc, Bauble.BaubleType.Bauble, Bauble.BaubleType.Lights };
		for (int i = 0; i < 18; i++)
		{
			// Column i % 4 gives offsets -1.5 to 1.5 times 150, shrunk by 1 - i / 20, and row i /
			// 4 drops 130 each; for i = 5: x = -0.5 * 150 * 0.75 = -56.25 and y = 250 - 130 = 120.
			float x = (i % 4 - 1.5f) * 150f * (1f - i / 20f);
			float y = 250f - (i / 4) * 130f;
			GameObject fake = Kit.Make("BaubleFake " + (i + 1), loop.baubleManager.gameObject, x, y);
			BaubleFake f = Kit.Add<BaubleFake>(fake);
			f.sprite = Kit.Sprite(fake, Color.white);
			// Index 17 is the Star; the rest use "Bauble1" to "Bauble8" by i % 8 + 1 and cycle
			// through the four types by i % 4.
			f.sprite.SetSprite(i == 17 ? "Star" : "Bauble" + (i % 8 + 1));
			f.baubleType = i == 17 ? Bauble.BaubleType.Star : types[i % 4];
			baubleFakes[i] = f;
			// Each fake gets a hang point at the same (x, y) under the tree, on the layer the
			// bauble's raycast mask selects.
			GameObject hang = Kit.Make("HangPoint " + (i + 1), tree, x, y);
			hang.layer = HangLayer;
			Kit.Box(hang, 100f, 100f);
		}

		GameObject box = Prop("DecorationBox", content, -700f, -450f, 300f);
		Kit.Add<DecorationBox>(box);
		// Taps on the box go to the page loop.
		Tappable(box, loop.gameObject);
	}

	static GlowingLights TreeLights(GameObject tree)
	{
		GlowingLights lights = Kit.Add<GlowingLights>(Kit.Make("TreeLights", tree, 0f, 0f));
		for (int i = 0; i < 6; i++)
		{
			// Three columns at x -120, 0 and 120, stepping 70 down from 200; the sprite starts at
			// alpha 0 and the colour cycles through the enum's first four values.
			GameObject light = Kit.Make("GlowingLight " + (i + 1), lights.gameObject, (i % 3 - 1) * 120f, 200f - i * 70f);
			Kit.Sprite(light, new Color(1f, 0.8f, 0.3f, 0f));
			Kit.Add<GlowingLight>(light).colour = (GlowingLight.Colour)(i % 4);
		}
		return lights;
	}

	static partial void MorePage4(SceneLoop_4 loop, GameObject content)
	{
		// The lights go under the bauble manager's parent, taken as the tree.
		loop.myGlowingLights = TreeLights(loop.baubleManager.transform.parent.gameObject);
		Voiced(Kit.Character("Evdavio", content, CharacterInformation.CharacterWho.Evdavio, 650f, -150f), Character.TapCharacterEffect.Scene4)
			.simpleAnim = "sc4_animate";
	}

	static partial void MorePage5(SceneLoop_5 loop, GameObject content)
	{
		DarknessController darkness = loop.darknessController;
		// Curtains and light switch share the one darkness controller.
		Kit.Add<Curtains>(darkness.curtains.gameObject).darknessController = darkness;
		Kit.Add<LightSwitch>(darkness.lightSwitch.gameObject).darknessController = darkness;
		Kit.Box(loop.recordPlayer.gameObject, 300f, 250f);
		Tappable(loop.recordPlayer.gameObject, loop.recordPlayer.gameObject);

		Voiced(loop.Evdavio, Character.TapCharacterEffect.GoToSleep);
		loop.Evdavio.characterInformation.animSleepIdle = "sc5_sleep idle";
		loop.Evdavio.characterInformation.sfxSnore = Kit.Group("Evdavio_snore");
		Voiced(loop.George, Character.TapCharacterEffect.SayGoodnight);

		// the wall: a clock, a picture tapped through its sprites, a lamp tapped on and off, a mirror showing them
		GameObject clock = Prop("Clock", content, -400f, 450f, 200f);
		// Clock taps go to the ClockHand child, not the clock.
		Tappable(clock, Kit.Add<ClockHand>(Kit.Make("ClockHand", clock, 0f, 0f)).gameObject);
		GameObject picture = Prop("Picture", content, 0f, 450f, 250f);
		ChangeableSprite changing = Kit.Add<ChangeableSprite>(picture);
		changing.sprite = picture.GetComponent<tk2dSprite>();
		changing.spriteNames = new string[] { "picture1", "picture2", "picture3" };
		// The picture starts on its first name and stops at the last, since isLooping is off.
		changing.sprite.SetSprite("picture1");
		changing.sfx = Kit.Group("picture_flip");
		changing.isLooping = false;
		Tappable(picture, picture);
		GameObject lamp = Prop("LampGlow", content, -650f, 0f, 200f);
		// The lamp's alpha of 0.8 is set before OnOffSprite is added with takeMaxFromStartingAlpha
		// on.
		lamp.GetComponent<tk2dSprite>().color = new Color(1f, 0.9f, 0.5f, 0.8f);
		OnOffSprite glow = Kit.Add<OnOffSprite>(lamp);
		glow.fadeSpeed = 2f;
		glow.takeMaxFromStartingAlpha = true;
		glow.isOn = true;
		Tappable(lamp, lamp);
		GameObject mirror = Kit.Make("Mirror", content, 850f, 400f);
		ReferToChangeableObject curtainsSeen = Kit.Add<ReferToChangeableObject>(Kit.Make("MirrorCurtains", mirror, 0f, 0f));
		Kit.Sprite(curtainsSeen.gameObject, Color.white);
		// The mirror's curtains refer to the real curtains, and its picture shares the real
		// picture's sprite.
		curtainsSeen.changeableObject = darkness.curtains;
		MirrorSprite pictureSeen = Kit.Add<MirrorSprite>(Kit.Make("MirrorPicture", mirror, 0f, 100f));
		Kit.Sprite(pictureSeen.gameObject, Color.white);
		pictureSeen.sprite = changing.sprite;

		// the decorated tree of page 4, seen here: copies of its glass baubles, sparkling
		GameObject tree = Kit.Make("TreeCopy", content, 450f, 100f);
		tree.transform.localScale = new Vector3(0.5f, 0.5f, 1f);
		Kit.Add<SparklesManager>(tree);
		// Stepping by 2 copies fakes 0, 2 up to 16, nine in all; fake 17, the Star, is never
		// copied.
		for (int i = 0; i < baubleFakes.Length; i += 2)
		{
			BaubleCopy copy = Kit.Add<BaubleCopy>(Kit.Make("BaubleCopy " + (i + 1), tree, 0f, 0f));
			copy.sprite = Kit.Sprite(copy.gameObject, Color.white);
			copy.baubleToCopy = baubleFakes[i];
			// The copy's bauble collider is disabled so tap rays pass through it.
			MakeBauble(Kit.Make("Bauble", copy.gameObject, 0f, 0f), sparklePrefab).GetComponent<BoxCollider>().enabled = false;
		}
	}
}
