using UnityEngine;

// The scene "MainScene": the storybook. What its scene file would hold, built from the project's own classes:
// the cameras, the village with its houses and windows, the houses' interiors, the book's eleven pages, the menu,
// the in-game panel and pause menu, the reading-text panels, the touch handler, the snow, the audio and the tween curves.
//
// Layout (x in pixels): a page out in the village sits at its own x; a page inside a house sits at its house's x, and its
// things are in that house's interior (InteriorScene, rendered by the interior camera on the layer "HenHouse").
// Houses: A (page 1), B (page 2), C (pages 3-5), D (pages 6-7), E (pages 10-11); pages 8 and 9 are out in the village.
// So the book zooms into A from the menu, zooms out of one house and into the next (1-2, 2-3, 5-6), slides inside a house
// (3-4, 4-5, 6-7, 10-11), zooms out to the village (7-8), slides outside (8-9) and zooms in (9-10).
//
// Each page's things are made by its own method below (PageN), with only what its SceneLoop needs to enter and leave.
// A later file adds to page N by implementing the partial method MorePageN (called at the end of PageN), e.g.
//   static partial void MorePage1(SceneLoop_1 loop, GameObject content) { ... }
// Page(i) is the page's root (its EvdavioScene and SceneLoop), PageContent(i) where its things go.
public static partial class Scenes
{
	/// <summary>
	/// Every per-page array here (pageX, pageHouse, pageNames, readingText) must hold exactly
	/// NumPages entries, because the build indexes them by page from 0 to NumPages - 1.
	/// </summary>
	public const int NumPages = 11;
	/// <summary>
	/// This is the step between neighbouring village x positions, and between rooms inside one
	/// house. For example, page 8 sits at 4 × 5462 = 21848.
	/// </summary>
	public const float PageGap = 5462f;

	// The village x of each page, and the house it is inside (-1: out in the village).
	static readonly float[] pageX = { 0f, 5462f, 10924f, 10924f, 10924f, 16386f, 16386f, 21848f, 27310f, 32772f, 32772f };
	/// <summary>
	/// This indexes houseX, houseNames, Windows, HouseModels and InteriorAreas. A page at -1 gets
	/// no room and keeps its things on its own root.
	/// </summary>
	static readonly int[] pageHouse = { 0, 1, 2, 2, 2, 3, 3, -1, -1, 4, 4 };
	/// <summary>
	/// Each house's x is the x of its first page, so a page inside a house lines up with that
	/// house's window. House C at 10924 holds pages 3 to 5.
	/// </summary>
	static readonly float[] houseX = { 0f, 5462f, 10924f, 16386f, 32772f };
	static readonly string[] houseNames = { "A", "B", "C", "D", "E" };

	static readonly string[] pageNames =
	{
		"Page 1 Train", "Page 2 Presents", "Page 3 Pudding", "Page 4 Tree", "Page 5 Bedtime", "Page 6 Crackers",
		"Page 7 Unwrapping", "Page 8 Sleigh", "Page 9 Roof", "Page 10 Race Track", "Page 11 The End"
	};

	static readonly string[] readingText =
	{
		"The Christmas train puffs into the snowy station, and out hop Evdavio and George with their bags. Mrs Rabbit waves"
			+ " hello, and Santa checks his long list twice. Toot toot! Who will be the first to climb down onto the platform?",
		"Santa's sack is full to the top. Let's stack the presents into a tower!",
		"Stir the Christmas pudding, round and round, and make a wish.",
		"One bauble, two baubles... hang them all on the Christmas tree.",
		"Bedtime! Switch off the light, close the curtains and sleep tight.",
		"Pop! The crackers bang, and up in the sky Santa flies by.",
		"It's Christmas morning! Who will open their present first?",
		"Over the snowy forest Santa's sleigh goes. Jump, reindeer, jump!",
		"Santa squeezes and squeezes, and down the chimney he goes.",
		"Round and round the racing track the little cars zoom.",
		"Merry Christmas, everyone, and a happy new year!"
	};

	// What the build made, for page files and tests.
	public static MainLoop MainLoop;
	public static SceneController SceneController;
	public static CameraController MainCamera;
	public static CameraController InteriorCamera;
	public static Camera GuiCamera;
	public static Camera SkyCamera;
	public static TweenDaddy TweenDaddy;
	public static AudioController AudioController;
	public static MenuController MenuController;
	public static UIController UiController;
	public static TouchHandler TouchHandler;
	public static SnowField[] SnowFields;
	public static HenHouseModel[] HouseModels;
	public static ZoomInWindow[] Windows;
	public static InteriorArea[] InteriorAreas;

