/*
 * Fades a tk2d sprite's alpha linearly toward zero or maxAlpha at fadeSpeed per second. Taps
 * toggle it, and ChangeableObjectDone switches it on.
 */
using UnityEngine;
using Holoville.HOTween;

public class OnOffSprite : MonoBehaviour 
{
	public float fadeSpeed;
	float currentAlpha;
	float desiredAlpha;
	public bool isOn;
	public bool takeMaxFromStartingAlpha = false;
	public float maxAlpha;
	void Start () 
	{
		// When set, the sprite's starting alpha replaces the maxAlpha set in the inspector.
		if(takeMaxFromStartingAlpha)
		{
			maxAlpha = gameObject.GetComponent<tk2dSprite>().color.a;	
		}
		currentAlpha = gameObject.GetComponent<tk2dSprite>().color.a;
		// TurnOn and TurnOff only set the target; Update fades from the current alpha.
		if(isOn)
		{
			TurnOn();
		}
		else
		{
			TurnOff();
		}
	}
	public void ChangeableObjectDone()
	{
		TurnOn();
	}
	public void OnTapMsg()
	{
		if(isOn)
		{
			TurnOff();
		}
		else
		{
			TurnOn();
		}
	}
	public void TurnOn()
	{
		desiredAlpha = maxAlpha;
		isOn = true;
	}
	public void TurnOff()
	{
		desiredAlpha = 0;
		isOn = false;
	}
	
	void SetFade()
	{
		Color newColor = gameObject.GetComponent<tk2dSprite>().color;
		newColor.a = currentAlpha;
		gameObject.GetComponent<tk2dSprite>().color = newColor;
	}
	
	// Update is called once per frame
	void Update () 
	{
		if(desiredAlpha < currentAlpha)
		{
			// With fadeSpeed 2, alpha falls from 1 to 0 in half a second. The clamp stops
			// overshoot.
			currentAlpha -= fadeSpeed * Time.deltaTime;
			if(currentAlpha < desiredAlpha)
			{
				currentAlpha = desiredAlpha;
			}
			SetFade();
		}
		if(desiredAlpha > currentAlpha)
		{
			currentAlpha += fadeSpeed * Time.deltaTime;
			if(currentAlpha > desiredAlpha)
			{
				currentAlpha = desiredAlpha;
			}
			SetFade();
		}
	}
}
