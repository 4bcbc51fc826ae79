using UnityEngine;

// The mini-scenes, whose scene files are not in this repository: HenHouse, EasterEgg, Chocolate, Flowers, Balloons,
// Dangling. Each holds what its scripts reach, built from the project's own classes, on the storybook's touch rig.
// Screen pixels map 1:1 onto these scenes (the camera at the origin, 768 high each way): world (x, y) is seen at
// screen (x + 1024, y + 768), which is also TouchHandler's GUI position for that point.
public static partial class Scenes
{
	public static void RegisterMiniScenes()
	{
		Host.RegisterScene("HenHouse", BuildHenHouse);
		Host.RegisterScene("EasterEgg", BuildEasterEgg);
		Host.RegisterScene("Chocolate", BuildChocolate);
		Host.RegisterScene("Flowers", BuildFlowers);
		Host.RegisterScene("Balloons", BuildBalloons);
		Host.RegisterScene("Dangling", BuildDangling);
	}

	// What TouchHandler reaches on a finger down and up: the SceneController (at the home screen it hands on its main
	// CameraController, whose camera the taps are raycast through; here also the GUI and sky camera) and the MainLoop it
	// finds (isPaused, state). MainLoop is disabled: the storybook's menu and pages it would start are not in these scenes.
	static Camera MiniRig()
	{
		Kit.BeginScene();
		Camera camera = Kit.MakeCamera("Main Camera", null, 0f, 0f, -1000f, ~0);
		CameraController cameraController = Kit.Add<CameraController>(camera.gameObject);
		cameraController.cameraTk2d = Kit.Add<tk2dCamera>(camera.gameObject);
		SceneController sceneController = Kit.Add<SceneController>(Kit.Make("SceneController", null, 0f, 0f));
		sceneController.mainCameraController = cameraController;
		cameraController.sceneController = sceneController;

		MainLoop mainLoop = Kit.Add<MainLoop>(Kit.Make("MainLoop", null, 0f, 0f));
		mainLoop.cameraController = cameraController;
		mainLoop.enabled = false;

		GameObject go = Kit.Make("FingerGestures", null, 0f, 0f);
		Kit.Add<FingerGestures>(go);
		TouchHandler touch = Kit.Add<TouchHandler>(go);
		touch.mainCam = touch.guiCam = touch.skyCamera = camera;
		touch.cameraController = cameraController;
		touch.sceneController = sceneController;
		touch.tapRadius = 20f;
		touch.dragOffsetMinForChangeScene = 300f;
		return camera;
	}

	// A collider that TouchHandler's tap reaches, sending OnTapMsg to the object (its GameButton).
	static GameButton Tappable(GameObject go, float width, float height)
	{
		if (go.GetComponent<BoxCollider>() == null)
		{
			Kit.Box(go, width, height);
		}
		GameButton button = Kit.Add<GameButton>(go);
		button.sendTapMessageTo = go;
		return button;
	}

	// Stands in for these scenes' page loops (not in this repository): as the scene starts, they set their things up.
	static void SetUpAtStart(params GameObject[] things)
	{
		Kit.Add<MiniSceneStart>(Kit.Make("Scene Start", null, 0f, 0f)).things = things;
	}

