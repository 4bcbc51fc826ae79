/*
 * Fades a tk2d sprite or a UISprite in and out with HOTween, or sets its alpha at once. The
 * sprite's colour is captured on the first call to any show or hide method and kept as the
 * full-visibility colour. Later calls fade between that colour and the same colour at zero alpha.
 * finishedFading goes false when a tween starts and turns true in the tween's completion callback.
 * When houseThing is assigned, LateUpdate caps a tk2d sprite's alpha at houseThing.fadeVal every
 * frame.
 */
using UnityEngine;
using Holoville.HOTween;
using Holoville.HOTween.Core;

public class FadePanel : MonoBehaviour 
{
	public enum SpriteType
	{
		tk2d,
		uisprite
	}
	public SpriteType spriteType = SpriteType.tk2d;

	public float showHideTime;
	Color startColour;
	/// <summary>
	/// Once set, startColour never changes, so colour edits made after the first call are
	/// overwritten by the next show or hide.
	/// </summary>
	bool startColourSet = false;
	public bool finishedFading = false;
	public bool fadeToFullAlpha = false;

	public HenHouseModel houseThing;

	void Awake()
	{
	
	}
	
	public void ShowImmediate() 
	{
		if(!startColourSet)
		{
			startColourSet = true;
			startColour = spriteType == SpriteType.tk2d ? gameObject.GetComponent<tk2dSprite>().color : gameObject.GetComponent<UISprite>().color;
		}
		if(spriteType == SpriteType.tk2d)
		{
			gameObject.GetComponent<tk2dSprite>().color = new Color(startColour.r,startColour.g,startColour.b,startColour.a);
		}
		else
		{
			gameObject.GetComponent<UISprite>().color = new Color(startColour.r,startColour.g,startColour.b,startColour.a);
		}
	}
		
	public void HideImmediate() 
	{
		if(!startColourSet)
		{
			startColourSet = true;
			startColour = spriteType == SpriteType.tk2d ? gameObject.GetComponent<tk2dSprite>().color : gameObject.GetComponent<UISprite>().color;
		}
		if(spriteType == SpriteType.tk2d)
		{
			gameObject.GetComponent<tk2dSprite>().color = new Color(startColour.r,startColour.g,startColour.b,0);
		}
		else
		{
			gameObject.GetComponent<UISprite>().color = new Color(startColour.r,startColour.g,startColour.b,0);
		}
	}

	public void Show() 
	{
		if(!startColourSet)
		{
			startColourSet = true;
			if(spriteType == SpriteType.tk2d)
			{
				startColour = gameObject.GetComponent<tk2dSprite>().color;	
			}
			else
			{
				startColour = gameObject.GetComponent<UISprite>().color;			
			}
			// Applies only when Show is the first call. If another method captured the colour
			// first, its alpha is kept.
			if(fadeToFullAlpha)
			{
				startColour.a = 1;
			}
		}
		finishedFading = false;
		// Starts from fully transparent, so Show always fades in from zero even if the sprite was
		// already visible.
		if(spriteType == SpriteType.tk2d)
		{
			gameObject.GetComponent<tk2dSprite>().color = new Color(startColour.r,startColour.g,startColour.b,0);	
		}
		else
		{	
			gameObject.GetComponent<UISprite>().color = new Color(startColour.r,startColour.g,startColour.b,0);	
		}
		TweenParms parms = new TweenParms();
		// HOTween animates the sprite's color property by name over showHideTime seconds.
		parms.Prop("color", new Color(startColour.r,startColour.g,startColour.b,startColour.a));
		parms.Ease(EaseType.Linear);
		if(spriteType == SpriteType.tk2d)
		{
			HOTween.To(gameObject.GetComponent<tk2dSprite>(),showHideTime, parms.OnComplete(new TweenDelegate.TweenCallback(FinishedFading)) );
		}
		else
		{
			HOTween.To(gameObject.GetComponent<UISprite>(),showHideTime, parms.OnComplete(new TweenDelegate.TweenCallback(FinishedFading)) );
		}
	}
	private void FinishedFading()
	{
		finishedFading = true;
	}
	void LateUpdate()
	{
		if(houseThing != null)
		{
			if(spriteType == SpriteType.tk2d)
			{
				Color col1 = gameObject.GetComponent<tk2dSprite>().color;			
				// Only lowers alpha, never raises it. UISprite panels are not capped.
				if(col1.a > houseThing.fadeVal)
				{
					col1.a = houseThing.fadeVal;
				}
				gameObject.GetComponent<tk2dSprite>().color = col1;	
			}
		}
	}
	
	public void Hide() 
	{
		if(!startColourSet)
		{
			startColourSet = true;
			startColour = spriteType == SpriteType.tk2d ? gameObject.GetComponent<tk2dSprite>().color : gameObject.GetComponent<UISprite>().color;
		}
		finishedFading = false;
		TweenParms parms = new TweenParms();
		// Hide tweens from the current colour, so calling it mid-fade carries on from wherever the
		// fade is.
		parms.Prop("color", new Color(startColour.r,startColour.g,startColour.b, 0));
		parms.Ease(EaseType.Linear);
		if(spriteType == SpriteType.tk2d)
		{
			HOTween.To(gameObject.GetComponent<tk2dSprite>(),showHideTime, parms.OnComplete(new TweenDelegate.TweenCallback(FinishedFading)) );
		}
		else
		{
			HOTween.To(gameObject.GetComponent<UISprite>(),showHideTime, parms.OnComplete(new TweenDelegate.TweenCallback(FinishedFading)) );
		}
	}
}
