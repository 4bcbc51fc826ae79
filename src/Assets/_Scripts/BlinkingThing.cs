using UnityEngine;

/// <summary>
/// MB for a spine animation thing that has a blink and nothing els
/// </summary>
public class BlinkingThing : MonoBehaviour {
	public SkeletonAnimation skeletonAnimation;
	float blinkTimer = 0f;
	public string blinkAnimName;

	public float blinkMinGap = 0.3f;
	public float blinkMaxGap = 2f;

	// Use this for initialization
	void Start() {
		// Start with a random gap so the first blink doesn't fire on the first frame.
		blinkTimer = UnityEngine.Random.Range(blinkMinGap, blinkMaxGap);
	}
	
	// Update is called once per frame
	void Update () {
		if (skeletonAnimation == null)
			return;
		UpdateBlink ();
	}
	void UpdateBlink() {
		blinkTimer -= Time.deltaTime;
		if (blinkTimer <= 0f) {
			Blink ();
			// Adding rather than assigning keeps any overshoot from the last frame.
			blinkTimer += UnityEngine.Random.Range (blinkMinGap, blinkMaxGap);
		}
	}
	void Blink() {
		skeletonAnimation.state.AddAnimation (1, blinkAnimName, false, 0f);
	}
}
