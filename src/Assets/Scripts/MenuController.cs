/*
 * Runs the front-end menu: it shows menu screens, moves the UI camera between fixed menu positions
 * and hands over to gameplay. EnterGame and GoToScreen do not act at once; each stores one pending
 * action and starts a countdown, and Update performs the action when the countdown ends, refusing
 * other requests until then. EnterGame_FromStartButton ends that path by moving the camera to the
 * game position, resetting the word panels and the pause menu, and switching MainLoop into game
 * mode. StartMenu and ExitGame bring the menu back with the camera snapped home.
 */
using UnityEngine;

public class MenuController : MonoBehaviour {

    public bool skipMenuScreens = false;

    private ScreenId currentScreen;
    public UiCamController uiCamController;

    private AudioController audioController;

    public MainLoop mainLoop;
    
    public MenuScreen[] menuScreens;
    public GameObject inGamePanel;
    public FadePanel fadePanel;
    public PauseMenuBack pauseMenu;

    public UIController uiController;

    public QuitPanel quitPanel;

    public float waitingToPerformButtonActionDefaultTime;
    private float waitingToPerformButtonAction = 0f;
    public enum ButtonActions
    {
        None = 0,
        GoToScreen = 1,
        GoToGame = 2
    }

    private ButtonActions actionWaiting = ButtonActions.None;

    private ScreenId screenWaiting;
    
    public void Awake()
    {
        audioController = GameObject.FindObjectOfType<AudioController>();

        // menuScreens is indexed later by (int)ScreenId, so the child order, inactive children
        // included, must match the enum values.
        menuScreens = gameObject.GetComponentsInChildren<MenuScreen>(true);
        // Only the clouds under the home screen are collected, and ExitGame resets just these.
        clouds = menuScreens[(int)ScreenId.HomeScreen].GetComponentsInChildren<Cloud>(true);
    }

    public Cloud[] clouds;

    public void StartMenu()
    {
        audioController.StartMenuMusic();

        currentScreen = ScreenId.HomeScreen;

        ShowCurrentScreen (true);

        HideInGamePanel();
    }

    public void ExitGame()
    {
        StartMenu();

        foreach (Cloud cloud in clouds)
        {
            cloud.Reset();
        }
    }

    public bool EnterGame()
    {
        // Only one action can be pending at a time, so a second tap during the wait returns false
        // and is dropped.
        if (actionWaiting != ButtonActions.None)
        {
            return false;
        }

        // Menu music stops as soon as the request is accepted, while the switch itself waits for
        // the countdown.
        audioController.EndMenuMusic();

        waitingToPerformButtonAction = waitingToPerformButtonActionDefaultTime;
        actionWaiting = ButtonActions.GoToGame;

        return true;
    }

    public void EnterGame_FromStartButton()
    {
        uiCamController.StartMovingToNewPosition (new Vector2(-0, 0), true);
        uiController.EnterGame();
        // With currentScreen set to None, ShowCurrentScreen below neither shows a screen nor moves
        // the camera.
        currentScreen = ScreenId.None;
        ShowCurrentScreen (false);
        ShowInGamePanel();

        pauseMenu.CloseFromStartButton();

        mainLoop.EnterGameMode();
    }

    public void ShowInGamePanel()
    {
        inGamePanel.SetActive(true);
    }

    public void HideInGamePanel()
    {
        inGamePanel.SetActive(false);
    }

    private void ShowCurrentScreen(bool snap)
    {
        if (currentScreen != ScreenId.None)
        {
            menuScreens[(int)currentScreen].Show();
        }

        // Only the home screen honours snap; the other two screens always tween with the menu
        // duration, and any other id leaves the camera where it is.
        if (currentScreen == ScreenId.HomeScreen)
        {
            if (snap)
            {
                uiCamController.MoveToPositionNow(new Vector2(-5.462e6f, 0));
            }
            else
            {
                uiCamController.StartMovingToNewPosition (new Vector2(-5.462e6f, 0), false);
            }
        }
        else if (currentScreen == ScreenId.InfoScreen)
        {
            uiCamController.StartMovingToNewPosition (new Vector2(-5.462e6f, 1.536e6f), false);
        }
        else if (currentScreen == ScreenId.LegalScreen)
        {
            uiCamController.StartMovingToNewPosition (new Vector2(-2.731e6f, 1.536e6f), false);
        }
    }

    public bool GoToScreen(ScreenId toScreen)
    {
        if (actionWaiting != ButtonActions.None)
        {
            return false;
        }

        waitingToPerformButtonAction = waitingToPerformButtonActionDefaultTime;
        screenWaiting = toScreen;
        actionWaiting = ButtonActions.GoToScreen;

        return true;
    }

    void Update()
    {
        // Escape opens the quit panel even while an action is pending.
        if (Input.GetKeyDown(KeyCode.Escape)) quitPanel.Show();
        if (actionWaiting != ButtonActions.None)
        {
            waitingToPerformButtonAction -= Time.deltaTime;
            // Example: a default wait of 0.5 with frames of 0.1 seconds performs the action on
            // about the fifth frame after the tap.
            if (waitingToPerformButtonAction <= 0)
            {
                switch (actionWaiting)
                {
                case ButtonActions.GoToScreen:
                    {
                        currentScreen = screenWaiting;

                        // currentScreen is already MoreApps here; if no ParentGateData object
                        // exists, nothing else happens and no screen is shown.
                        if (screenWaiting == ScreenId.MoreApps)
                        {
                            GameObject parentGateObj = GameObject.Find("ParentGateData");

                            if (parentGateObj != null)
                            {
                                GateData gateData = GameObject.Find("ParentGateData").GetComponent<GateData>();
                                gateData.currentFailScene = gateData.currentFailScene;
                                gateData.currentSuccessScene = "CrossSale";
                                gateData.currentFailScene = "MainScene";
                                gateData.currentSuccessURL = string.Empty;
                                gateData.emailAddress = string.Empty;
                                gateData.noParentGate = false;
                                Application.LoadLevel("ParentGate");
                            }
                        }
                        else
                        {
                            ShowCurrentScreen (false);
                        }
                    }
                    break;

                case ButtonActions.GoToGame:
                    {
                        EnterGame_FromStartButton();
                    }
                    break;
                }

                // actionWaiting is cleared only after the action runs, and that is what lets
                // EnterGame and GoToScreen accept new requests.
                actionWaiting = ButtonActions.None;
            }
        }
    }
}