	// G5: hens to drag and drop (two with shadows made two ways), chicks coming down the steps, and the hen-house camera.
	public static void BuildHenHouse()
	{
		Camera camera = MiniRig();
		GameObject house = Kit.Make("Hen House", null, 0f, 0f);
		HenHouseCameraController henHouseCamera = Kit.Add<HenHouseCameraController>(camera.gameObject);
		henHouseCamera.henHouseScene = house;
		henHouseCamera.lag = 0.1f;
		henHouseCamera.maxMoveSpeed = 70f;
		henHouseCamera.dragMin = -300f;
		henHouseCamera.dragMax = 300f;

		Chicken hen = Hen("Hen", house, 300f, -300f);
		GameObject shadow = Kit.Make("Hen Shadow", hen.gameObject, 0f, -52f);
		ChickenShadowSimple simple = Kit.Add<ChickenShadowSimple>(shadow);
		simple.chicken = hen;
		simple.chickenSprite = hen.animatedThing.skeletonAnimation.gameObject;
		simple.shadowSprite = Kit.Sprite(shadow, Color.white);

		Chicken brownHen = Hen("Brown Hen", house, 650f, -300f);
		ChickenShadow bone = Kit.Add<ChickenShadow>(brownHen.gameObject);
		bone.skeletonAnimation = brownHen.animatedThing.skeletonAnimation;
		bone.chicken = brownHen;
		GameObject brownShadow = Kit.Make("Brown Hen Shadow", house, 650f, -352f);
		Kit.Add<ChickenShadowSkeleto>(bone.skeletonAnimation.gameObject).shadow = brownShadow.transform;

		GameObject[] stairs = new GameObject[5];
		for (int i = 0; i < stairs.Length; i++)
		{
			stairs[i] = Kit.Make("Step " + (i + 1), house, -600f + 100f * i, 60f - 60f * i);
		}
		GameObject chicksGo = Kit.Make("Chicks", house, 0f, 0f);
		ChicksManager chicks = Kit.Add<ChicksManager>(chicksGo);
		for (int i = 0; i < 3; i++)
		{
			bool first = i == 0;
			GameObject go = Kit.Make("Chick " + (i + 1), chicksGo, first ? -400f : -750f, first ? -60f : 120f);
			Tappable(go, 80f, 80f);
			Chick chick = Kit.Add<Chick>(go);
			chick.chicksManager = chicks;
			chick.state = first ? Chick.State.StandingOnSteps : Chick.State.HiddenInHenHouse;
			chick.skeletonAnimation = Kit.Skeleton(go, "idle no shadow");
			chick.stairs = stairs;
			chick.xHopSpeed = 150f;
			chick.startJumpVelocity = 6f;
			chick.gravity = 0.6f;
			chick.walkSpeed = 4f;
			chick.minTimeTweenMoves = 1f;
			chick.maxTimeTweenMoves = 3f;
			BlinkingThing blink = Kit.Add<BlinkingThing>(go);
			blink.skeletonAnimation = chick.skeletonAnimation;
			blink.blinkAnimName = "chick blink";
		}
		SetUpAtStart(chicksGo);
	}

	static Chicken Hen(string name, GameObject parent, float x, float y)
	{
		GameObject go = Kit.Make(name, parent, x, y);
		Kit.Box(go, 200f, 200f);
		DraggableThing drag = Kit.Add<DraggableThing>(go);
		drag.dontDragBelowStartLevel = true;
		drag.fingerDownMessage = drag.fingerUpMessage = go;
		AnimatedThing animated = Kit.Add<AnimatedThing>(go);
		animated.skeletonAnimation = Kit.Skeleton(go, "hen idle");
		animated.blinkMinGap = 2f;
		animated.blinkMaxGap = 5f;
		Chicken hen = Kit.Add<Chicken>(go);
		hen.animatedThing = animated;
		hen.gravity = -2f;
		hen.bounce = 0.5f;
		hen.minTimeTweenMoves = 2f;
		hen.maxTimeTweenMoves = 4f;
		hen.maxDistanceFromDropPoint = 150f;
		return hen;
	}

	// G6: the big egg to tap, and the overlay that darkens as the cloud (dragged) covers the sun.
	public static void BuildEasterEgg()
	{
		MiniRig();
		GameObject go = Kit.Make("Big Egg", null, 0f, -100f);
		Tappable(go, 500f, 600f);
		Egg egg = Kit.Add<Egg>(go);
		egg.skeletonAnimation = Kit.Skeleton(go, "egg idle");
		Kit.Add<EggAnimation>(go).skeletonAnimation = egg.skeletonAnimation;

		GameObject sun = Kit.Make("Sun", null, 600f, 500f);
		GameObject cloud = Kit.Make("Cloud", null, -600f, 500f);
		Kit.Box(cloud, 300f, 200f);
		Kit.Add<DraggableThing>(cloud);
		GameObject overlay = Kit.Make("Overlay", null, 0f, 0f, -5f);
		Kit.Sprite(overlay, new Color(0f, 0f, 0f, 0f));
		FadingPlane plane = Kit.Add<FadingPlane>(overlay);
		plane.sun = sun;
		plane.cloud = cloud;
		plane.minDist = 100f;
		plane.maxDist = 600f;
		plane.minDark = 0.6f;
		plane.maxDark = 0f;
	}

