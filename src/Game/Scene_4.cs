/*
 * Bauble scene where each tap releases one bauble; once none is released and nextBaubleId is 18,
 * the sparkles and glowing lights turn on.
 */
using UnityEngine;

public class SceneLoop_4 : SceneLoopDaddy {

	public BaubleManager baubleManager;
	public Character mummyPig;
	public GlowingLights myGlowingLights;

	private bool firstTime = true;

	public override void Awake(){
		base.Awake();
	}

	public override void EnterScene(){
		base.EnterScene();

		// The bauble manager is entered only on the first entry, so its bauble state persists when
		// the scene is revisited.
		if (firstTime){
			baubleManager.EnterScene();
			firstTime = false;
		}
	}

	public override void ExitScene(){


	}

	public void OnTapMsg(){


		if (baubleManager.ReleaseOneBauble()){

		} else {

			if (baubleManager.nextBaubleId == 18){
				
				baubleManager.TurnOnSparkles();
				myGlowingLights.TurnOn();
			}
		}
	}

	public override void ReachedNextWord(int wordId){

	}

}
