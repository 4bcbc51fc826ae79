/*
 * Base behaviour for tappable buttons: OnTap calls StartPressed, which sets state to Pressed, and
 * Update then scales the button along tweenDaddy's buttonPressScale curve for pressScaleDuration
 * seconds before returning to Nothing at scale 1. Subclasses override OnTap and call base.OnTap to
 * get this animation; those that skip the call act with no animation. Start looks every controller
 * up by type, so it replaces any values set in the inspector.
 */
using UnityEngine;

public class ButtonWrapper : MonoBehaviour {

    public enum State
    {
        Nothing,
        Pressed
    }

    float scaleTarget = 1.0f;
    public float scaleDownLag = 0.8f;
    public float scaleDownTarget = 0.9f;

    public float floatUpSpeed;
    public float floatUpAcceleration = 0.01f;
    public float pressScaleDuration;
    public MenuController menuController;
    public TweenDaddy tweenDaddy;
    public MainLoop mainLoop;
    public UIController uiController;
    public AudioController audioController;
    public SceneController sceneController;
    Vector3 startScale;
    float pressedTimer;

    public State state;

	// Use this for initialization
	void Awake () {
        // Stored before OnEnable runs, so the sign of the original x scale is kept for resets and
        // presses.
        startScale = transform.localScale;
	}
	
	void Start () {
        audioController = GameObject.FindObjectOfType<AudioController>();
        sceneController = GameObject.FindObjectOfType<SceneController>();
        uiController = GameObject.FindObjectOfType<UIController>();
        mainLoop = GameObject.FindObjectOfType<MainLoop>();
        menuController = GameObject.FindObjectOfType<MenuController>();
        tweenDaddy = GameObject.FindObjectOfType<TweenDaddy>();
	}

	void OnEnable ()
	{
        state = State.Nothing;
        transform.localScale = new Vector3(startScale.x, 1.0f, 1.0f);
	}

    public void OnFingerDown()
    {
    }

    public void OnFingerUp()
    {
    }

    public virtual void OnTap()
    {
        Debug.Log("ButtonWrapper OnTap");
        StartPressed();
    }

    void StartPressed()
    {
        state = State.Pressed;
        pressedTimer = 0.0f;
    }

    void Update()
    {
        if (state == State.Pressed)
        {
            pressedTimer += Time.deltaTime;
            // t runs from 0 to 1 over the press; with a 0.2 s duration, 0.05 s in gives t = 0.25.
            float t = pressedTimer / pressScaleDuration;
            float scale = tweenDaddy.buttonPressScale.Evaluate(t);
            // The last frame skips the curve, lands exactly on scale 1 and ends the press.
            if (pressedTimer >= pressScaleDuration)
            {
                scale = 1.0f;
                state = State.Nothing;
            }

            // A negative start x marks a mirrored button, so x is negated to keep it flipped.
            if (startScale.x < 0.0f)
            {
                transform.localScale = new Vector3(-scale, scale, scale);
            }
            else
            {
                transform.localScale = new Vector3(scale, scale, scale);
            }
            
        }
    }


	void FixedUpdate () {

	}
}
