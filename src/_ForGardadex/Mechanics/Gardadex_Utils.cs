using UnityEngine;

// Small maths and random helpers shared by the mechanics. DaltaLio is the same helpers under the other name.
public abstract class Gardadex_Utils
{
	public static int GetRand(int range)
	{
		return Random.Range(0, range);
	}

	public static float GetRandBetween(float min, float max)
	{
		return Random.Range(min, max);
	}

	// adds inc to value, wrapping it round so it stays between min and max
	public static void IncrementLoop(ref float value, float inc, float min, float max)
	{
		value += inc;
		if (value >= max)
		{
			value -= max - min;
		}
		else if (value < min)
		{
			value += max - min;
		}
	}

	// moves value the fraction lag of the way to target
	public static void LagTo(ref float value, float target, float lag)
	{
		value += (target - value) * lag;
	}

	// moves value towards target by step, returns true once it is there
	public static bool Approach(ref float value, float target, float step)
	{
		if (value < target)
		{
			value += step;
			if (value >= target)
			{
				value = target;
			}
		}
		else if (value > target)
		{
			value -= step;
			if (value <= target)
			{
				value = target;
			}
		}
		return value == target;
	}

	// where value sits between min and max, 0 to 1
	public static float GetRatio(float value, float min, float max)
	{
		float ratio = (value - min) / (max - min);
		if (ratio < 0.0f)
		{
			ratio = 0.0f;
		}
		else if (ratio > 1.0f)
		{
			ratio = 1.0f;
		}
		return ratio;
	}

	// the value that sits at ratio between min and max
	public static float SetRatio(float ratio, float min, float max)
	{
		return min + (max - min) * ratio;
	}

	// the ratio of value between min and max, eased in and out along a cosine
	public static float GetCosInterpolation(float value, float min, float max)
	{
		return (1.0f - Mathf.Cos(GetRatio(value, min, max) * Mathf.PI)) * 0.5f;
	}

	public static Vector2 GetPositionBetween(float ratio, Vector2 from, Vector2 to)
	{
		return from + (to - from) * ratio;
	}

	public static Color GetColorBetween(float ratio, Color from, Color to)
	{
		return Color.Lerp(from, to, ratio);
	}

	public static Vector2 GetPositionWithinCircle(float radius)
	{
		float distance = radius * Mathf.Sqrt(Random.Range(0.0f, 1.0f));
		return GetVectorFromAngle(GetRandomRotation()) * distance;
	}

	public static Vector3 GetPositionWithinRectangle(Vector3 topLeft, Vector3 bottomRight)
	{
		return new Vector3(Random.Range(topLeft.x, bottomRight.x), Random.Range(bottomRight.y, topLeft.y), Random.Range(topLeft.z, bottomRight.z));
	}

	// an angle in radians
	public static float GetRandomRotation()
	{
		return Random.Range(0.0f, Mathf.PI * 2.0f);
	}

	// the unit vector pointing at angle (radians)
	public static Vector2 GetVectorFromAngle(float angle)
	{
		return new Vector2(Mathf.Cos(angle), Mathf.Sin(angle));
	}

	// touch positions are screen pixels; the GUI is 1536 units high with its origin at the middle of the screen
	public static Vector2 ConvertFingerPositionToGuiPosition(Vector2 fingerPosition)
	{
		float scale = 1536.0f / Screen.height;
		return new Vector2((fingerPosition.x - Screen.width * 0.5f) * scale, (fingerPosition.y - Screen.height * 0.5f) * scale);
	}

	public static void Assert(bool condition)
	{
		if (!condition)
		{
			Debug.LogError("Assert failed");
		}
	}
}
