/*
 * Pudding scene that enters its bowl, pudding, button, splash and stirring props; ExitScene stops
 * the stirring sound and water tap without calling the base exit.
 */
using UnityEngine;

public class SceneLoop_3 : SceneLoopDaddy {

	public MxingBowlTap mixingBowlTap;
	public RisingPudding risingPudding;
	public TapButton tapButton;
	public SplashBlobs splashBlobs;
	public StirringSound stirringSound;
	public WaterTap waterTap;

	public override void EnterScene(){
		base.EnterScene();

		mixingBowlTap.EnterScene();
		risingPudding.EnterScene(); 
		tapButton.EnterScene();
		splashBlobs.EnterScene();
		stirringSound.EnterScene();

	}

	public override void ExitScene(){
		
		foreach (Character character in charactersInScene){
		}
		
		stirringSound.ExitScene();
		waterTap.ExitScene();

	}

	public void OnTapMsg(GameObject infoGO){

		// The tapped object must carry a Character; the tap is forwarded to it.
		infoGO.GetComponent<Character>().OnTapMsg();

	}

}
