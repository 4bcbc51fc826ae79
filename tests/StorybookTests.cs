/*
 * Exercises the storybook frame end to end: menu, starting, page turns, the end page, pause,
 * sound, home, quit, reading text, house zooms, snow and UI pieces. Each test loads MainScene
 * fresh through Boot or StartBook and sends Play commands. It then checks the main loop, scene
 * controller, cameras, UI panels, PlayerPrefs and the printed log of sounds and analytics. Boot
 * also waits for a config log line that is written off the frame loop, so it polls under the
 * Host.Lines lock against a real-time timeout instead of stepping frames. Page turns use fixed
 * long waits rather than condition stepping.
 */
using System.Linq;
using System.Threading;
using UnityEngine;
using Xunit;
using Page = SceneController.SceneType;
using Cam = CameraController.CameraState;

// The storybook's frame (scene "MainScene"): menu, starting, turning pages, end, pause, sound, home, quit, reading text,
// zooms into the houses, snow and the UI pieces, each driven through the start's commands.
public class StorybookTests
{
	/// <summary>
	/// Forward drags right to left and Backward left to right, both along y 1000. Turn sends one
	/// drag per page.
	/// </summary>
	const string Forward = "drag 1500 1000 200 1000";
	const string Backward = "drag 200 1000 1500 1000";

	/// <summary>
	/// These are read live, so each assertion sees the value after the latest command.
	/// </summary>
	static Page Current { get { return Scenes.SceneController.currentScene; } }
	static float MainX { get { return Scenes.MainCamera.transform.localPosition.x; } }
	static Vector2 GuiCam { get { return Scenes.GuiCamera.transform.localPosition; } }

	// loaded (with "SfxOn" set first, if given) and a second on; GateData's config reading (on a thread-pool thread) done
	static void Boot(int? sfxOn = null)
	{
		Play.Load("MainScene");
		// SfxOn is written after the fresh load and before the first wait.
		if (sfxOn != null) PlayerPrefs.SetInt("SfxOn", sfxOn.Value);
		Play.Run("wait 1");
		ConfigRead();
	}

	static void ConfigRead()
	{
		// Checks the log under the same lock Play uses, for up to 5000 ms of real time. Frames are
		// not stepped while it spins.
		Assert.True(SpinWait.SpinUntil(() => { lock (Host.Lines) { return Host.Lines.Any(l => l.StartsWith("Data is")); } }, 5000));
	}

	static void StartBook(int? sfxOn = null)
	{
		Boot(sfxOn);
		// The 4 s wait lets the zoom into page 1 finish before tests look at it.
		Play.Run("tap Start", "wait 4");
	}

	static void Turn(int pages, string drag = Forward)
	{
		// Each page gets a drag and then 8 s. Turn(8) from page 1 lands on page 9.
		for (int i = 0; i < pages; i++)
		{
			Play.Run(drag, "wait 8");
		}
	}

	static bool Active(string name)
	{
		// GameObject.Find only returns active objects, and activeInHierarchy also requires every
		// parent to be active. A missing object counts as inactive.
		GameObject go = GameObject.Find(name);
		return go != null && go.activeInHierarchy;
	}

	static WordsPanelScrolling Words(int page)
	{
		return Scenes.UiController.wordPanel[page].GetComponent<WordsPanelScrolling>();
	}

	static float TextY(int page)
	{
		// Scroll is read as the label's local y. The reading test shows 0 at one end and
		// GetMaxScroll at the other.
		return Words(page).draggableTextLabel.labelToDrag.transform.localPosition.y;
	}

	static bool InMenu()
	{
		// The menu counts only when all three hold: the game state, the main camera state, and all
		// 11 page objects (indexes 0 to 10) inactive.
		return Scenes.MainLoop.state == MainLoop.GameState.InMenu
			&& Scenes.MainCamera.state == Cam.kOnMenuScreen && Enumerable.Range(0, 11).All(i => !Scenes.Page(i).activeSelf);
	}

