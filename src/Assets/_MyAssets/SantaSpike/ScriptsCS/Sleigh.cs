/*
 * Checks the sleigh against the forest's tree chain each frame. When the sleigh's x passes the
 * next tree, a big active tree counts as a crash unless the jump animation is playing, in which
 * case it counts as a tree passed. Either way the target moves to that tree's next link. Tapping
 * starts the jump animation with a present pop-out and a chains sound.
 */
using UnityEngine;

public class Sleigh : MonoBehaviour 
{
	public AnimationController animationController;
	public string jumpAnimName;
	public string crashAnimName;
	public Forest forest;
	public SceneController sceneController;

	public Sleigh()
	{
	}

	public void EnterScene ()
	{

	}

	private void Crash ()
	{
		animationController.PlayAnimationOnceAndReturnToIdleAnim(crashAnimName);

		forest.Crash ();

		// The crash sound plays only once the scene controller reports it is in position.
		if (sceneController.isInPosition)
			MasterAudio.PlaySoundAndForget("santa_crash2", 1.0f, null, 0, null );

	}

	public void SetAnimationSpeed (float newSpeed)
	{
		animationController.SetAnimSpeed (newSpeed);
	}

	void Update () 
	{
		if (forest.nextTreeToPassSleighFront != null)
		{
			if (transform.localPosition.x > forest.nextTreeToPassSleighFront.transform.localPosition.x)
			{
				if (forest.nextTreeToPassSleighFront.isBig && forest.nextTreeToPassSleighFront.gameObject.activeInHierarchy)
				{
					if (animationController.GetAnimationName() != jumpAnimName)
					{
						Crash ();
					}
					else
					{
						forest.PassedOneTree ();
					}
				}

				forest.nextTreeToPassSleighFront = forest.nextTreeToPassSleighFront.next;
			}
		}
	}

	void OnTapMsg ()
	{
		animationController.PlayAnimationOnceAndReturnToIdleAnim(jumpAnimName);
		animationController.PlayAnimationOnOtherLayer("evdavio pressie pop out");

		MasterAudio.PlaySoundAndForget("SFX_Rattle_reindeer_chains", 1.0f, null, 0, null );
	}
}