	static GameObject[] pageRoots;
	static GameObject[] pageContents;

	// The sky the sky camera sees, added by a later file.
	static partial void MoreSky();

	// Layers as the project has them set up.
	public static int GuiLayer { get { return Kit.Layer("GUI", 8); } }
	public static int SkyLayer { get { return Kit.Layer("Sky", 9); } }
	public static int HenHouseLayer { get { return Kit.Layer("HenHouse", 10); } }

	/// <summary>
	/// Pages are zero-based: Page(0) is page 1. This only works after MakePages has run; before
	/// that the arrays are null.
	/// </summary>
	public static GameObject Page(int index)
	{
		return pageRoots[index];
	}

	public static GameObject PageContent(int index)
	{
		return pageContents[index];
	}

	/// <summary>
	/// GetComponent returns null when the page's loop is not a T, for example
	/// Loop&lt;SceneLoop_7&gt;(5).
	/// </summary>
	public static T Loop<T>(int index) where T : SceneLoopDaddy
	{
		return pageRoots[index].GetComponent<T>();
	}

	/// <summary>
	/// The order of these steps matters, because each one reads statics filled by an earlier one.
	/// MakeSnow reads MainCamera, MakePages reads the windows and interior areas, MakeUi reads
	/// SceneController and the camera rig, and the touch handler reads the GUI camera and
	/// UiController.
	/// </summary>
	public static void BuildMainScene()
	{
		Kit.BeginScene();

		// This must come before MakeUi, which hands TweenDaddy to UiCamController.
		TweenDaddy = MakeTweenDaddy();

		// This must come before MakePages, which gives AudioController to SceneController.
		AudioController = Kit.Add<AudioController>(Kit.Make("AudioController", null, 0f, 0f));
		AudioController.menuMusic = "menu_music";
		AudioController.sceneNarration = new string[NumPages];
		for (int i = 0; i < NumPages; i++)
		{
			AudioController.sceneNarration[i] = "narration_page_" + (i + 1);
		}

		if (GameObject.Find("ParentGateData") == null) // kept from an earlier visit (DontDestroyOnLoad)
		{
			Kit.Add<GateData>(Kit.Make("ParentGateData", null, 0f, 0f));
		}
		// Page 8's forest trees come from this pool, named "Christmas".
		Kit.Add<PathologicalGames.SpawnPool>(Kit.Make("PoolManager", null, 0f, 0f)).poolName = "Christmas";

		MakeCameras();
		MakeVillage();
		GameObject interiors = MakeInteriors();
		MakeSnow();
		MakePages(interiors);
		MoreSky();
		MakeUi();

		MainLoop = Kit.Add<MainLoop>(Kit.Make("MainLoop", null, 0f, 0f));
		MainLoop.logOn = true;
		MainLoop.snowFields = SnowFields;
		MainLoop.menuZoomTransition = MakeMenuZoomTransition();
		MainLoop.mainCamera = MainCamera;
		MainLoop.cameraController = MainCamera;
		MainLoop.sceneController = SceneController;
		MainLoop.menuController = MenuController;
		MainLoop.fadePanel = MenuController.fadePanel;
		MainLoop.audioController = AudioController;
		MainLoop.uiController = UiController;
		MainLoop.pauseMenuBack = MenuController.pauseMenu;
		// Index 6 is page 7. MakePages must already have put its SceneLoop_7 on that root.
		MainLoop.sceneLoop7 = Loop<SceneLoop_7>(6);
		MenuController.mainLoop = MainLoop;
		MenuController.quitPanel.mainLoop = MainLoop;

		MakeTouchHandler();

		// Last, so that everything in the interiors has woken before InteriorScenes.Awake turns the interiors off.
		Kit.Add<InteriorScenes>(interiors);
	}

