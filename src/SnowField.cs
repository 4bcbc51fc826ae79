/*
 * Collects the Snowflakes on this object and its children at Awake and gives each one a link back
 * to this field. The other methods pass fade, restart and sideways-movement orders on to each
 * collected flake.
 */
using UnityEngine;

public class SnowField : MonoBehaviour
{
	public float horizonLine;
	public float speed;
	public float moveRatio;
	public float sidewaysMovementMultiplier;
	public SnowFieldsManager snowFieldsManager;

	Snowflake[] snowflakes;

	void Awake()
	{
		// The true argument includes flakes on inactive children, so flakes that are switched off
		// still get the link and the later orders.
		snowflakes = gameObject.GetComponentsInChildren<Snowflake>(true);
		foreach (Snowflake snowflake in snowflakes)
		{
			snowflake.snowField = this;
		}
	}

	public void FadeIn()
	{
		foreach (Snowflake snowflake in snowflakes)
		{
			snowflake.FadeIn(1.0f);
		}
	}

	public void FadeOut()
	{
		foreach (Snowflake snowflake in snowflakes)
		{
			snowflake.desiredAlpha = 0.0f;
		}
	}

	public void Restart()
	{
		foreach (Snowflake snowflake in snowflakes)
		{
			snowflake.Reset(false, false);
		}
	}

	public void StartSidewaysMovement()
	{
		foreach (Snowflake snowflake in snowflakes)
		{
			snowflake.StartSidewaysMovement();
		}
	}

	public void StopSidewaysMovement()
	{
		foreach (Snowflake snowflake in snowflakes)
		{
			snowflake.StopSidewaysMovement();
		}
	}
}
