using UnityEngine;

public class MainLoop : MonoBehaviour
{

    public bool                 logOn;

    public SnowField []         snowFields;
    
    public ZoomTransition       menuZoomTransition;
    public CameraController     mainCamera;
    public SceneController      sceneController;
    public MenuController       menuController;
    public CameraController     cameraController;
    public FadePanel            fadePanel;
    public AudioController      audioController;
    public UIController         uiController;
    SkyCamera                   skyCamera;
    public PauseMenuBack		pauseMenuBack;
    float						registerDragToNewSceneTimer;

    public SceneLoop_7			sceneLoop7;

    public HenHouseCameraController henHousecameraController;

    public bool                 isPaused;

    public bool                 inQuitScreen; 

    public enum                 GameState
    {
        InMenu,
        InGame,
        GoingToMenu,
        kInIntro
    }

    public bool                 lastTransitionIsForward;

    public GameState            state;

    void OnApplicationPause(bool pauseStatus)
    {
    }
    
    void Awake()
    {
        Globals.g_mainLoop = this;

        skyCamera = FindObjectOfType(typeof(SkyCamera)) as SkyCamera;
        
        DaltaLio.Initialise();
        Application.targetFrameRate = 30;

        Vector3 p = cameraController.transform.localPosition;
        p.y = 0;

        cameraController.transform.localPosition = p;
        cameraController.camera.cullingMask &= ~(1 << LayerMask.NameToLayer("HenHouse"));

        uiController = FindObjectOfType(typeof(UIController)) as UIController;


#if UNITY_EDITOR
        if(henHousecameraController == null)
		{
		    henHousecameraController = FindObjectOfType(typeof(HenHouseCameraController)) as HenHouseCameraController;
		}
        
#endif        
        print("Before: " + Screen.height + " / " + QualitySettings.masterTextureLimit);
        if (Screen.height > 800) // is an iPhone 5 or iPad4
        {
            QualitySettings.masterTextureLimit = 0;

        }
        print("After: " + Screen.height + " / " + QualitySettings.masterTextureLimit);

    }

    
    
    //  Menu stuff
    void Start ()
    {
        // start flurry session
        FlurryWrapper.StartSession();

	    if (!PlayerPrefs.HasKey("SfxOn"))
	    {
            PlayerPrefs.SetInt("SfxOn", 1);
	    }

        Physics.IgnoreLayerCollision(0, 11);
        Physics.IgnoreLayerCollision(11, 0);
        Physics.IgnoreLayerCollision(10, 11);
        Physics.IgnoreLayerCollision(11, 10);
        Physics.IgnoreLayerCollision(12, 11);
        Physics.IgnoreLayerCollision(11, 12);


        sceneController.StartMenu();
	    if (menuController.skipMenuScreens)
        {
            state = GameState.InGame;
            menuController.EnterGame_FromStartButton();
        }
        else
	    {
            state = GameState.InMenu;
            menuController.StartMenu();
            cameraController.ResetForMenu();
	    }

	    if (PlayerPrefs.GetInt("SfxOn") == 1)
	    {
            TurnSfxOn(false);
	    }
        else
        {
            TurnSfxOff(false);
        }
    }


    public void TurnSfxOn(bool fromPauseMenu)
    {
        Debug.Log("*****       ******       *****       ******       MainLoop TurnSfxOn");

        audioController.TurnSfxOn(fromPauseMenu);
        uiController.TurnOffFingerScrolling();
        if (fromPauseMenu)
        {
            // tell it to clear camera controller slide history, and break that word down again from the current scene
            uiController.ResetTheWordBox((int)sceneController.currentScene);
        }


    }

    public void Pause()
    {
        FlurryWrapper.LogEvent("Pressed Pause");
        audioController.Pause();
        
        Time.timeScale = 0;
        pauseMenuBack.Open();
        
        isPaused = true;

    }
    
        

    public void UnPause()
    {
        bool wasSfxToggled = pauseMenuBack.Close();
        if(wasSfxToggled)
        {
            if (PlayerPrefs.GetInt("SfxOn") == 0)
            {
                TurnSfxOff(true);
            }
            else
            {
                TurnSfxOn(true);
            }
        }
        audioController.UnPause(wasSfxToggled);
    

        Time.timeScale = 1;

        isPaused = false;

    }

