/*
 * Raises a pudding sprite between bottomPos and topPos as ingredients arrive, and fades its milk
 * layer by the mix. Each ChangeableObjectChanged adds one thirteenth of the height, stopping once
 * fill reaches 1, and counts milk and chocolate.
 */
using UnityEngine;

public class RisingPudding : MonoBehaviour 
{
	public float topPos;
	public float bottomPos;
	public float fillLevel;
	private float addAmount;
	public tk2dSprite milkLayer;
	private float milkCount;
	private float chocCount;
	public SimpleSpriteAnimation milkLayerSA;

	public RisingPudding()
	{
	}

	void Start () 
	{
	
	}

	public void EnterScene ()
	{
		fillLevel = 0.0f;
		SetPuddingHeight();
		addAmount = 1.0f / 13.0f;

		chocCount = 0.0f;
		milkCount = 0.0f;

		// A very long frame time keeps both sprite animations effectively still.
		gameObject.GetComponent<SimpleSpriteAnimation>().timeTweenFrames = 10000.0f;
		milkLayerSA.timeTweenFrames = 10000.0f;
	}

	void SetPuddingHeight ()
	{
		float topDistance = topPos - bottomPos;
		topDistance *= fillLevel;

		Vector3 pos = transform.localPosition;
		pos.y = bottomPos + topDistance;
		transform.localPosition = pos;
	}

	public void ChangeableObjectChanged(ChangeableGameObject changeableObject)
	{
		AddToPudding();
		SetPuddingHeight();

		float notMilkLayerAlpha = 0.0f;

		if (changeableObject.name == "Milk")
		{
			// Milk and the carton each count half.
			milkCount += 0.5f;
		}
		else if(changeableObject.name == "Milk Carton")
		{
			milkCount += 0.5f; 
		}
			else
		{
			chocCount += 1.0f;
		}

		// With one chocolate and some milk, 0.33*0.7 = 0.231, so the milk layer alpha is about
		// 0.47. With no milk yet it is 0, and with milk alone it is 0.7.
		if (milkCount == 0)
			notMilkLayerAlpha = 1.0f;
		else if (chocCount == 0)
				notMilkLayerAlpha = 0.0f;
		else if (chocCount == 3)
				notMilkLayerAlpha = 1.0f;
		else
				notMilkLayerAlpha = chocCount * 0.33f;

		notMilkLayerAlpha *= 0.7f;

		Color col = milkLayer.color;
		col.a = 0.7f - notMilkLayerAlpha;
		milkLayer.color = col;
	}

	public void AddToPudding ()
	{
		if (fillLevel < 1.0f)
			fillLevel += addAmount;
	}
} 
