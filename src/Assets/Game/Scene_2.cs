/*
 * Scene loop that, after the base entry setup, enters its present sack, toy tower and dust cloud;
 * its ExitScene is empty and so skips the base looping-sound exit.
 */
using UnityEngine;

public class SceneL2 : SceneLoopDaddy {

	public ToyTowerManager toyTowerManager;
	public PresentSack presentSack;
	public DustCloud dustCloud;

	public override void Awake(){

		base.Awake();
	}

	public override void EnterScene(){
		base.EnterScene();

		presentSack.EnterScene();
		toyTowerManager.EnterScene();
		dustCloud.EnterScene();

	}

	public override void ExitScene(){



	}

	public void OnTapMsg(){
		OnTapMsg(null);
	}

	public void OnTapMsg(GameObject infoGO){


	}


}
