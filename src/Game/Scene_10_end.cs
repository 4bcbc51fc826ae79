/*
 * Final scene that starts the theme music 0.05 seconds after entry and, after timeBeforeFadeOut
 * seconds, asks the main loop to leave game mode.
 */
using UnityEngine;

public class SceneLoop_End : SceneLoopDaddy {


	private float timeTilStartMusic;

	public AudioController audioController;
	public float timeBeforeFadeOut;

	private float timeTilEnd;


	public override void Awake(){
		base.Awake();

		audioController = FindObjectOfType<AudioController>();
	}
	
	void OnEnable(){
	}	


	
	public override void EnterScene(){
		
		base.EnterScene();

		timeTilStartMusic = 0.05f;
		timeTilEnd = timeBeforeFadeOut;

	}

	void Update () {

		if (timeTilStartMusic > 0f){
			timeTilStartMusic -= Time.deltaTime;

			if (timeTilStartMusic <= 0f){
				MasterAudio.PlaySound("short_evdavio_theme");
			}

		}



		// A timeBeforeFadeOut of 0 or less leaves timeTilEnd not above zero, so the automatic exit
		// never fires.
		if (timeTilEnd > 0f){
			timeTilEnd -= Time.deltaTime;
			
			if (timeTilEnd <= 0f){
				mainLoop.ExitGameModeFromLastScene();
			}
		}
	}
	
	public override void ExitScene(){

		base.ExitScene();

		// Zeroing both timers cancels any pending music start and exit if the scene is left first.
		timeTilEnd = 0f;
		timeTilStartMusic = 0f;
		
		audioController.FadeOutTailMusic();
	}
}
