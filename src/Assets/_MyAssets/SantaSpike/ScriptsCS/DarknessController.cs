/*
 * Chooses a room lighting overlay from two switchable objects, the curtains and the light switch,
 * each read by its current index. EnterScene resets both to index 0 and applies the result, and
 * Curtains and LightSwitch call StateChanged after each change. Each outcome shows at most one of
 * two fade panels. Only in total darkness are the characters' eyes shown, and only for a character
 * whose scene progress is still 0.
 */
using UnityEngine;

public class DarknessController : MonoBehaviour 
{
	public ChangeableGameObject curtains;
	public ChangeableGameObject lightSwitch;
	public FadePanel totalDarkness;
	public FadePanel windowOpen;
	private bool awakeDone = false;

	public GameObject EvdavioEyes;
	public GameObject GeorgeEyes;
	public Character Evdavio;
	public Character George;

	public DarknessController()
	{
	}

	/// <summary>
	/// Activates both panels so their later Show and Hide calls act on active objects, and starts
	/// with both pairs of eyes hidden.
	/// </summary>
	public void Awake () 
	{
		if (!totalDarkness.gameObject.activeInHierarchy)
			totalDarkness.gameObject.SetActive(true);

		if (!windowOpen.gameObject.activeInHierarchy)
			windowOpen.gameObject.SetActive(true);

		awakeDone = true;

		EvdavioEyes.renderer.enabled = false;
		GeorgeEyes.renderer.enabled = false;
	}

	public void EnterScene ()
	{
		if (!awakeDone)
			Awake ();

		curtains.SetCurrentObject (0);
		lightSwitch.SetCurrentObject (0);
		StateChanged ();
	}

	/// <summary>
	/// Switch index 0 means no darkness. With the switch at a nonzero index, curtains at 0 give the
	/// window-open panel and any other curtain index gives total darkness.
	/// </summary>
	public void StateChanged ()
	{
		if (curtains.currentObjectId == 0)
		{
			if (lightSwitch.currentObjectId == 0)
			{
				HideAllDarknesses ();
			}
			else
			{
				ShowDarknessWithWindowOpen();
			}
		}
		else if (lightSwitch.currentObjectId == 0)
		{
			HideAllDarknesses ();
		}
		else
		{
			ShowTotalDarkness ();
		}
	}

	private void HideAllDarknesses ()
	{
		totalDarkness.Hide ();
		windowOpen.Hide ();

		EvdavioEyes.renderer.enabled = false;
		GeorgeEyes.renderer.enabled = false;
	}

	private void ShowTotalDarkness ()
	{
		totalDarkness.Show ();
		windowOpen.Hide ();

		if (Evdavio.sceneProgress == 0)
			EvdavioEyes.renderer.enabled = true;

		if (George.sceneProgress == 0)
			GeorgeEyes.renderer.enabled = true;
	}

	private void ShowDarknessWithWindowOpen ()
	{
		totalDarkness.Hide ();
		windowOpen.Show ();

		EvdavioEyes.renderer.enabled = false;
		GeorgeEyes.renderer.enabled = false;
	}
}
