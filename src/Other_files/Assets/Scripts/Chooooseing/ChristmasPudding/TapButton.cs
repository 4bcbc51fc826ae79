/*
 * Taps arriving as OnTapMsg count only while isEnabled is true; EnterScene turns that off and
 * zeroes tapValue, and Update drains it every frame.
 */
using UnityEngine;

// The stir button: each tap raises tapValue (0 to 1), which falls back to 0 over time.
public class TapButton : MonoBehaviour
{
	public bool isEnabled;
	public float tapValue;
	public float tapIncrease = 0.2f;
	public float fallSpeed = 0.4f;

//----------------------------------------------------
	public void EnterScene ()
	{
		isEnabled = false;
		tapValue = 0.0f;
	}

//----------------------------------------------------
	void OnTapMsg ()
	{
		if (isEnabled)
		{
			tapValue += tapIncrease;
			if (tapValue > 1.0f)
			{
				tapValue = 1.0f;
			}
		}
	}

//----------------------------------------------------
	void Update ()
	{
		if (tapValue > 0.0f)
		{
			// At the default 0.4 a second, a full 1.0 drains to 0 in 2.5 seconds, and five taps at
			// 0.2 fill it.
			tapValue -= fallSpeed * Time.deltaTime;
			if (tapValue < 0.0f)
			{
				tapValue = 0.0f;
			}
		}
	}
}
