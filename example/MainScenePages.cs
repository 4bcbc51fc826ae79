using UnityEngine;

// The book's pages: for each, only the things its SceneLoop reaches to enter and leave the page (and what those things
// reach in turn). The pages' play (taps, drags, holds) comes with later files, through the MorePageN methods.
public static partial class Scenes
{
	/// <summary>
	/// A partial method with no implementing part compiles away, together with its call and the
	/// evaluation of its arguments. So a page without a MorePageN still builds.
	/// </summary>
	static partial void MorePage1(SceneLoop_1 loop, GameObject content);
	static partial void MorePage2(SceneL2 loop, GameObject content);
	static partial void MorePage3(SceneLoop_3 loop, GameObject content);
	static partial void MorePage4(SceneLoop_4 loop, GameObject content);
	static partial void MorePage5(SceneLoop_5 loop, GameObject content);
	static partial void MorePage6(SceneLoop_6 loop, GameObject content);
	static partial void MorePage7(SceneLoop_7 loop, GameObject content);
	static partial void MorePage8(SceneLoop_8 loop, GameObject content);
	static partial void MorePage9(SceneLoop_9 loop, GameObject content);
	static partial void MorePage10(SceneLoop_10 loop, GameObject content);
	static partial void MorePage11(SceneLoop_End loop, GameObject content);

	// The train slides in with Evdavio and George aboard; Mrs Rabbit and Santa wait at the station.
	static void Page1(SceneLoop_1 loop, GameObject content)
	{
		GameObject train = Kit.Make("Train", content, 300f, -250f);
		Kit.Sprite(train, Color.white);
		loop.train = Kit.Add<Train>(train);
		loop.train.xStartPosition = -2500f;
		loop.train.xMoveTime = 4f;
		loop.train.charactersButton = Kit.Box(Kit.Make("CharactersButton", train, 0f, 100f), 700f, 400f);

		loop.Evdavio = Kit.Character("Evdavio", content, CharacterInformation.CharacterWho.Evdavio, 150f, -150f);
		loop.George = Kit.Character("George", content, CharacterInformation.CharacterWho.George, 450f, -150f);
		loop.MrsRabbit = Kit.Character("MrsRabbit", content, CharacterInformation.CharacterWho.MrsRabbit, -500f, -200f);
		loop.Santa = Kit.Character("Santa", content, CharacterInformation.CharacterWho.Santa, -800f, -200f);
		loop.jingle = Kit.Group("evdavio_jingle");
		MorePage1(loop, content);
	}

	// Santa's sack (its first presents, and where they sit), the toy tower and the dust cloud.
	static void Page2(SceneL2 loop, GameObject content)
	{
		GameObject sack = Kit.Make("PresentSack", content, -600f, -300f);
		loop.presentSack = Kit.Add<PresentSack>(sack);
		loop.presentSack.stackSfx = Kit.Group("present_stack");
		// Four slots step 80 up from y 100 (100, 180, 260, 340). A higher slot gets a lower
		// spriteLayer, from 10 down to 7.
		loop.presentSack.presentPositions = new PresentPosition[4];
		for (int i = 0; i < 4; i++)
		{
			PresentPosition position = Kit.Add<PresentPosition>(Kit.Make("PresentPosition " + (i + 1), sack, 0f, 100f + i * 80f));
			position.spriteLayer = 10 - i;
			loop.presentSack.presentPositions[i] = position;
		}
		// Six presents use the same steps, so the last two sit above the slots at 420 and 500.
		// Their sprites cycle present1, present2, present3, present1 and so on.
		for (int i = 0; i < 6; i++)
		{
			GameObject present = Kit.Make("Present " + (i + 1), sack, 0f, 100f + i * 80f);
			Kit.Sprite(present, Color.white).SetSprite("present" + (i % 3 + 1));
			Kit.Add<Present>(present);
		}

		GameObject tower = Kit.Make("ToyTower", content, 400f, -300f);
		loop.toyTowerManager = Kit.Add<ToyTowerManager>(tower);

		GameObject cloud = Kit.Make("DustCloud", content, 0f, -350f);
		loop.dustCloud = Kit.Add<DustCloud>(cloud);
		loop.dustCloud.animationController = Kit.Animated(cloud, "dustcloud idle");
		MorePage2(loop, content);
	}