	// G7: Evdavio peels and bites his chocolate egg, George licks the chocolate off his face, Daddy's face is rubbed
	// clean, and chocolate handprints go onto Granny.
	public static void BuildChocolate()
	{
		MiniRig();
		Character evdavio = Kit.Character("Evdavio", null, CharacterInformation.CharacterWho.Evdavio, -600f, -200f);
		Tappable(evdavio.gameObject, 300f, 500f);
		evdavio.tapCharacterEffect = Character.TapCharacterEffect.PeelEgg;
		ChocolateInfo(evdavio);
		GameObject eggGo = Kit.Make("Chocolate Egg", evdavio.gameObject, 100f, 0f);
		PeelableEgg egg = Kit.Add<PeelableEgg>(eggGo);
		egg.numTapsToUnpeel = 5;
		egg.eggSprite = Kit.Sprite(eggGo, Color.white);
		egg.wrapper = Kit.Add<tk2dClippedSprite>(Kit.Make("Foil", eggGo, 0f, 0f));
		egg.eggAnimNames = new[] { "egg whole", "egg bite 1", "egg bite 2", "egg bite 3", "egg bite 4" };
		GameObject peel = Kit.Make("Foil Peel", eggGo, 0f, 0f);
		Kit.Sprite(peel, Color.white);
		egg.wrapperAnim = Kit.Add<Wrapper>(peel);
		egg.wrapperAnim.animSpeed = 0.1f;
		egg.wrapperAnim.topPos = Kit.Make("Foil Top", eggGo, 0f, 80f);
		egg.wrapperAnim.bottomPos = Kit.Make("Foil Bottom", eggGo, 0f, -80f);
		evdavio.peelableEgg = egg;

		Character george = Kit.Character("George", null, CharacterInformation.CharacterWho.George, -100f, -200f);
		Tappable(george.gameObject, 300f, 500f);
		george.tapCharacterEffect = Character.TapCharacterEffect.LickChocolateOffFace;
		ChocolateInfo(george);

		Character daddy = Kit.Character("Daddy", null, CharacterInformation.CharacterWho.Daddy, 400f, -200f);
		daddy.tapCharacterEffect = Character.TapCharacterEffect.DoNothing;
		ChocolateInfo(daddy);
		GameObject face = Kit.Make("Daddy Face", daddy.gameObject, 0f, 150f);
		Kit.Box(face, 200f, 200f);
		RubbableArea rub = Kit.Add<RubbableArea>(face);
		rub.numStages = 4;
		rub.rubMeterLimitToPassStage = 1f;
		rub.rubMeterSpeed = 2f;
		rub.minDistanceForRegisterMovement = 5f;
		rub.sendMessageTo = daddy.gameObject;
		rub.guiLocalPositionObject = daddy.gameObject;
		rub.who = daddy;

		GameObject granny = Kit.Make("Granny", null, 800f, 0f);
		Kit.Add<HandprintsManager>(granny);
		GameObject[] handprints = new GameObject[3];
		for (int i = 0; i < handprints.Length; i++)
		{
			handprints[i] = Kit.Make("Handprint " + (i + 1), granny, 0f, 0f);
			Kit.Sprite(handprints[i], Color.white);
			Kit.Add<ChocolateHandprint>(handprints[i]);
		}
		SetUpAtStart(evdavio.gameObject, george.gameObject, daddy.gameObject, face, peel, handprints[0], handprints[1], handprints[2]);
	}

	static void ChocolateInfo(Character character)
	{
		CharacterInformation info = character.characterInformation;
		info.animIdleLookLeft = "idle look left";
		info.animLickChocolate = "lick chocolate";
		info.animEggPeelReact = "egg peel react";
		info.animRubOffChocolate = new[] { "rub off chocolate 1", "rub off chocolate 2", "rub off chocolate 3" };
		info.sfxYummy = "yummy";
		Voice(character);
	}

	// What PlayLaughOrSnort picks from.
	static void Voice(Character character)
	{
		character.characterInformation.sfxLaugh = new[] { Kit.Group("laugh") };
		character.characterInformation.sfxSnort = new[] { Kit.Group("snort") };
	}

	// G8: the money box's flowers, sweeping past on their stems.
	public static void BuildFlowers()
	{
		MiniRig();
		GameObject go = Kit.Make("Flowers", null, 0f, -700f);
		FlowersManager manager = Kit.Add<FlowersManager>(go);
		manager.numFlowers = 3;
		manager.spriteDistMin = 300f;
		manager.spriteDistMax = 400f;
		manager.spriteDistJumpFlower = 350f;
		manager.minTimeWaitingOffScreen = 0.5f;
		manager.maxTimeWaitingOffScreen = 1.5f;
		manager.rotMin = -40f;
		manager.rotMax = 40f;
		manager.rotSpeed = 40f;
		GameObject flowerGo = Kit.Make("Flower", go, 0f, 0f);
		Flower flower = Kit.Add<Flower>(flowerGo);
		flower.flowerManager = manager;
		flower.flowerSprite = Kit.Make("Flower Sprite", flowerGo, 0f, 350f);
		Kit.Sprite(flower.flowerSprite, Color.white);
		flower.flowerSpriteName = new[] { "daisy", "tulip", "rose" };
		flower.jumpFlowerSpriteName = new[] { "sunflower", "bluebell" };
		flower.squahsedFlowerSpriteName = "squashed flower";
		manager.flowerObject = flowerGo;
	}