	[Fact]
	public void BootShowsTheMenuInNarrationOrFingerScrollingMode()
	{
		Boot();
		Assert.True(Play.Printed("sound play menu_music"));
		Assert.True(InMenu());
		Assert.True(Active("Home Screen"));
		Assert.Equal(new Vector2(-5.462e6f, 0f), GuiCam);
		Assert.Equal(0f, MainX);
		// By default SfxOn is 1 and the word panel's yellow box is enabled.
		Assert.Equal(1, PlayerPrefs.GetInt("SfxOn"));
		Assert.True(Words(0).yellowBox.GetComponent<UISprite>().enabled);

		// Reloads fresh with SfxOn set to 0. The box is then disabled and the main loop prints its
		// sound-off line.
		Boot(0);
		Assert.Equal(0, PlayerPrefs.GetInt("SfxOn"));
		Assert.False(Words(0).yellowBox.GetComponent<UISprite>().enabled);
		Assert.True(Play.Printed("*****       ******       *****       ******       MainLoop TurnSfxOff"));
		Play.NoErrors();
	}

	[Fact]
	public void MenuButtonsEaseTheGuiCameraToTheirScreensAfterTheQueuedDelay()
	{
		Boot();
		Play.Run("tap Info", "tap More Apps"); // a second button while one waits is refused
		Assert.Equal(new Vector2(-5.462e6f, 0f), GuiCam);
		Play.Run("wait 1.5");
		// After 1.5 s the GUI camera has moved to the Info screen's position.
		Assert.Equal(new Vector2(-5.462e6f, 1.536e6f), GuiCam);
		Play.Run("tap Legal", "wait 0.6");
		Assert.NotEqual(new Vector2(-2.731e6f, 1.536e6f), GuiCam); // easing
		Play.Run("wait 1");
		Assert.Equal(new Vector2(-2.731e6f, 1.536e6f), GuiCam);
		Play.Run("tap Home", "wait 1.5");
		Assert.Equal(new Vector2(-5.462e6f, 0f), GuiCam);
		// Info's press is logged exactly once.
		Assert.Equal(1, Play.Count("analytics Pressed Info"));
		Play.NoErrors();
	}

	[Fact]
	public void MoreAppsFillsTheGateDataAndLoadsTheParentGate()
	{
		Boot();
		Play.Run("tap More Apps", "wait 1");
		// More Apps loads another scene. GateData, found there, sends success to CrossSale and
		// failure back to MainScene.
		Assert.Equal("ParentGate", Host.CurrentScene);
		GateData gate = GameObject.Find("ParentGateData").GetComponent<GateData>();
		Assert.Equal("CrossSale", gate.currentSuccessScene);
		Assert.Equal("MainScene", gate.currentFailScene);
		Assert.False(gate.noParentGate);
	}

	[Fact]
	public void StartZoomsIntoPageOne()
	{
		StartBook();
		// Start stops the menu music and puts the GUI camera at zero. Page 1 is in position with
		// its narration and word panel, the main camera at x 150 and orthographic size 220.
		Assert.True(Play.Printed("sound stop menu_music"));
		Assert.Equal(Vector2.zero, GuiCam);
		Assert.Equal(Page.Scene1_, Current);
		Assert.True(Scenes.Page(0).activeSelf && Play.Printed("analytics Start Scene 1"));
		Assert.True(Scenes.SceneController.isInPosition);
		Assert.True(Play.Printed("sound play narration_page_1"));
		Assert.True(Scenes.UiController.wordPanel[0].activeSelf);
		Assert.Equal(150f, MainX, 0);
		Assert.Equal(220f, Scenes.MainCamera.cameraTk2d.CameraSettings.orthographicSize);
		Play.NoErrors();
	}

