using UnityEngine;

// Fades the object's sprite in when it is shown, and out (then deactivates it) when asked.
// Steps by frame, not by time: the pause menu fades while Time.timeScale is 0 (as PulseTween's useFixedDeltaTime does).
public class FadeInAndOut : MonoBehaviour
{
	public float fadeSpeed = 0.1f;	// alpha a frame

	private UISprite sprite;
	private float fullAlpha;
	private bool isFadingOut;

	void Awake()
	{
		sprite = GetComponent<UISprite>();
		fullAlpha = sprite.color.a;
	}

	void OnEnable()
	{
		isFadingOut = false;
		Color col = sprite.color;
		col.a = 0;
		sprite.color = col;
	}

	public void FadeOutAndDeactivate()
	{
		isFadingOut = true;
	}

	// Shown again: a fade-out under way is cancelled and the object fades back in.
	public void Show()
	{
		isFadingOut = false;
		gameObject.SetActive(true);
	}

	void Update()
	{
		Color col = sprite.color;
		if (isFadingOut)
		{
			Gardadex_Utils.Approach(ref col.a, 0, fadeSpeed);
			sprite.color = col;
			if (col.a <= 0)
			{
				gameObject.SetActive(false);
			}
		}
		else if (col.a < fullAlpha)
		{
			Gardadex_Utils.Approach(ref col.a, fullAlpha, fadeSpeed);
			sprite.color = col;
		}
	}
}
