/*
 * Scene that on entry resets its darkness controller and lets George and Evdavio blink, and on
 * exit turns the record player off after the base exit.
 */
using UnityEngine;

public class SceneLoop_5 : SceneLoopDaddy {


	public Character Evdavio;
	public Character George;
	public DarknessController darknessController;
	public RecordPlayer recordPlayer;

	public override void Awake(){
		base.Awake();

	}

	public override void EnterScene(){

		base.EnterScene();

		darknessController.EnterScene();
		George.disableBlink = false;
		Evdavio.disableBlink = false;

	}

	public override void ExitScene(){
		
		base.ExitScene();

		foreach (Character character in charactersInScene){
		}
		
		recordPlayer.TurnOff();
	}

	public void OnTapMsg(){
	}

}