	// G9: a balloon to tap, the hanging balloon on its string, and a character with its reflection.
	public static void BuildBalloons()
	{
		MiniRig();
		GameObject go = Kit.Make("Balloon", null, -600f, 200f);
		Tappable(go, 200f, 250f);
		Balloon balloon = Kit.Add<Balloon>(go);
		balloon.rigid = Kit.Add<Rigidbody>(go);
		balloon.rigid.useGravity = false;
		balloon.tapForceMultiplier = 300f;

		GameObject hanging = Kit.Make("Hanging Balloon", null, 0f, 0f);
		BalloonWithString withString = Kit.Add<BalloonWithString>(hanging);
		withString.floatUpMultiplier = 1f;
		withString.sphereObject = Kit.Make("Balloon Sphere", hanging, 300f, 100f);
		Kit.Box(withString.sphereObject, 200f, 250f);
		Kit.Add<Rigidbody>(withString.sphereObject);
		DraggableThing drag = Kit.Add<DraggableThing>(withString.sphereObject);
		drag.fingerDownMessage = drag.fingerUpMessage = hanging;
		// The string's knot follows the balloon; the balloon is hinged on the string's end, which is tied down below it.
		GameObject knot = Kit.Make("String Knot", hanging, 300f, -25f);
		Kit.Add<StringJoint>(knot);
		Kit.Add<FollowBalloon>(knot).balloon = withString.sphereObject;
		GameObject end = Kit.Make("String End", hanging, 300f, -400f);
		Kit.Add<StringJoint>(end);
		HingeJoint onString = Kit.Add<HingeJoint>(withString.sphereObject);
		onString.connectedBody = Kit.Add<Rigidbody>(end);
		onString.connectedBody.isKinematic = true;
		onString.anchor = new Vector3(0f, -500f, 0f);
		onString.axis = Vector3.forward;
		GameObject line = Kit.Make("String", hanging, 0f, 0f);
		Kit.Add<LineRenderer>(line);
		BalloonString balloonString = Kit.Add<BalloonString>(line);
		balloonString.stringCubes.Add(knot);
		balloonString.stringCubes.Add(end);

		Character evdavio = Kit.Character("Evdavio", null, CharacterInformation.CharacterWho.Evdavio, -200f, -200f);
		Tappable(evdavio.gameObject, 300f, 500f);
		evdavio.tapCharacterEffect = Character.TapCharacterEffect.JumpForJoy;
		Voice(evdavio);
		GameObject reflectionGo = Kit.Make("Evdavio Reflection", null, -200f, -700f);
		CharacterReflection reflection = Kit.Add<CharacterReflection>(reflectionGo);
		reflection.skeletonAnimationToReflect = evdavio.skeletonAnimation;
		reflection.skeletonAnimation = Kit.Skeleton(reflectionGo, "idle");
		reflection.reflectionSkeletonRenderer = reflection.skeletonAnimation;
	}

	// G10: a hinge that the device's tilt swings (Input.acceleration, set by the host's "tilt") and the pumpkin sprite on it.
	// The hinge is a physics body in metres (1 by 3, hung from its top), which the pumpkin sprite follows in angle only.
	public static void BuildDangling()
	{
		MiniRig();
		GameObject hinge = Kit.Make("Pumpkin Hinge", null, 0f, 300f);
		Kit.Box(hinge, 1f, 3f);
		Kit.Add<Rigidbody>(hinge);
		HingeJoint joint = Kit.Add<HingeJoint>(hinge);
		joint.anchor = new Vector3(0f, 1.5f, 0f);
		joint.axis = Vector3.forward;
		DangleHinge dangle = Kit.Add<DangleHinge>(hinge);
		dangle.forcePosition = Kit.Make("Force Point", hinge, 0f, -1.5f).transform;
		dangle.forceMultiplier = 5f;
		dangle.swingMultiplier = 1f;
		GameObject pumpkin = Kit.Make("Pumpkin", null, 0f, 150f);
		Kit.Sprite(pumpkin, Color.white);
		Kit.Add<PumpkinHInge>(pumpkin).physicsObject = hinge;
	}
}

// The host's stand-in for a mini-scene's page loop (not in this repository): as the scene starts, it sets the things up
// as that loop did on entering, with ResetAtStartOfScene and EnterScene.
public class MiniSceneStart : MonoBehaviour
{
	public GameObject[] things;

	void Start()
	{
		foreach (GameObject thing in things)
		{
			thing.SendMessage("ResetAtStartOfScene", null, SendMessageOptions.DontRequireReceiver);
			thing.SendMessage("EnterScene", null, SendMessageOptions.DontRequireReceiver);
		}
	}
}