	// The mixing bowl with its stir button, the rising pudding and its milk layer, the stirring, splashes and the water tap.
	static void Page3(SceneLoop_3 loop, GameObject content)
	{
		// These two characters are held by the mixing bowl only, not by the loop.
		Character evdavio = Kit.Character("Evdavio", content, CharacterInformation.CharacterWho.Evdavio, -500f, -150f);
		Character george = Kit.Character("George", content, CharacterInformation.CharacterWho.George, 500f, -150f);

		GameObject bowl = Kit.Make("MixingBowl", content, 0f, -250f);
		Kit.Box(bowl, 500f, 300f);
		loop.mixingBowlTap = Kit.Add<MxingBowlTap>(bowl);
		loop.mixingBowlTap.Evdavio = evdavio;
		loop.mixingBowlTap.George = george;
		GameObject stir = Kit.Make("StirButton", content, 0f, -550f);
		Kit.Box(stir, 250f, 250f);
		loop.tapButton = Kit.Add<TapButton>(stir);
		loop.mixingBowlTap.stirButton = stir;

		GameObject pudding = Kit.Make("Pudding", bowl, 0f, -100f);
		Kit.Sprite(pudding, Color.white);
		loop.risingPudding = Kit.Add<RisingPudding>(pudding);
		// The pudding's range runs from its start y of -100 up to 60 inside the bowl.
		loop.risingPudding.bottomPos = -100f;
		loop.risingPudding.topPos = 60f;
		SimpleSpriteAnimation stirred = StillFrames(pudding, "pudding");
		GameObject milk = Kit.Make("MilkLayer", pudding, 0f, 20f);
		loop.risingPudding.milkLayer = Kit.Sprite(milk, new Color(1f, 1f, 1f, 0.7f));
		loop.risingPudding.milkLayerSA = StillFrames(milk, "milk");

		GameObject swirl = Kit.Make("Swirl", bowl, 0f, 40f);
		loop.stirringSound = Kit.Add<StirringSound>(swirl);
		// The stirring sound plays the pudding's own held animation, made just above.
		loop.stirringSound.swirlingPuddingAnim = stirred;
		loop.stirringSound.stirFx = Kit.Add<LoopingSound>(swirl);
		loop.stirringSound.stirFx.soundId = Kit.Group("stirring");

		loop.splashBlobs = Kit.Add<SplashBlobs>(Kit.Make("SplashBlobs", bowl, 0f, 150f));
		loop.waterTap = Kit.Add<WaterTap>(Kit.Make("WaterTap", content, 800f, 0f));
		loop.waterTap.waterFlowing = Kit.Group("water_flowing");
		MorePage3(loop, content);
	}

	// A sprite animation held still (as the pudding's are until stirred).
	static SimpleSpriteAnimation StillFrames(GameObject go, string name)
	{
		SimpleSpriteAnimation animation = Kit.Add<SimpleSpriteAnimation>(go);
		animation.frameNames = new string[] { name + "1", name + "2", name + "3" };
		animation.timeTweenFrames = 10000f;
		animation.loop = true;
		return animation;
	}

	// The tree with the bauble manager on it (before the tree's script, so that the tree finds the baubles made), and the box.
	static void Page4(SceneLoop_4 loop, GameObject content)
	{
		GameObject tree = Kit.Make("ChristmasTree", content, 0f, 0f);
		Kit.Box(tree, 700f, 900f);
		loop.baubleManager = Kit.Add<BaubleManager>(Kit.Make("BaubleManager", tree, 0f, 0f));
		BaubleBox(loop, content, tree);
		Kit.Add<ChristmasTree>(tree).sparkleSound = Kit.Group("SFX_Sparkle_sound");
		Kit.Add<GameButton>(tree).sendTapMessageTo = tree;
		MorePage4(loop, content);
	}