	static TweenDaddy MakeTweenDaddy()
	{
		TweenDaddy daddy = Kit.Add<TweenDaddy>(Kit.Make("TweenDaddy", null, 0f, 0f));
		daddy.jumpCurve = Kit.Curve(0f, 0f, 0.5f, 1f, 1f, 0f);
		daddy.buttonPressScale = Kit.Curve(0f, 1f, 0.3f, 0.85f, 0.7f, 1.08f, 1f, 1f);
		daddy.uiScreenMoveCurve = Kit.EaseInOut();
		daddy.zoomInOutCurve = Kit.EaseInOut();
		daddy.zoomInOutCurveBack = Kit.EaseInOut();
		daddy.zoomInXyCurve = Kit.EaseOut();
		daddy.zoomOutXyCurve = Kit.EaseInOut();
		daddy.buttonEnterPulse = Kit.Curve(0f, 1f, 0.5f, 1.1f, 1f, 1f);
		daddy.changeableThingPulse = Kit.Curve(0f, 0f, 0.3f, 1f, 1f, 0f);
		daddy.wordAutoShuffle = Kit.Curve(0f, 0f, 0.5f, 1f, 1f, 0f);
		daddy.buttonPulseDuration = 0.5f;
		daddy.pulseScale = 1.1f;
		daddy.zoomOutAndThenInCurve = Kit.EaseInOut();
		daddy.zoomOutAndThenInXyCurve = Kit.EaseInOut();
		daddy.trainMovementCurve = Kit.EaseOut();
		daddy.sparkleScaleCurve = Kit.Curve(0f, 0f, 0.5f, 1f, 1f, 0f);
		return daddy;
	}

	// The book's camera (renders all but the GUI and the sky; MainLoop takes the interiors off it) and the sky's.
	static void MakeCameras()
	{
		// The mask keeps every layer bit except GUI and sky. With GUI on 8 and Sky on 9, it clears
		// bits 256 and 512 and keeps the HenHouse bit.
		int everything = ~((1 << GuiLayer) | (1 << SkyLayer));
		// on a rig that follows the GUI camera (MainCameraFollowUI): the village slides behind the menu's screens
		Camera main = Kit.MakeCamera("Main Camera", Kit.Make("Main Camera Rig", null, 0f, 0f), 0f, 0f, -1000f, everything);
		MainCamera = CameraControllerOn(main, false);

		// At y 30000 the sky camera sits apart from the village, the interiors (y -20000) and the
		// UI root (y 60000).
		SkyCamera = Kit.MakeCamera("Sky Camera", null, 0f, 30000f, -1000f, 1 << SkyLayer);
		SkyCamera.gameObject.layer = SkyLayer;
		Kit.Add<SkyCamera>(SkyCamera.gameObject);
	}

	/// <summary>
	/// This is the shared setup for the book's camera and the interior camera; only
	/// isInteriorCamera tells them apart.
	/// </summary>
	static CameraController CameraControllerOn(Camera camera, bool interior)
	{
		CameraController controller = Kit.Add<CameraController>(camera.gameObject);
		controller.cameraTk2d = Kit.Add<tk2dCamera>(camera.gameObject);
		controller.isInteriorCamera = interior;
		controller.lag = 0.1f;
		controller.maxMoveSpeed = 70f;
		controller.zoomLag = 0.1f;
		controller.zoomDefaultDuration = 3f;
		controller.dragMin = -1000f;
		controller.dragMax = 1000f;
		controller.logOn = true;
		return controller;
	}

	// The houses seen from outside, each with the window the camera zooms through.
	static void MakeVillage()
	{
		GameObject village = Kit.Make("Village", null, 0f, 0f);
		HouseModels = new HenHouseModel[houseX.Length];
		Windows = new ZoomInWindow[houseX.Length];
		for (int h = 0; h < houseX.Length; h++)
		{
			GameObject house = Kit.Make("House " + houseNames[h], village, houseX[h], -100f);
			HenHouseModel model = Kit.Add<HenHouseModel>(house);
			model.fadeSpeed = 2f;
			model.modelType = HenHouseModel.ModelType.Fbx;
			Kit.Add<MeshRenderer>(Kit.Make("Model", house, 0f, 0f));
			HouseModels[h] = model;

			// The window is a child of the village, not of its house. It sits 150 right of the
			// house, at y 120 against the house's -100.
			ZoomInWindow window = Kit.Add<ZoomInWindow>(Kit.Make("Window " + houseNames[h], village, houseX[h] + 150f, 120f));
			window.zoomInTarget = 220f;
			window.model = model;
			Windows[h] = window;
		}
	}