	[Fact]
	public void PagesTurnBothWaysThroughTheWholeBook()
	{
		StartBook();
		Play.Run(Backward, "wait 4"); // never back from page 1
		Assert.Equal(Page.Scene1_, Current);
		// i runs from 1 to 10. Each forward turn lands on enum value i, shows page i and its
		// panel, hides the previous panel, and logs "End Scene i", the 1-based number of the page
		// just left.
		for (int i = 1; i < 11; i++)
		{
			Turn(1);
			Assert.Equal((Page)i, Current);
			Assert.True(Scenes.SceneController.isInPosition);
			Assert.True(Scenes.Page(i).activeSelf && Scenes.UiController.wordPanel[i].activeSelf);
			Assert.False(Scenes.UiController.wordPanel[i - 1].activeSelf);
			Assert.True(Play.Printed("analytics End Scene " + i));
		}
		// Across the ten turns each of the five transition kinds must be logged at least once. The
		// kind is passed as the assert message to show which one is missing.
		foreach (string kind in new[] { "zoom out and then in", "interior slide", "zoom out", "exterior slide", "zoom in" })
		{
			Assert.True(Play.Printed("*****       ******       *****       ******       MainLoop: " + kind), kind);
		}

		// Goes back from the end page (index 10) to page 1, one turn at a time.
		for (int i = 9; i >= 0; i--)
		{
			Turn(1, Backward);
			Assert.Equal((Page)i, Current);
			Assert.True(Scenes.SceneController.isInPosition);
			Assert.True(Scenes.UiController.wordPanel[i].activeSelf);
		}
		Play.NoErrors();
	}

	[Fact]
	public void AShortDragSpringsBack()
	{
		StartBook();
		Turn(8);
		Assert.Equal(Page.Scene9_SantaOnRoof, Current);
		float x = MainX;
		// A 200-unit drag moves the camera but does not turn the page. After 2 s the page is
		// unchanged and the camera is back at its x.
		Play.Run("drag 1600 700 1400 700");
		Assert.NotEqual(x, MainX);
		Play.Run("wait 2");
		Assert.Equal(Page.Scene9_SantaOnRoof, Current);
		Assert.Equal(x, MainX, 0);
	}

	[Fact]
	public void TheEndPageFadesBackToTheMenuByItselfOrOnAForwardSwipe()
	{
		StartBook();
		// Nine turns reach page 10. The next swipe plus 10 s reaches the end page with its theme
		// while still InGame, and 4 s later it has returned to the menu on its own, playing the
		// menu music a second time.
		Turn(9);
		Play.Run(Forward, "wait 10");
		Assert.Equal(Page.Scene11_EndScene, Current);
		Assert.True(Play.Printed("sound play short_evdavio_theme"));
		Assert.Equal(MainLoop.GameState.InGame, Scenes.MainLoop.state);
		Play.Run("wait 4");
		Assert.True(InMenu());
		Assert.Equal(2, Play.Count("sound play menu_music"));

		Play.Run("tap Start", "wait 4");
		// Ten turns from page 1 reach the end page. A forward swipe there switches to GoingToMenu
		// at once.
		Turn(10);
		Play.Run(Forward);
		Assert.Equal(MainLoop.GameState.GoingToMenu, Scenes.MainLoop.state);
		Play.Run("wait 2");
		Assert.True(InMenu());
		Play.NoErrors();
	}

	[Fact]
	public void PauseStopsTimeAndABackTapOrATapOffTheButtonsResumes()
	{
		StartBook();
		Play.Run("tap Pause", "wait 0.5");
		Assert.True(Scenes.MainLoop.isPaused);
		// Pause sets the global time scale to 0 and pauses all sounds. The pause menu shows Back,
		// Sound Off and Paused, and hides Pause.
		Assert.Equal(0f, Time.timeScale);
		Assert.True(Play.Printed("sound pause all"));
		Assert.True(Active("Back") && Active("Sound Off") && Active("Paused") && !Active("Pause"));
		Assert.Equal(640, Scenes.MenuController.pauseMenu.spriteBack.width);
		// A tap at 1024,300, away from the pause buttons, resumes.
		Play.Run("tap 1024 300");
		Assert.False(Scenes.MainLoop.isPaused);
		Assert.Equal(1f, Time.timeScale);
		Assert.True(Play.Printed("sound unpause all"));
		Play.Run("wait 1");
		Assert.False(Active("Back") || Scenes.MenuController.pauseMenu.homeButton.activeSelf);

		Play.Run("tap Pause", "wait 0.5", Forward); // a drag while paused turns no page (it ends as a tap: resumes)
		Assert.Equal(Page.Scene1_, Current);
		Assert.False(Scenes.MainLoop.isPaused);
		Play.Run("wait 0.5", "tap Pause", "wait 0.5", "tap Back");
		Assert.False(Scenes.MainLoop.isPaused);
		Assert.Equal(1f, Time.timeScale);
		// The three closes counted are the tap off the buttons, the drag that ended as a tap, and
		// the Back tap.
		Assert.Equal(3, Play.Count("PauseMenuBack:Close"));
		Play.Run("wait 0.5", "tap Pause", "tap Pause", "wait 1"); // the quick second tap lands on Back: the pause button comes back
		Assert.False(Scenes.MainLoop.isPaused);
		Assert.True(Active("Pause"));
		Play.NoErrors();
	}

