/*
 * Tapping the present plays the pop-out animation on the other animation layer.
 */
using UnityEngine;

public class SleighPresent : MonoBehaviour 
{
	public AnimationController animController;

	public SleighPresent()
	{
	}

	void Start()
	{

	}

	void OnTapMsg ()
	{
		animController.PlayAnimationOnOtherLayer("evdavio pressie pop out");
	}
}
