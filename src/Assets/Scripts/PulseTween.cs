/*
 * Makes a UI element pop in whenever it is enabled: it drops to zero scale, waits a delay
 * staggered by appearOnScreenId, then grows back to its original scale along TweenDaddy's button
 * curve. Timers run either on real frame time or on a fixed 0.08 per frame.
 */
using UnityEngine;

public class PulseTween : MonoBehaviour 
{
    private TweenDaddy tweenDaddy;
    private float tweenTimer;
    public int appearOnScreenId;
    public bool useFixedDeltaTime = false;

    private AnimationCurve enterAnimCurve;
    private Vector3 startScale;
    private float showTimer = 0;
    public enum EnterCurveType
    {
        kPulse = 0,
        kSmoother = 1
    }

    public EnterCurveType enterCurveType;

    public enum CurveDuration
    {
        kMainMenu = 0,
        kFaster = 1,
        kVeryFast = 2,
    }
    public CurveDuration curveDuration;

    public float overrideDuration;

    private float duration;
    
    void Awake()
    {
        startScale = this.transform.localScale;

        tweenDaddy = GameObject.FindObjectOfType<TweenDaddy>();

        enterAnimCurve = tweenDaddy.buttonEnterPulse;

        if (overrideDuration > 0)
        {
            duration = overrideDuration;
            return;
        }

        duration = tweenDaddy.buttonPulseDuration;
    }

    void OnEnable()
    {
        transform.localScale = new Vector3(0, 0, 0);
        // Each id step adds 0.2 seconds, so id 3 starts after 0.6 while id 0 starts in this frame.
        showTimer = 0.2f * appearOnScreenId;
        tweenTimer = 0;

        if (showTimer == 0)
        {
            Show();
        }
    }

    private void Show()
    {
        tweenTimer = duration;
    }

	// Update is called once per frame
	void Update () 
    {
        if (showTimer > 0)
        {
            if (useFixedDeltaTime)
            {
                showTimer -= 0.08f; //about what it is on device anyway. Hard-coding value to get time right on iPad and iPhone 4. Fast iPhone 5
            }
            else
            {
                showTimer -= Time.deltaTime;
            }

            if (showTimer<=0)
            {
                Show();
            }
        }

        if (tweenTimer > 0)
        {
            if (useFixedDeltaTime)
            {
                tweenTimer -= 0.08f; //about what it is on device anyway. Hard-coding value to get time right on iPad and iPhone 4. Fast iPhone 5
            }
            else
            {
                tweenTimer -= Time.deltaTime;
            }

            float scaleP = 0;

            if (tweenTimer <= 0)
            {
                // The last step ignores the curve and pulseScale so the element settles at exactly
                // its starting scale.
                scaleP = 1f;
            }
            else
            {
                // Progress runs from 0 to 1 as the timer drains; with a duration of 0.5 and 0.2
                // left, the curve is read at 0.6.
                scaleP = enterAnimCurve.Evaluate(1f - tweenTimer / duration);

                scaleP *= tweenDaddy.pulseScale;
           }

            transform.localScale = new Vector3(scaleP * startScale.x, scaleP * startScale.y, scaleP * startScale.z);
        }
	}
}