	// The inside of the houses, far from the village, with the interior camera; one area a house, one InteriorScene a page.
	static GameObject MakeInteriors()
	{
		// The interiors sit apart from the village at y -20000, and the interior camera renders
		// only the HenHouse layer.
		GameObject interiors = Kit.Make("Interiors", null, 0f, -20000f);
		interiors.layer = HenHouseLayer;
		Camera camera = Kit.MakeCamera("Interior Camera", interiors, 0f, 0f, -1000f, 1 << HenHouseLayer);
		InteriorCamera = CameraControllerOn(camera, true);

		InteriorAreas = new InteriorArea[houseX.Length];
		for (int h = 0; h < houseX.Length; h++)
		{
			// Every area sits at 0, 0 in the interiors, and its rooms are spread along x by
			// PageGap.
			InteriorArea area = Kit.Add<InteriorArea>(Kit.Make("Interior " + houseNames[h], interiors, 0f, 0f));
			area.cameraController = InteriorCamera;
			InteriorAreas[h] = area;
		}
		return interiors;
	}

	static void MakePages(GameObject interiors)
	{
		SceneController = Kit.Add<SceneController>(Kit.Make("SceneController", null, 0f, 0f));
		SceneController.logOn = true;
		SceneController.audioController = AudioController;
		SceneController.mainCameraController = MainCamera;
		SceneController.henHouseInside = interiors;
		SceneController.startAtScene = SceneController.SceneType.Scene1_;
		MainCamera.sceneController = SceneController;
		InteriorCamera.sceneController = SceneController;

		pageRoots = new GameObject[NumPages];
		pageContents = new GameObject[NumPages];
		SceneLoopDaddy[] loops = new SceneLoopDaddy[NumPages];
		EvdavioScene[] scenes = new EvdavioScene[NumPages];
		// This counts the rooms made so far in each house. A room's x is that count × PageGap, so
		// rooms follow page order: house C gets pages 3, 4 and 5 at 0, 5462 and 10924.
		int[] roomInHouse = new int[houseX.Length];
		for (int i = 0; i < NumPages; i++)
		{
			GameObject root = Kit.Make(pageNames[i], SceneController.gameObject, pageX[i], 0f);
			pageRoots[i] = root;
			scenes[i] = Kit.Add<EvdavioScene>(root);
			scenes[i].sceneId = i;
			scenes[i].readingText = readingText[i];
			loops[i] = AddSceneLoop(i, root);
			loops[i].isFirstScene = (i == 0);
			loops[i].pauseBeforeSceneNarrationForward = 1.5f;
			loops[i].pauseBeforeSceneNarrationBackward = 0.5f;

			// This is where the page's things go: the root for a village page, replaced below by
			// the room for a page inside a house.
			pageContents[i] = root;
			int h = pageHouse[i];
			if (h < 0)
			{
				// a page out in the village, left, is turned off once the camera is in place on the next
				Kit.Add<DeactivateSoon>(root).mainCameraController = MainCamera;
			}
			if (h >= 0)
			{
				GameObject room = Kit.Make(pageNames[i] + " Interior", InteriorAreas[h].gameObject, roomInHouse[h] * PageGap, 0f);
				roomInHouse[h]++;
				InteriorScene interior = Kit.Add<InteriorScene>(room);
				interior.mainCameraController = MainCamera;
				interior.cameraController = InteriorCamera;
				interior.interiorArea = InteriorAreas[h];
				loops[i].interiorScene = interior;
				pageContents[i] = room;
			}
		}
		// Entry i of scenes is the EvdavioScene whose sceneId is i.
		SceneController.scenes = scenes;

		// Each page's zoom transition leads to the next page: out through its house's window when the next page is
		// elsewhere, in through the next house's window when the next page is inside another house.
		for (int i = 0; i < NumPages; i++)
		{
			ZoomTransition zoom = Kit.Add<ZoomTransition>(pageRoots[i]);
			zoom.zoomDuration = 3f;
			zoom.outAndInJustMoveRatio = 0.3f;
			zoom.outAndInMaxZoom = 1000f;
			// The last page also gets a ZoomTransition, but it has no nextScene and no windows.
			if (i + 1 < NumPages)
			{
				zoom.nextScene = loops[i + 1];
				int here = pageHouse[i];
				int next = pageHouse[i + 1];
				// For example, page 2 to 3 (B to C) sets both windows, and 7 to 8 (D to the
				// village) sets only fromWindow. Page 9 to 10 (village to E) sets only toWindow,
				// while 3 to 4 and 8 to 9 set neither.
				if (here >= 0 && next != here)
				{
					zoom.fromWindow = Windows[here];
				}
				if (next >= 0 && next != here)
				{
					zoom.toWindow = Windows[next];
				}
			}
		}

		// This runs once every root, loop and zoom exists, so a page's builder can reach any other
		// page through Page, PageContent or Loop.
		for (int i = 0; i < NumPages; i++)
		{
			BuildPage(i, loops[i], pageContents[i]);
		}
	}

