/*
 * Racing-track scene: entry resets the track and, only when reached by a forward move, plays the
 * chimney-fall and thump sounds; a tap starts the race and animates George.
 */
using UnityEngine;

public class SceneLoop_10 : SceneLoopDaddy {

	public RacingTrack racingTrack;
	public Character george; 

	public override void Awake(){

		base.Awake();
	}

	void OnEnable(){
	}

	public override void EnterScene(){
		base.EnterScene();

		racingTrack.EnterScene();

		if (sceneController.lastSlideWasForward){
			MasterAudio.PlaySoundAndForget("fallingdownchimney");
			MasterAudio.PlaySoundAndForget("SFX_Santa_Thump");
		}

	}

	void OnTapMsg(){

		racingTrack.StartRacing();
		george.DoSimpleAnimationAndSfx();

	}

	private void UpdatePlayMusic(){
	}

	public override void ExitScene(){
		
		base.ExitScene();

	}

	void Update () {
	
	}
}
