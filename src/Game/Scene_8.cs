/*
 * Sleigh scene: entry enters the sleigh and forest and starts every snow field moving sideways,
 * and exit stops them after the base exit.
 */
using UnityEngine;

public class SceneLoop_8 : SceneLoopDaddy {

	public SnowField[] snowFields;
	public Sleigh sleigh;
	public Forest forest;
	
	public override void Awake(){
		base.Awake();
	}

	void OnEnable(){
	}

	public override void EnterScene(){
		base.EnterScene();

		foreach (SnowField field in snowFields){
			field.StartSidewaysMovement();
		}

		sleigh.EnterScene();
		forest.EnterScene();

	}

	private void UpdatePlayMusic(){
	}

	public override void ExitScene(){
		
		base.ExitScene();

		foreach (SnowField field in snowFields){
			field.StopSidewaysMovement();
		}

	}

	void Update () {
	
	}
}