    public void ScreenTapNotOnGui()
    {
        if (isPaused)
        {
            UnPause();
        }
    }

	public void TurnSfxOff(bool fromPauseMenu)
	{
	    Debug.Log("*****       ******       *****       ******       MainLoop TurnSfxOff");
        audioController.TurnSfxOff();
        uiController.TurnOnFingerScrolling(fromPauseMenu);
	}

    public void EnterGameMode()
    {
        registerDragToNewSceneTimer = 0;

        lastTransitionIsForward = true;

        state = GameState.InGame;
        if (sceneController.startAtScene == SceneController.SceneType.Scene3_) // if debugging and starting at a later scene, overload the zoom transition to start from the relevant point
        {
            menuZoomTransition.toWindow = sceneController.GetSceneLoop(1).gameObject.GetComponent<ZoomTransition>().toWindow;
            menuZoomTransition.nextScene = sceneController.GetSceneLoop(2);
        }
        else if (sceneController.startAtScene == SceneController.SceneType.Scene2_)
        {
            menuZoomTransition.toWindow = sceneController.GetSceneLoop(0).gameObject.GetComponent<ZoomTransition>().toWindow;
            menuZoomTransition.nextScene = sceneController.GetSceneLoop(1);
        }
        else if (sceneController.startAtScene == SceneController.SceneType.Scene4_)
        {
            menuZoomTransition.toWindow = sceneController.GetSceneLoop(1).gameObject.GetComponent<ZoomTransition>().toWindow;
            menuZoomTransition.nextScene = sceneController.GetSceneLoop(3);
        }
        else if (sceneController.startAtScene == SceneController.SceneType.Scene5_)
        {
            menuZoomTransition.toWindow = sceneController.GetSceneLoop(1).gameObject.GetComponent<ZoomTransition>().toWindow;
            menuZoomTransition.nextScene = sceneController.GetSceneLoop(4);
        }
        else if (sceneController.startAtScene == SceneController.SceneType.Scene6_)
        {
            menuZoomTransition.toWindow = sceneController.GetSceneLoop(4).gameObject.GetComponent<ZoomTransition>().toWindow;
            menuZoomTransition.nextScene = sceneController.GetSceneLoop(5);
        }
        else if (sceneController.startAtScene == SceneController.SceneType.Scene7_UnwrappingPresents)
        {
            menuZoomTransition.toWindow = sceneController.GetSceneLoop(4).gameObject.GetComponent<ZoomTransition>().toWindow;
            menuZoomTransition.nextScene = sceneController.GetSceneLoop(6);
        }
        else if (sceneController.startAtScene == SceneController.SceneType.Scene10_)
        {
            menuZoomTransition.toWindow = sceneController.GetSceneLoop(8).gameObject.GetComponent<ZoomTransition>().toWindow;
            menuZoomTransition.nextScene = sceneController.GetSceneLoop(9);
        }


        cameraController.EnterGameMode(menuZoomTransition);
        sceneController.StartGame();
        audioController.StartScenePlayback((int)sceneController.currentScene);
    }

    public void ExitGameMode()
    {
        fadePanel.Show();
        state = GameState.GoingToMenu;
        audioController.ExitGameMode();
        
    }

    public void FadeOutSnow()
    {
        foreach (SnowField snowField in snowFields)
        {
            snowField.FadeOut();
        }
    }

    public void ExitGameModeNow()
    {
        fadePanel.Hide();
        state = GameState.InMenu;
        sceneController.StartMenu();
        menuController.ExitGame();
        cameraController.ResetForMenu();
        skyCamera.ResetForMenu();

        
        // reset any special stuff left hanging around
        HideAllInteriorScenes();
        ShowAllHouseModels();

        foreach (SnowField snowField in snowFields)
        {
            snowField.Restart();
            snowField.FadeIn();
        }
    }

