/*
 * Opening train scene: entry enters the train and plays a jingle, Santa is hidden on exit and
 * shown only once the camera arrives, and taps step through a short sequence counted in
 * sceneProgress.
 */
using UnityEngine;

public class SceneLoop_1 : SceneLoopDaddy {

	public Train train;

	public Character Evdavio;
	public Character George;
	public Character MrsRabbit;
	public Character Santa;

	public MasterAudioGroup jingle;

	#region overrides

	public override void EnterScene(){
		base.EnterScene();
		train.EnterScene();
		
		Evdavio.gameObject.GetComponent<BoxCollider>().enabled = false;
		George.gameObject.GetComponent<BoxCollider>().enabled = false;
		
		// George renders above Evdavio, since a higher sorting order draws in front.
		Evdavio.skeletonAnimation.gameObject.renderer.sortingOrder = 23;
		George.skeletonAnimation.gameObject.renderer.sortingOrder = 24;
		
		MasterAudio.PlaySoundAndForget(jingle.name); // Evdavio's jingle
		
	}

	public override void ExitScene(){
		base.ExitScene();
		
		Santa.gameObject.SetActive(false);
	}

	public override void SceneIsInPosition(){
		
		base.SceneIsInPosition();
		Santa.gameObject.SetActive(true);
	}

	#endregion


	/// <summary>
	/// Raises the tap message event.
	/// </summary>
	public void OnTapMsg(){

		// The first tap gets George out and the second gets Evdavio out; from the third on, every
		// tap makes the characters react and plays the group laughter, because sceneProgress keeps
		// increasing.
		if (sceneProgress == 0){
			George.GetOutOfTrain();
		} else if (sceneProgress == 1){
			Evdavio.GetOutOfTrain();
		}
		else 
		
		{
			
			foreach (Character character in charactersInScene){
				
				// Evdavio and George get their own tap response, Santa gets none, and any
				// character not named here laughs.
				if (character == Evdavio){
					Evdavio.OnTapMsg();
				}
				else if (character == George){
					George.OnTapMsg();
				}
				else if (character == Santa){} // Santa doesn't do anything
					
				else if (character == MrsRabbit){								// Mrs Rabbit should not laugh in this scene at the moment!
					character.ReactionOnTrain();
					
				} else {
					
					character.LaughSoon(0f, 0.5f);
				} 
			}
			
			MasterAudio.PlaySoundAndForget("Children_group_laughter");
		}
		
		sceneProgress++;
	}
}