	// The bedroom's darkness: curtains, light switch, the two dark overlays, the glowing eyes; the record player.
	static void Page5(SceneLoop_5 loop, GameObject content)
	{
		loop.Evdavio = Kit.Character("Evdavio", content, CharacterInformation.CharacterWho.Evdavio, -300f, -200f);
		loop.George = Kit.Character("George", content, CharacterInformation.CharacterWho.George, 300f, -200f);

		GameObject darkness = Kit.Make("DarknessController", content, 0f, 0f);
		DarknessController controller = Kit.Add<DarknessController>(darkness);
		controller.curtains = TwoStates("Curtains", content, 700f, 200f, "open", "closed");
		controller.lightSwitch = TwoStates("LightSwitch", content, -800f, 100f, "on", "off");
		// The two overlays are children of the darkness controller at z -5: total darkness at
		// alpha 0.9, and the window-open one at 0.6.
		controller.totalDarkness = DarkPanel("TotalDarkness", darkness, 0.9f);
		controller.windowOpen = DarkPanel("WindowOpenDarkness", darkness, 0.6f);
		// The eyes ride on the characters, 150 above each.
		controller.EvdavioEyes = Kit.Make("EvdavioEyes", loop.Evdavio.gameObject, 0f, 150f);
		Kit.Add<MeshRenderer>(controller.EvdavioEyes);
		controller.GeorgeEyes = Kit.Make("GeorgeEyes", loop.George.gameObject, 0f, 150f);
		Kit.Add<MeshRenderer>(controller.GeorgeEyes);
		controller.Evdavio = loop.Evdavio;
		controller.George = loop.George;
		loop.darknessController = controller;

		GameObject player = Kit.Make("RecordPlayer", content, 500f, -300f);
		loop.recordPlayer = Kit.Add<RecordPlayer>(player);
		loop.recordPlayer.anim = Kit.Animated(player, "record player idle");
		loop.recordPlayer.soundName = "record_player_music";
		MorePage5(loop, content);
	}

	// A thing tapped through two states, one child each; it tells itself (its Curtains or LightSwitch) of each change.
	static ChangeableGameObject TwoStates(string name, GameObject parent, float x, float y, string first, string second)
	{
		GameObject go = Kit.Make(name, parent, x, y);
		Kit.Box(go, 300f, 400f);
		return Changeable(go, go, null, first, second);
	}

	static FadePanel DarkPanel(string name, GameObject parent, float alpha)
	{
		GameObject go = Kit.Make(name, parent, 0f, 0f, -5f);
		Kit.Sprite(go, new Color(0f, 0f, 0.1f, alpha));
		FadePanel panel = Kit.Add<FadePanel>(go);
		panel.showHideTime = 1f;
		return panel;
	}

	// Santa flying by outside the window; and the night over the village at page 5's house (on its window), which lifts once
	// that house is shown again as the book comes out of it, and comes back on the way back to page 5.
	static void Page6(SceneLoop_6 loop, GameObject content)
	{
		GameObject santa = Kit.Make("FlyBySanta", content, -1500f, 500f);
		Kit.Sprite(santa, Color.white);
		loop.flyBySanta = Kit.Add<FlyBySanta>(santa);
		loop.flyBySanta.speed = 300f;
		loop.flyBySanta.hohohoSfx = Kit.Group("ho_ho_ho");
		// Index 4 is page 5, whose house is C; page 6 itself is inside house D.
		loop.houseModel = HouseModels[pageHouse[4]];
		// This night panel, at alpha 0.7, is a child of house C's window, so it moves with that
		// window.
		loop.darknessPanel = DarkPanel("Darkness", Windows[pageHouse[4]].gameObject, 0.7f);
		MorePage6(loop, content);
	}

	static void Page7(SceneLoop_7 loop, GameObject content)
	{
		MorePage7(loop, content);
	}