    void ShowAllHouseModels()
    {
        HenHouseModel[] allModels = FindObjectsOfType(typeof(HenHouseModel)) as HenHouseModel[];
        foreach (HenHouseModel model in allModels)
        {
            model.Show();
        }
    }

    void HideAllInteriorScenes()
    {
        InteriorScenes iss = FindObjectOfType(typeof(InteriorScenes)) as InteriorScenes;
        iss.HideAll();
    }

    public void RegisterDragToNewSceneSoon(float delay)
    {
        registerDragToNewSceneTimer = delay;
    }

    public void RegisterDragToNewScene(float scrollSpeed, bool goingForward)
    {
        registerDragToNewSceneTimer = 0; // cancel any lagging

        if(logOn)
            Debug.Log("*****       ******       *****       ******       MainLoop: RegisterDragToNewScene ");

        lastTransitionIsForward = goingForward;


        // decide which kind of zoom out and/or in to do
        if (!goingForward)
        {
            // reject backwards sliding unless in game
            if(state != GameState.InGame) return;

            int zoomOutSceneId = (int)sceneController.currentScene - 1;
            // the "zoom out" is actually a zoom in where we want to zoom out again.
            mainCamera.zoomTransition = sceneController.GetScene(zoomOutSceneId).gameObject.GetComponent<ZoomTransition>();
        }
        else
        {
            if (sceneController.currentScene == SceneController.SceneType.Scene11_EndScene)
            {
                ExitGameModeFromLastScene();
                return;
            }
            // otherwise we are moving on to the right, and should use the current zoom transition
            mainCamera.zoomTransition = sceneController.GetCurrentScene().gameObject.GetComponent<ZoomTransition>();

        }

        // figure what type of toWindow scene we're looking at, and see if it has a zoom transition
        SceneController.SceneType nextSceneType = SceneController.SceneType.Scene1_;
        ZoomTransition nextZoomTransition = null;
        if (goingForward)
        {
            // the current scene is definitely right
            nextZoomTransition = sceneController.GetCurrentScene().gameObject.GetComponent<ZoomTransition>();
            nextSceneType = (SceneController.SceneType)(((int)sceneController.currentScene) + 1);
        }
        else
        {
            // we need to refer to the next scene BACK, not the current one
            nextSceneType = (SceneController.SceneType)(((int)sceneController.currentScene) - 1);
            nextZoomTransition = sceneController.GetScene((int)nextSceneType).gameObject.GetComponent<ZoomTransition>();
        }


        // does the next scene have a "zoom in" transition?
        ZoomOutController zoomOutController = GetZoomOutForScene(sceneController.currentScene, goingForward);
        ZoomInController zoomInController = GetZoomInForScene(nextSceneType, goingForward);



        
        // DEAL WITH CAMERA CONTROLLER

        // (camera controllers should only ever have a zoom transition if they are going forward
        if (sceneController.GetCurrentScene().interiorScene != null)
        {
            
            // figure out which camera controller to use
            CameraController currentSceneCamera = null;
            currentSceneCamera = sceneController.GetCurrentSceneCamera();
            currentSceneCamera.EndDragging();



            if (nextZoomTransition.GetFromWindow() != null)// handle zoom outs
            {
                if (nextZoomTransition.GetToWindow() != null)// handle zoom ins
                {
                    if (logOn)
                        Debug.Log("*****       ******       *****       ******       MainLoop: zoom out and then in");
                    mainCamera.ZoomOutAndIn_Soon(zoomOutController, zoomInController);
                    foreach (SnowField snowField in snowFields)
                    {
                        snowField.FadeIn();
                    }

                    if (nextZoomTransition.GetFromWindow().model != null)
                    {
                        nextZoomTransition.GetFromWindow().model.Show();
                    }
                    if (currentSceneCamera != null)
                    {
                        currentSceneCamera.StopBounceBack();
                    }
                    if (goingForward)
                    {
                        sceneController.MoveOnToNextScene();
                    }
                    else
                    {
                        sceneController.MoveBackToLastScene();
                    }
                }
                else // handle just the zoom out
                {
                    if (logOn)
                        Debug.Log("*****       ******       *****       ******       MainLoop: zoom out");
                    if (nextZoomTransition.GetFromWindow().model != null)
                    {
                        nextZoomTransition.GetFromWindow().model.Show();
                    }
                    if (currentSceneCamera != null)
                    {
                        currentSceneCamera.StopBounceBack();
                    }
                    if (goingForward)
                    {
                        sceneController.MoveOnToNextScene();
                    }
                    else
                    {
                        sceneController.MoveBackToLastScene();
                    }
                    mainCamera.MoveOnToNewScene((int)sceneController.currentScene, goingForward);
                    mainCamera.ZoomOut_Soon(zoomOutController);
                    foreach (SnowField snowField in snowFields)
                    {
                        snowField.FadeIn();
                    }
                }
            }
            else
            {
                if (logOn)
                    Debug.Log("*****       ******       *****       ******       MainLoop: interior slide");
                currentSceneCamera.MoveOnToNewScene((int)nextSceneType, goingForward);
                currentSceneCamera.SetSlideSpeed(scrollSpeed, goingForward);

                if (goingForward)
                {
                    sceneController.MoveOnToNextScene();
                }
                else
                {
                    sceneController.MoveBackToLastScene();
                }

            }
        }
        else
        {
            // handle zoom ins with simple sliding
            if (nextZoomTransition.GetToWindow() != null)// handle zoom ins
            {
                if (logOn)
                    Debug.Log("*****       ******       *****       ******       MainLoop: zoom in");
                mainCamera.EndDragging();
                mainCamera.SetSlideSpeed(scrollSpeed, goingForward);

                if (goingForward)
                {
                    sceneController.MoveOnToNextScene();
                }
                else
                {
                    sceneController.MoveBackToLastScene();
                }

                mainCamera.MoveOnToNewScene((int)sceneController.currentScene, goingForward);

            }
            else // handle no zoom in or zoom out with simple sliding
            {


                if (logOn)
                    Debug.Log("*****       ******       *****       ******       MainLoop: exterior slide");
                mainCamera.EndDragging();


                mainCamera.SetSlideSpeed(scrollSpeed, goingForward);

                if (goingForward)
                {
                    sceneController.MoveOnToNextScene();
                }
                else
                {
                    sceneController.MoveBackToLastScene();
                }

                mainCamera.MoveOnToNewScene((int)sceneController.currentScene, goingForward);
            }
        }
        // DEAL WITH CAMERA CONTROLLER END




        audioController.StartScenePlayback((int)sceneController.currentScene);



        // TOP TEXT BAR:
        if(goingForward)
            uiController.MoveOnToNextScene((int)sceneController.currentScene);
        else
            uiController.MoveBackToLastScene((int)sceneController.currentScene);
    }

    
    public void ExitGameModeFromLastScene()
    {
        if(state == GameState.InGame)// this one should only happen if moving forward
        {        
            sceneController.EndLastScene();
            ExitGameMode();
            cameraController.laggingPaused = true;
        }
    }

    ZoomOutController GetZoomOutForScene(SceneController.SceneType sceneId, bool movingToRight)
    {
        ZoomOutController z = sceneController.GetScene((int)sceneId).gameObject.GetComponent<ZoomOutController>();
        if(z != null)
        {
            if (z.zoomOutWhenGoingForward != movingToRight)
            {
                z = null;
            }
        }
        return z;
    }

    ZoomInController GetZoomInForScene(SceneController.SceneType sceneId, bool movingToRight)
    {
        return sceneController.GetScene((int)sceneId).gameObject.GetComponent<ZoomInController>();
    }

    void Update()
    {
        switch (state)
        {
            case GameState.GoingToMenu:
                if (fadePanel.finishedFading)
                {
                    ExitGameModeNow();
                }
                break;
            case GameState.InGame:
                if (registerDragToNewSceneTimer > 0)
                {
                    registerDragToNewSceneTimer -= Time.deltaTime;
                    if (registerDragToNewSceneTimer <= 0)
                    {
                        RegisterDragToNewScene(0, true);
                    }
                }
                break;
        }
    }
}
