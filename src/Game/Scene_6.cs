/*
 * Scene whose darkness panel depends on direction: entering forward starts the Santa fly-by and
 * waits for the house model to fade in, and leaving backward shows the panel again. Taps pop a
 * cracker and animate Evdavio and Daddy.
 */
using UnityEngine;

public class SceneLoop_6 : SceneLoopDaddy {

	public Character Evdavio;
	public Character Daddy;

	public FlyBySanta flyBySanta;
	public FadePanel darknessPanel;
	private bool waitingForHouseModelToFadeIn;

	public HenHouseModel houseModel;

	public override void EnterScene(){
		base.EnterScene();

		if (sceneController.lastSlideWasForward){
			flyBySanta.EnterScene();

			darknessPanel.HideImmediate();
			waitingForHouseModelToFadeIn = true;
		} else {
			waitingForHouseModelToFadeIn = false;
		}


	}

	public override void ExitScene(){
		
		base.ExitScene();

		if (!sceneController.lastSlideWasForward){
			darknessPanel.HideImmediate();
			darknessPanel.Show();
		}


	}

	void OnEnable(){
	}

	public void OnTapMsg(){

		// Both branches do the same; the first tap also sets sceneProgress to 1.
		if (sceneProgress == 0){

			Evdavio.characterInformation.PlaySfxSoon("SFX_Crackers_pop_Single", 1.2f);

			Evdavio.OnTapMsg();
			Daddy.OnTapMsg();
			sceneProgress = 1;

		} else {

			Evdavio.characterInformation.PlaySfxSoon("SFX_Crackers_pop_Single", 1.2f);
			Evdavio.OnTapMsg();
			Daddy.OnTapMsg();
		}
	}

	public override void Awake(){
		base.Awake();
	}

	// Update is called once per frame
	void Update () {
		// Once the house model's fadeVal reaches 1, the panel snaps to shown and then hides, just
		// once per forward entry.
		if (waitingForHouseModelToFadeIn && houseModel.fadeVal >= 1f){
			waitingForHouseModelToFadeIn = false;

			darknessPanel.ShowImmediate();
			darknessPanel.Hide();
		}
	}
}