	[Fact]
	public void TheSoundButtonSwitchesNarrationAndFingerScrolling()
	{
		StartBook();
		// Sound Off writes SfxOn 0 straight away and swaps the button to Sound On. The mute and
		// the hidden yellow box are checked after Back closes the menu.
		Play.Run("wait 3", "tap Pause", "wait 0.5", "tap Sound Off");
		Assert.Equal(0, PlayerPrefs.GetInt("SfxOn"));
		Assert.True(Active("Sound On"));
		Play.Run("tap Back", "wait 1");
		Assert.True(MasterAudio.MixerMuted);
		Assert.False(Words(0).yellowBox.GetComponent<UISprite>().enabled);

		// Switching sound back on restores the box and unmutes, and page 1's narration plays a
		// second time.
		Play.Run("tap Pause", "wait 0.5", "tap Sound On", "tap Back", "wait 2");
		Assert.Equal(1, PlayerPrefs.GetInt("SfxOn"));
		Assert.False(MasterAudio.MixerMuted);
		Assert.True(Words(0).yellowBox.GetComponent<UISprite>().enabled);
		Assert.Equal(2, Play.Count("sound play narration_page_1"));

		Play.Run("wait 1", "tap Pause", "wait 0.5", "tap Sound Off", "tap Sound On", "tap Back"); // switched back and forth: no change
		Assert.True(Play.Printed("NO CHANGE TO SFX Pref"));
		Assert.True(Words(0).yellowBox.GetComponent<UISprite>().enabled);
		Play.NoErrors();
	}

	[Fact]
	public void HomeFadesBackToAResetMenuAndTheBookStartsAgain()
	{
		StartBook();
		Turn(1);
		Cloud cloud = Object.FindObjectOfType<Cloud>();
		// Home from the pause menu restores time scale 1 at once, stops page 2's narration and
		// enters GoingToMenu. Half a second later the fade panel is partway, with alpha 0.3 to
		// 0.7.
		Play.Run("tap Pause", "wait 0.5", "tap Home");
		Assert.Equal(1f, Time.timeScale);
		Assert.True(Play.Printed("sound stop narration_page_2"));
		Assert.Equal(MainLoop.GameState.GoingToMenu, Scenes.MainLoop.state);
		Play.Run("wait 0.5");
		Assert.InRange(Scenes.MenuController.fadePanel.GetComponent<tk2dSprite>().color.a, 0.3f, 0.7f);
		Play.Run("wait 2");
		// Back at the menu the world is reset: every interior is hidden, every house model's
		// fadeVal is 1, every flake is active with desiredAlpha 1, and the fade panel is clear.
		Assert.True(InMenu());
		Assert.True(Scenes.InteriorAreas.All(a => !a.gameObject.activeSelf));
		Assert.True(Scenes.HouseModels.All(m => m.fadeVal == 1f));
		Assert.True(Scenes.SnowFields.SelectMany(f => f.GetComponentsInChildren<Snowflake>(true)).All(s => s.gameObject.activeSelf && s.desiredAlpha == 1f));
		Assert.Equal(0f, Scenes.MenuController.fadePanel.GetComponent<tk2dSprite>().color.a);

		Play.Run("tap Start", "wait 4");
		Assert.Equal(Page.Scene1_, Current);
		// Starting again reaches page 1 with the camera back at x 150.
		Assert.Equal(150f, MainX, 0);
		Play.NoErrors();
	}