	// The sleigh over the forest, whose trees come from the "Christmas" pool; the snow drifts with the ride.
	static void Page8(SceneLoop_8 loop, GameObject content)
	{
		loop.snowFields = SnowFields;

		GameObject forestGo = Kit.Make("Forest", content, 0f, -300f);
		Forest forest = Kit.Add<Forest>(forestGo);
		// The tree to copy is a child of the forest itself, and the tree and the forest hold each
		// other.
		GameObject treePrefab = Kit.Make("Tree", forestGo, 0f, 0f);
		Tree tree = Kit.Add<Tree>(treePrefab);
		tree.sprite = Kit.Sprite(treePrefab, Color.white);
		tree.forest = forest;
		forest.treePrefab = treePrefab;
		forest.treeGapMin = 300f;
		forest.treeGapMax = 700f;
		forest.yRandomRange = 20f;
		forest.startCruiseSpeed = 600f;
		forest.cruiseSpeedIteration = 50f;
		forest.minCruiseSpeed = 300f;
		// Both speed and desiredSpeed begin at startCruiseSpeed, 600.
		forest.speed = 600f;
		forest.desiredSpeed = 600f;
		forest.acceleration = 200f;
		forest.crashSpeed = 100f;
		forest.scaleNormal = 1f;
		forest.scaleBig = 1.6f;
		// the first big tree reaches the sleigh after the camera has come out to the village
		forest.bigOneGapMin = 3000f;
		// Big trees come 3000 to 4500 apart, several times the normal gap of 300 to 700.
		forest.bigOneGapMax = 4500f;
		forest.snowFields = SnowFields;

		GameObject sleighGo = Kit.Make("Sleigh", content, -300f, 100f);
		Sleigh sleigh = Kit.Add<Sleigh>(sleighGo);
		sleigh.animationController = Kit.Animated(sleighGo, "sleigh ride");
		sleigh.jumpAnimName = "sleigh jump";
		sleigh.crashAnimName = "sleigh crash";
		sleigh.forest = forest;
		sleigh.sceneController = SceneController;
		// The sleigh and the forest point at each other, and both are also handed to the loop
		// below.
		forest.sleigh = sleigh;

		loop.forest = forest;
		loop.sleigh = sleigh;
		MorePage8(loop, content);
	}

	// Santa stuck in the chimney on the roof; the book's camera zooms in on him.
	static void Page9(SceneLoop_9 loop, GameObject content)
	{
		GameObject squeeze = Kit.Make("ChimneySqueeze", content, 200f, 100f);
		loop.santaSqueeze = Kit.Add<SantaSqueeze>(squeeze);
		// Santa is a child of the squeeze, 150 above it, and the same Character goes to both the
		// loop and the squeeze.
		loop.Santa = Kit.Character("Santa", squeeze, CharacterInformation.CharacterWho.Santa, 0f, 150f);
		loop.santaSqueeze.Santa = loop.Santa;
		loop.mainCam = MainCamera;
		MorePage9(loop, content);
	}

	// The racing track, standing still until held.
	static void Page10(SceneLoop_10 loop, GameObject content)
	{
		GameObject track = Kit.Make("RacingTrack", content, 0f, -200f);
		loop.racingTrack = Kit.Add<RacingTrack>(track);
		loop.racingTrack.myAnimation = Kit.Skeleton(track, "race track");
		// The looping animation drives the same skeleton as myAnimation, with the "race track
		// fast" clip.
		loop.racingTrack.loopingAnimation = Kit.Add<LoopingAnimation>(track);
		loop.racingTrack.loopingAnimation.skeletonAnimation = loop.racingTrack.myAnimation;
		loop.racingTrack.loopingAnimation.loopingAnim = "race track fast";
		MorePage10(loop, content);
	}

	static void Page11(SceneLoop_End loop, GameObject content)
	{
		loop.audioController = AudioController;
		loop.timeBeforeFadeOut = 12f;
		MorePage11(loop, content);
	}
}