	/// <summary>
	/// This must give index i the same type that BuildPage casts it to, or that cast throws
	/// InvalidCastException. Index 10 falls to the default.
	/// </summary>
	static SceneLoopDaddy AddSceneLoop(int index, GameObject root)
	{
		switch (index)
		{
			case 0: return Kit.Add<SceneLoop_1>(root);
			case 1: return Kit.Add<SceneL2>(root);
			case 2: return Kit.Add<SceneLoop_3>(root);
			case 3: return Kit.Add<SceneLoop_4>(root);
			case 4: return Kit.Add<SceneLoop_5>(root);
			case 5: return Kit.Add<SceneLoop_6>(root);
			case 6: return Kit.Add<SceneLoop_7>(root);
			case 7: return Kit.Add<SceneLoop_8>(root);
			case 8: return Kit.Add<SceneLoop_9>(root);
			case 9: return Kit.Add<SceneLoop_10>(root);
			default: return Kit.Add<SceneLoop_End>(root);
		}
	}

	static void BuildPage(int index, SceneLoopDaddy loop, GameObject content)
	{
		switch (index)
		{
			case 0: Page1((SceneLoop_1)loop, content); break;
			case 1: Page2((SceneL2)loop, content); break;
			case 2: Page3((SceneLoop_3)loop, content); break;
			case 3: Page4((SceneLoop_4)loop, content); break;
			case 4: Page5((SceneLoop_5)loop, content); break;
			case 5: Page6((SceneLoop_6)loop, content); break;
			case 6: Page7((SceneLoop_7)loop, content); break;
			case 7: Page8((SceneLoop_8)loop, content); break;
			case 8: Page9((SceneLoop_9)loop, content); break;
			case 9: Page10((SceneLoop_10)loop, content); break;
			default: Page11((SceneLoop_End)loop, content); break;
		}
	}

	// The zoom from the menu into the first page's house.
	static ZoomTransition MakeMenuZoomTransition()
	{
		ZoomTransition zoom = Kit.Add<ZoomTransition>(Kit.Make("MenuZoomTransition", null, 0f, 0f));
		// Asking for the base type finds page 1's SceneLoop_1, so MakePages must have run first.
		// Since pageHouse[0] is 0, this is house A's window.
		zoom.nextScene = Loop<SceneLoopDaddy>(0);
		zoom.toWindow = Windows[pageHouse[0]];
		zoom.zoomDuration = 3f;
		zoom.outAndInJustMoveRatio = 0.3f;
		zoom.outAndInMaxZoom = 1000f;
		return zoom;
	}

	// Snow over the village: a near and a far field of flakes around the book's camera.
	static void MakeSnow()
	{
		GameObject snow = Kit.Make("Snow", null, 0f, 0f);
		SnowFieldsManager manager = Kit.Add<SnowFieldsManager>(snow);
		manager.speedMultiplier = 1f;
		// Field 0 is the near one (z -10, speed 2, full camera movement). Field 1 is the far one
		// (z 10, speed 1.2, half the movement, smaller flakes).
		SnowFields = new SnowField[2];
		for (int f = 0; f < 2; f++)
		{
			SnowField field = Kit.Add<SnowField>(Kit.Make(f == 0 ? "Snow Near" : "Snow Far", snow, 0f, 0f, f == 0 ? -10f : 10f));
			field.horizonLine = -900f;
			field.speed = f == 0 ? 2f : 1.2f;
			field.moveRatio = f == 0 ? 1f : 0.5f;
			field.sidewaysMovementMultiplier = 0f;
			field.snowFieldsManager = manager;
			for (int s = 0; s < 6; s++)
			{
				// Six flakes lie on a diagonal: s = 0 at (-1000, -500) up to s = 5 at (1000, 750).
				GameObject go = Kit.Make("Snowflake", field.gameObject, -1000f + s * 400f, -500f + s * 250f);
				Kit.Sprite(go, Color.white);
				Snowflake flake = Kit.Add<Snowflake>(go);
				flake.myCamera = MainCamera.gameObject;
				flake.minScale = f == 0 ? 0.6f : 0.3f;
				flake.maxScale = f == 0 ? 1f : 0.6f;
				flake.maxSpinSpeed = 0.05f;
				flake.speed = 1f;
				flake.initialScale = 1f;
				flake.snowField = field;
			}
			SnowFields[f] = field;
		}
	}