	[Fact]
	public void OnlyTheQuitButtonsAnswerWhileTheQuitPanelShows()
	{
		Boot();
		Play.Run("key Escape", "tap 1200 400", "wait 1"); // the back key, then a tap on Start
		Assert.True(Scenes.MainLoop.inQuitScreen && Active("QuitPanel"));
		// Start's OnTap never ran while the quit panel showed.
		Assert.False(Play.Printed("Button_Start OnTap"));
		Play.Run("tap No");
		Assert.False(Scenes.MainLoop.inQuitScreen || Active("QuitPanel"));
		// Yes sets Host.Quit and prints "quit".
		Play.Run("key Escape", "tap Yes");
		Assert.True(Host.Quit);
		Assert.True(Play.Printed("quit"));
	}

	[Fact]
	public void ReadingTextScrollsUnderAFingerOrFollowsTheNarration()
	{
		StartBook();
		for (int i = 0; i < 11; i++)
		{
			// Each of the 11 panels shows its scene's readingText.
			Assert.Equal(Scenes.SceneController.GetScene(i).readingText, Words(i).textLabel.text);
		}
		Assert.True(Words(0).GetMaxScroll() > 0f);
		Play.Run("wait 3");
		// After 3 s of narration the yellow box sits at y -64 and the label at 64.
		Assert.Equal(-64f, Words(0).yellowBox.transform.localPosition.y);
		Assert.Equal(64f, TextY(0), 1);

		// Fresh start with SfxOn 0, the finger-scrolling mode.
		StartBook(0);
		Vector2 area = Kit.ScreenPointOf("WordsDragArea").Value;
		// Drags from y - 100 to y + 200 over the text area. Two of them reach max scroll, and the
		// reached-end analytics line is logged only once.
		string up = "drag " + area.x + " " + (area.y - 100) + " " + area.x + " " + (area.y + 200);
		Play.Run(up, up);
		Assert.Equal(Words(0).GetMaxScroll(), TextY(0));
		Assert.Equal(1, Play.Count("analytics Scene 1: Finger scrolling text box - reached end"));
		// A 900-unit drag the other way brings the text back to 0 and turns no page.
		Play.Run("drag " + area.x + " " + area.y + " " + area.x + " " + (area.y - 900), "wait 1");
		Assert.Equal(0f, TextY(0));
		Assert.Equal(Page.Scene1_, Current);
		Play.NoErrors();
	}

	[Fact]
	public void HouseModelsFadeAndInteriorsShowAsTheCameraZoomsInAndOut()
	{
		StartBook();
		// Page 1 starts with house 0 at fadeVal 0, its interior showing and the sky camera off.
		Assert.Equal(0f, Scenes.HouseModels[0].fadeVal);
		Assert.True(Scenes.InteriorAreas[0].gameObject.activeInHierarchy);
		Assert.False(Scenes.SkyCamera.gameObject.activeSelf);

		Turn(1);
		// One turn swaps them: house 0 goes to 1 and its interior hides, while house 1 goes to 0
		// and interior 1 shows. Turning back reverses both.
		Assert.Equal(1f, Scenes.HouseModels[0].fadeVal);
		Assert.Equal(0f, Scenes.HouseModels[1].fadeVal);
		Assert.False(Scenes.InteriorAreas[0].gameObject.activeSelf);
		Assert.True(Scenes.InteriorAreas[1].gameObject.activeInHierarchy);

		Turn(1, Backward);
		Assert.Equal(0f, Scenes.HouseModels[0].fadeVal);
		Assert.Equal(1f, Scenes.HouseModels[1].fadeVal);
		Assert.True(Scenes.InteriorAreas[0].gameObject.activeInHierarchy);
		Assert.False(Scenes.InteriorAreas[1].gameObject.activeSelf);

		// Seven turns from page 1 reach page 8. There every interior is hidden, the orthographic
		// size is 768 and the sky camera is on.
		Turn(7);
		Assert.Equal(Page.Scene8_, Current);
		Assert.Equal(1f, Scenes.HouseModels[3].fadeVal);
		Assert.True(Scenes.InteriorAreas.All(a => !a.gameObject.activeSelf));
		Assert.Equal(768f, Scenes.MainCamera.cameraTk2d.CameraSettings.orthographicSize);
		Assert.True(Scenes.SkyCamera.gameObject.activeSelf);
		Play.NoErrors();
	}

