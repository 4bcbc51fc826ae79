/*
 * Drives the pause menu: Open shows its buttons and starts growing a backing sprite, Close fades
 * the buttons out and shrinks the sprite, and Update steps the size each frame while blending the
 * sprite colour between closed and open. Open reads the sound-effects preference from PlayerPrefs
 * and Close compares against it, so the caller learns whether the player toggled sound while
 * paused. CloseFromStartButton does the same fades but snaps the sprite back to its closed size
 * with no animation.
 */
using UnityEngine;

public class PauseMenuBack : MonoBehaviour 
{

    public GameObject pauseButton;
    public GameObject backButton;
    public GameObject homeButton;
    public GameObject soundFxButton;
    public GameObject soundFxOffButton;
    public GameObject screenFade;
    public GameObject pausedWord;
    public MainLoop mainLoop;
    
    public UISprite spriteBack;
    public Color closedColor;
    public Color openColor;
    public float minSize;
    public float maxSize;
    public float scaleSpeed;

    private bool isOpening;
    private bool isClosing;
    private int sfxOnAtOpen;

    private float scale;

    void Awake()
    {
        // mainLoop is replaced by a scene search, whatever was assigned in the inspector.
        mainLoop = GameObject.FindObjectOfType<MainLoop>();

        backButton.SetActive(false);
        homeButton.SetActive(false);
        soundFxButton.SetActive(false);
        soundFxOffButton.SetActive(false);
    }

	// Use this for initialization
    void Start () 
    {
        spriteBack.color = closedColor;
        scale = minSize;
	}

	// Update is called once per frame
	void Update () 
    {
        if (isOpening)
        {
            // Size changes by a fixed scaleSpeed per frame, not per second; for example, minSize
            // 100, maxSize 400 and scaleSpeed 50 reach full size after six frames.
            scale += scaleSpeed;
            if (scale >= maxSize)
            {
                scale = maxSize;
                isOpening = false;
            }

            SetScaleAndColour();
        }

        if (isClosing)
        {
            scale -= scaleSpeed;
            if (scale <= minSize)
            {
                scale = minSize;
                isClosing = false;
            }

            SetScaleAndColour();
        }
	}

    void SetScaleAndColour()
    {
        // Width is truncated to whole units before it is applied.
        spriteBack.width = (int)scale;

        float ratio = DaltaLio.GetRatio(scale, minSize, maxSize);
        Color col = DaltaLio.GetColorBetween(ratio, closedColor, openColor);
        spriteBack.color = col;
    }

    public void Open()
    {
        sfxOnAtOpen = PlayerPrefs.GetInt("SfxOn");

        pausedWord.SetActive(true);
        screenFade.SetActive(true);
        pauseButton.GetComponent<FadeInAndOut>().FadeOutAndDeactivate();
        backButton.SetActive(true);
        homeButton.SetActive(true);
        // With SfxOn at 1 the button that turns sound off is shown, and any other value shows the
        // button that turns it on.
        if (PlayerPrefs.GetInt("SfxOn") == 1)
        {
            soundFxOffButton.SetActive(true);
        }
        else
        {
            soundFxButton.SetActive(true);
        }
        isOpening = true;
        // Clearing isClosing stops a close still in progress from fighting the open.
        isClosing = false;
     }

    public void CloseFromStartButton()
    {
        Debug.Log ("PauseMenuBack:CloseFromStartButton");

        pauseButton.GetComponent<FadeInAndOut>().Show();
        backButton.GetComponent<FadeInAndOut>().FadeOutAndDeactivate();
        homeButton.GetComponent<FadeInAndOut>().FadeOutAndDeactivate();
        soundFxButton.GetComponent<FadeInAndOut>().FadeOutAndDeactivate();
        soundFxOffButton.GetComponent<FadeInAndOut>().FadeOutAndDeactivate();
        screenFade.GetComponent<FadeInAndOut>().FadeOutAndDeactivate();
        pausedWord.GetComponent<FadeInAndOut>().FadeOutAndDeactivate();
        isOpening = false;
        isClosing = false;
        scale = minSize;
        SetScaleAndColour();
     }

    private bool DoSfxThing()
    {
        // Returns true only when the stored preference differs from its value at the last Open.
        if (PlayerPrefs.GetInt("SfxOn") != sfxOnAtOpen)
        {
            return true;
        }
        else
        {
            Debug.Log("NO CHANGE TO SFX Pref");

            return false;
        }
    }

    public bool Close()
    {
        Debug.Log ("PauseMenuBack:Close");

        pauseButton.GetComponent<FadeInAndOut>().Show();
        backButton.GetComponent<FadeInAndOut>().FadeOutAndDeactivate();
        homeButton.GetComponent<FadeInAndOut>().FadeOutAndDeactivate();
        soundFxButton.GetComponent<FadeInAndOut>().FadeOutAndDeactivate();
        soundFxOffButton.GetComponent<FadeInAndOut>().FadeOutAndDeactivate();
        screenFade.GetComponent<FadeInAndOut>().FadeOutAndDeactivate();
        pausedWord.GetComponent<FadeInAndOut>().FadeOutAndDeactivate();
        isOpening = false;
        isClosing = true;

        return DoSfxThing();
    }
}