	// Touches: FingerGestures sends its finger messages to the TouchHandler on the same object.
	static void MakeTouchHandler()
	{
		GameObject go = Kit.Make("FingerGestures", null, 0f, 0f);
		Kit.Add<FingerGestures>(go);
		TouchHandler = Kit.Add<TouchHandler>(go);
		TouchHandler.logOn = false;
		// Taps raycast only against the GUI layer.
		TouchHandler.raycastLayers = 1 << GuiLayer;
		TouchHandler.mainCam = MainCamera.GetComponent<Camera>();
		TouchHandler.guiCam = GuiCamera;
		TouchHandler.henHouseCam = InteriorCamera.GetComponent<Camera>();
		TouchHandler.skyCamera = SkyCamera;
		TouchHandler.cameraController = MainCamera;
		TouchHandler.sceneController = SceneController;
		TouchHandler.uiController = UiController;
		TouchHandler.tapRadius = 20f;
		TouchHandler.dragOffsetMinForChangeScene = 300f;
		// as the serializer fills the array the script declares
		TouchHandler.fingerInformation = new TouchHandler.FingerInformation[10];
		for (int i = 0; i < TouchHandler.fingerInformation.Length; i++)
		{
			TouchHandler.fingerInformation[i] = new TouchHandler.FingerInformation();
		}
	}

	// The GUI: a root scaled to 1/1000 (its units are thousandths of a pixel, as MenuController's screen positions are),
	// the GUI camera moved by UiCamController between the menu's screens (x -5.462e6) and the game (0, 0),
	// the fade panel and quit panel on the camera, the menu and its screens, the in-game panel with the pause menu,
	// and the reading-text panels.
	static void MakeUi()
	{
		// Child positions under this root are in thousandths. The home screen's x of -5.462e6
		// comes to -5462 units, one PageGap left of the root.
		GameObject uiRoot = Kit.Make("UI Root", null, 0f, 60000f);
		uiRoot.layer = GuiLayer;
		uiRoot.transform.localScale = new Vector3(0.001f, 0.001f, 0.001f);

		// The GUI camera starts at the home screen's x, so the menu is what it shows first.
		GuiCamera = Kit.MakeCamera("GUI Camera", uiRoot, -5.462e6f, 0f, 0f, 1 << GuiLayer);
		Kit.Add<SetClearFlags>(GuiCamera.gameObject).myCamera = GuiCamera;
		Kit.Add<MainCameraFollowUI>(MainCamera.transform.parent.gameObject).uiCamera = GuiCamera.gameObject;
		Kit.Add<SetQualityLevel>(Kit.Make("SetQualityLevel", null, 0f, 0f));
		UiCamController uiCam = Kit.Add<UiCamController>(GuiCamera.gameObject);
		uiCam.tweenDaddy = TweenDaddy;
		uiCam.moveDurationToGame = 2f;
		uiCam.moveDurationWithinMenu = 1f;

		GameObject fade = Kit.Make("FadePanel", GuiCamera.gameObject, 0f, 0f, 4000f);
		Kit.Sprite(fade, new Color(0f, 0f, 0f, 0f));
		FadePanel fadePanel = Kit.Add<FadePanel>(fade);
		fadePanel.spriteType = FadePanel.SpriteType.tk2d;
		fadePanel.showHideTime = 1f;
		fadePanel.fadeToFullAlpha = true;

		// shown only by QuitPanel.Show, so saved hidden
		GameObject quit = Kit.Make("QuitPanel", GuiCamera.gameObject, 0f, 0f, 3000f);
		Kit.UiSprite(quit, new Color(0f, 0f, 0f, 0.7f));
		QuitPanel quitPanel = Kit.Add<QuitPanel>(quit);
		Button_Quit yes = Kit.Button<Button_Quit>("Yes", quit, -300000f, -200000f, 300000f, 200000f);
		yes.isYesButton = true;
		yes.quitPanel = quitPanel;
		Button_Quit no = Kit.Button<Button_Quit>("No", quit, 300000f, -200000f, 300000f, 200000f);
		no.isYesButton = false;
		no.quitPanel = quitPanel;
		quit.SetActive(false);

		// UiController is made before MakeWordsPanel, which fills its fields.
		UiController = Kit.Add<UIController>(Kit.Make("UIController", uiRoot, 0f, 0f));
		UiController.sceneController = SceneController;
		UiController.numScenes = NumPages;
		UiController.wordPanel = new GameObject[NumPages];
		MakeWordsPanel(uiRoot);

		// MenuController is made before the screens, because MenuScreenAt parents to it and
		// GoToScreenButton searches it.
		MenuController = Kit.Add<MenuController>(Kit.Make("Menu", uiRoot, 0f, 0f, 5000f));
		MenuController.skipMenuScreens = false;
		MenuController.uiCamController = uiCam;
		MenuController.fadePanel = fadePanel;
		MenuController.uiController = UiController;
		MenuController.quitPanel = quitPanel;
		MenuController.waitingToPerformButtonActionDefaultTime = 0.3f;

		// the screens in ScreenId order: home, info, legal
		GameObject home = MenuScreenAt("Home Screen", -5.462e6f, 0f);
		Kit.Add<PulseTween>(Kit.Button<Button_Start>("Start", home, 0f, -300000f, 500000f, 250000f).gameObject);
		GoToScreenButton("Info", home, -850000f, -620000f, ScreenId.InfoScreen);
		GoToScreenButton("More Apps", home, 850000f, -620000f, ScreenId.MoreApps);
		for (int i = 0; i < 2; i++)
		{
			// Cloud i = 0 starts at (-600000, 450000) drifting at 40000. Cloud i = 1 starts at
			// (500000, 600000) drifting at 65000.
			Cloud cloud = Kit.Add<Cloud>(Kit.Make("Cloud", home, -600000f + i * 1100000f, 450000f + i * 150000f));
			cloud.speed = 40000f + i * 25000f;
			cloud.driftRange = 1300000f;
		}
		GameObject info = MenuScreenAt("Info Screen", -5.462e6f, 1.536e6f);
		GoToScreenButton("Home", info, -850000f, 620000f, ScreenId.HomeScreen);
		GoToScreenButton("Legal", info, 850000f, -620000f, ScreenId.LegalScreen);
		// In thousandths, the legal screen sits half of -5.462e6 (-2.731e6) to the right of the
		// info screen.
		GameObject legal = MenuScreenAt("Legal Screen", -2.731e6f, 1.536e6f);
		GoToScreenButton("Home", legal, -850000f, 620000f, ScreenId.HomeScreen);

		MakeInGamePanel(uiRoot);
	}

