/*
 * Controls every GlowingLight under this object as a group. EnterScene starts them all or turns
 * them all off, depending on onAtStart. Awake gathers the lights once and is guarded so EnterScene
 * can call it early.
 */
using UnityEngine;

public class GlowingLights : MonoBehaviour 
{
	public bool onAtStart;
	private GlowingLight[] lights;

	private bool awakeCalled = false;

	public GlowingLights()
	{
	}

	public void EnterScene ()
	{
		if (!awakeCalled)
			Awake ();

		foreach (GlowingLight glowingLight in lights)
		{
			if (onAtStart)
				glowingLight.SetActive();
			else
				glowingLight.TurnOff();
		}
	}

	void Awake ()
	{
		if (!awakeCalled)
		{
			lights = gameObject.GetComponentsInChildren <GlowingLight>();
			awakeCalled = true;
		}
	}

	public void TurnOn ()
	{
		foreach (GlowingLight glowingLight in lights)
		{
			glowingLight.SetActive();
		}
	}
	
	public void TurnOff ()
	{
		foreach (GlowingLight glowingLight in lights)
		{
			glowingLight.TurnOff();
		}
	}
}