	[Fact]
	public void SnowFallsRespawnsFadesWithTheZoomsAndDriftsOnTheSleighPage()
	{
		Boot();
		// Passing true includes inactive flakes, so the same array can be checked after the book
		// deactivates them.
		Snowflake[] flakes = Scenes.SnowFields.SelectMany(f => f.GetComponentsInChildren<Snowflake>(true)).ToArray();
		float y = flakes[0].transform.localPosition.y;
		Play.Run("wait 0.5");
		Assert.True(flakes[0].transform.localPosition.y < y);
		bool respawned = false;
		// Sixty half-second samples (30 s) look for a rise of more than 1000 between two samples,
		// which the respawn test treats as a flake back at the top.
		for (int i = 0; i < 60; i++)
		{
			y = flakes[0].transform.localPosition.y;
			Play.Run("wait 0.5");
			respawned |= flakes[0].transform.localPosition.y > y + 1000f; // back at the top
		}
		Assert.True(respawned);
		// On the menu all flakes stay within y -900 to 920 and within world x 1400 of -5462.
		Assert.All(flakes, s => Assert.InRange(s.transform.localPosition.y, -900f, -900f + 1820f));
		Assert.All(flakes, s => Assert.InRange(s.transform.position.x, -5462f - 1400f, -5462f + 1400f));

		Play.Run("tap Start", "wait 4");
		// Starting the book deactivates every flake. On page 8 all are active with sideways drift,
		// and one more turn clears the drift to 0.
		Assert.All(flakes, s => Assert.False(s.gameObject.activeSelf));
		Turn(7);
		Assert.Equal(Page.Scene8_, Current);
		Assert.All(flakes, s => Assert.True(s.gameObject.activeSelf));
		Assert.All(flakes, s => Assert.NotEqual(0f, s.extraMovementX));
		Turn(1);
		Assert.All(flakes, s => Assert.Equal(0f, s.extraMovementX));
		Play.NoErrors();
	}

	[Fact]
	public void UiPiecesPressPulseAnchorFollowAndFade()
	{
		Play.Load("MainScene");
		Play.Run("wait 0.1");
		Transform moreApps = GameObject.Find("More Apps").transform;
		// 0.1 s after load the button is mid-pulse (scale not 1) and matches Start's scale. Once
		// config is read it is back at 1.
		Assert.NotEqual(1f, moreApps.localScale.x);
		Assert.Equal(GameObject.Find("Start").transform.localScale.x, moreApps.localScale.x); // pulses with the rest of its screen
		Play.Run("wait 2");
		ConfigRead();
		Assert.Equal(1f, moreApps.localScale.x);
		Assert.Equal(-5462f, Scenes.MainCamera.transform.position.x, 0);
		Assert.True(Play.Printed("SET IN APP QUALITY LEVEL FOR TEXTURES"));
		Assert.Equal(CameraClearFlags.Nothing, Scenes.GuiCamera.clearFlags);

		Transform info = GameObject.Find("Info").transform;
		Play.Run("tap Info");
		// The tap presses Info below scale 1, and it returns to 1 within 0.5 s.
		Assert.True(info.localScale.x < 1f);
		Play.Run("wait 0.5");
		Assert.Equal(1f, info.localScale.x);

		Play.Run("wait 2", "tap Home", "wait 2", "tap Start", "wait 4");
		Assert.Equal(150f, Scenes.MainCamera.transform.position.x, 0);
		// The Pause button's screen point must be within 0.1 of (124, 1408).
		Assert.True((Kit.ScreenPointOf("Pause").Value - new Vector2(124f, 1408f)).magnitude < 0.1f);
		// NoErrors runs before the next tap because that tap is expected to log an error line.
		Play.NoErrors();
		Play.Run("tap Home"); // the hidden Info screen's, off the screen: not pressed
		// A name whose point is off the screen logs an error and presses nothing, so the GUI
		// camera stays at zero.
		Assert.True(Play.Printed("error: -5288 2924 is off the screen"));
		Assert.Equal(Vector2.zero, GuiCam);
	}
}