	static GameObject MenuScreenAt(string name, float x, float y)
	{
		GameObject screen = Kit.Make(name, MenuController.gameObject, x, y);
		Kit.Add<MenuScreen>(screen);
		return screen;
	}

	static void GoToScreenButton(string name, GameObject screen, float x, float y, ScreenId id)
	{
		// The screen must already be under MenuController when this runs, otherwise IndexOf gives
		// -1.
		Button_GoToScreen button = Kit.Button<Button_GoToScreen>(name, screen, x, y, 200000f, 200000f);
		button.screenId = id;
		// keyed to the screen the button is on: its index among the menu's screens, as a ScreenId is
		Kit.Add<PulseTween>(button.gameObject).appearOnScreenId = System.Array.IndexOf(MenuController.GetComponentsInChildren<MenuScreen>(true), screen.GetComponent<MenuScreen>());
	}

	// The panel shown in the game: the pause button, and the pause menu it opens (back, home, sound on/off).
	static void MakeInGamePanel(GameObject uiRoot)
	{
		GameObject panel = Kit.Make("InGamePanel", uiRoot, 0f, 0f, 5000f);
		MenuController.inGamePanel = panel;

		GameObject screenFade = Kit.Make("ScreenFade", panel, 0f, 0f, 1000f);
		Kit.UiSprite(screenFade, new Color(0f, 0f, 0f, 0.5f));
		Kit.Add<FadeInAndOut>(screenFade);
		GameObject pausedWord = Kit.Make("Paused", panel, 0f, 300000f);
		Kit.UiSprite(pausedWord, Color.white);
		Kit.Add<UILabel>(pausedWord).text = "Paused";
		Kit.Add<FadeInAndOut>(pausedWord);

		// the pause corner, in pixels, kept at the screen's top left by ScreenAnchor
		GameObject pixels = Kit.Make("Pixels", panel, 0f, 0f);
		// A scale of 1000 undoes the root's 1/1000, so the corner's children are in pixels.
		pixels.transform.localScale = new Vector3(1000f, 1000f, 1000f);
		GameObject corner = Kit.Make("TopLeftCorner", pixels, 0f, 0f);
		Kit.Add<ScreenAnchor>(corner).edgeOffset = new Vector2(124f, 128f);
		PauseMenuBack menu = Kit.Add<PauseMenuBack>(Kit.Make("PauseMenuBack", corner, 0f, -200f));
		menu.spriteBack = Kit.UiSprite(menu.gameObject, new Color(1f, 1f, 1f, 0f));
		menu.closedColor = new Color(1f, 1f, 1f, 0f);
		menu.openColor = new Color(0.2f, 0.3f, 0.6f, 0.8f);
		menu.minSize = 160f;
		menu.maxSize = 640f;
		menu.scaleSpeed = 40f;
		menu.screenFade = screenFade;
		menu.pausedWord = pausedWord;
		MenuController.pauseMenu = menu;

		// The pause and back buttons share the corner's origin; only the z set below separates
		// them.
		Button_Pause pause = PauseButton<Button_Pause>("Pause", corner, 0f);
		pause.pauseMenuBack = menu;
		Button_pause_back back = PauseButton<Button_pause_back>("Back", corner, 0f);
		back.pauseMenuBack = menu;
		pause.transform.localPosition = new Vector3(0f, 0f, 1f); // behind the back button: the pause button fades out under it
		pause.otherButton = back.gameObject;
		// The buttons step 200 pixels down from the pause corner: home at -200, the sound toggles
		// at -400.
		Button_Home homeButton = PauseButton<Button_Home>("Home", corner, -200f);
		Button_Sfx soundOff = PauseButton<Button_Sfx>("Sound Off", corner, -400f);
		soundOff.sfxOn = false;
		// Sound on and sound off share one spot, and each holds the other as its toggle.
		Button_Sfx soundOn = PauseButton<Button_Sfx>("Sound On", corner, -400f);
		soundOn.sfxOn = true;
		soundOff.otherToggle = soundOn;
		soundOn.otherToggle = soundOff;

		menu.pauseButton = pause.gameObject;
		menu.backButton = back.gameObject;
		menu.homeButton = homeButton.gameObject;
		// The pause menu's soundFxButton is the "on" toggle, and soundFxOffButton is the "off"
		// one.
		menu.soundFxButton = soundOn.gameObject;
		menu.soundFxOffButton = soundOff.gameObject;
	}

