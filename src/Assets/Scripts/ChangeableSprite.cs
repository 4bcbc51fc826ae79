/*
 * Cycles a tk2d sprite through a list of sprite names on each tap. It can also play a sound and
 * briefly pulse the object's scale, using a shared curve taken from TweenDaddy.
 */
using UnityEngine;

public class ChangeableSprite : MonoBehaviour 
{
	public tk2dSprite sprite;
	public string [] spriteNames;
	public int currentSpriteId = 0;
	public TweenDaddy tweenDaddy;
	float pulseTimer = 0;
	float scaleMultiplier = 0.1f;
	float pulseTime = 0.6f;
	public bool hasPulse = true;
	public bool isLooping = true;
	public MasterAudioGroup sfx;

	void Awake()
	{
		tweenDaddy = FindObjectOfType<TweenDaddy>();
	}
	
	void Start () 
	{
	}
	
	// Update is called once per frame
	void Update () 
	{
		if(pulseTimer > 0)
		{
			float scale = 1;
			pulseTimer -= Time.deltaTime;
			if(pulseTimer <= 0)
			{
				pulseTimer = 0;
			}
			// The curve input runs from 0 to 1 as the timer drains. A curve value of 1 gives a
			// scale of 1.1. Only x and y are overwritten; z keeps its value.
			scale = 1 + scaleMultiplier * tweenDaddy.changeableThingPulse.Evaluate(1 - pulseTimer / pulseTime);
			Vector3 scaleVec = transform.localScale;
			scaleVec.x = scale;
			scaleVec.y = scale;
			transform.localScale = scaleVec;
		}
	}

	// added that optional parameter for other uses, not meant to override
	public void OnTapMsg()
	{
		OnTapMsg( null );
	} 

	public void OnTapMsg( GameObject infoGO )
	{
		currentSpriteId++;
		// With three names, id 2 becomes 3: looping wraps it to 0, otherwise it stays on 2.
		if(currentSpriteId >= spriteNames.Length)
		{
			if(isLooping)
			{
				currentSpriteId = 0;
			}
			else
			{
				currentSpriteId = spriteNames.Length - 1;
			}
		}
		if(sfx != null)
		{
			MasterAudio.PlaySoundAndForget(sfx.name);
		}
		if(hasPulse)
		{
			pulseTimer = pulseTime;
		}
		sprite.SetSprite(spriteNames[currentSpriteId]);
	}
}
