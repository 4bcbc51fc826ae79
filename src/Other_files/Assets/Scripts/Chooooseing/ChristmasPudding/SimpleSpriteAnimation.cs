using UnityEngine;

// Flips a tk2dSprite through its frames, timeTweenFrames seconds a frame (10000 holds it still).
// Looping ones run all the time; the others wait for Play(), show their frames once and hide.
public class SimpleSpriteAnimation : MonoBehaviour
{
	public string[] frameNames;
	public float timeTweenFrames;
	public bool loop = true;
	public bool isActive;

	private tk2dSprite sprite;
	private int frame;
	private float frameTimer;

//----------------------------------------------------
	void Awake ()
	{
		sprite = gameObject.GetComponent<tk2dSprite>();
		isActive = loop;
	}

//----------------------------------------------------
	public void SetTimeTweenframes (float time)
	{
		timeTweenFrames = time;
	}

//----------------------------------------------------
	public void Play ()
	{
		gameObject.SetActive(true);
		isActive = true;
		frame = 0;
		frameTimer = 0.0f;
		sprite.SetSprite(frameNames[frame]);
	}

//----------------------------------------------------
	void Update ()
	{
		if (!isActive)
		{
			return;
		}

		frameTimer += Time.deltaTime;
		if (frameTimer < timeTweenFrames)
		{
			return;
		}
		frameTimer = 0.0f;

		frame++;
		if (frame == frameNames.Length)
		{
			if (!loop)
			{
				isActive = false;
				gameObject.SetActive(false);
				return;
			}
			frame = 0;
		}
		sprite.SetSprite(frameNames[frame]);
	}
}