	static T PauseButton<T>(string name, GameObject panel, float y) where T : ButtonWrapper
	{
		T button = Kit.Button<T>(name, panel, 0f, y, 160f, 160f);
		Kit.Add<FadeInAndOut>(button.gameObject);
		return button;
	}

	// The reading-text panel UIController copies for every page: its units are pixels; at the top of the screen.
	// Its text (the labels and the yellow box on the narrated line) scrolls under a finger on its drag area.
	static void MakeWordsPanel(GameObject uiRoot)
	{
		GameObject parent = Kit.Make("WordsPanels", uiRoot, 0f, 0f, 5000f);
		// This undoes the root's scale the same way as the pause corner, so the panel's y of 560
		// below is in pixels.
		parent.transform.localScale = new Vector3(1000f, 1000f, 1000f);
		UiController.wordsPanelParent = parent;

		GameObject panel = Kit.Make("WordsPanel", parent, 0f, 560f);
		WordsPanelScrolling scrolling = Kit.Add<WordsPanelScrolling>(panel);
		UiController.wordsPanel = panel;

		GameObject text = Kit.Make("Text", panel, 0f, 0f);
		// Two labels are made: textLabel at 1700 wide and iPhoneLabel at 1800 wide.
		scrolling.textLabel = Kit.Add<UILabel>(Kit.Make("Label", text, 0f, 0f));
		scrolling.textLabel.width = 1700;
		scrolling.iPhoneLabel = Kit.Add<UILabel>(Kit.Make("iPhoneLabel", text, 0f, 0f));
		scrolling.iPhoneLabel.width = 1800;
		GameObject box = Kit.Make("YellowBox", text, 0f, 0f);
		Kit.UiSprite(box, new Color(1f, 0.9f, 0.2f, 0.5f));
		scrolling.yellowBox = Kit.Add<YellowBox>(box);
		scrolling.yellowBox.wordsPanelScrolling = scrolling;

		GameObject dragArea = Kit.Make("WordsDragArea", panel, 0f, 0f);
		Kit.Box(dragArea, 1500f, 220f);
		DraggableTextLabel draggable = Kit.Add<DraggableTextLabel>(dragArea);
		draggable.labelToDrag = text;
		draggable.wordsPanelScrolling = scrolling;
		draggable.yellowBox = scrolling.yellowBox;
		scrolling.draggableTextLabel = draggable;
	}
}
