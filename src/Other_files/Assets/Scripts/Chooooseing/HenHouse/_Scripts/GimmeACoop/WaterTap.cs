/*
 * Plays the water-flowing sound group while the changeable object shows id 1 and stops it for any
 * other id or when the scene exits.
 */
using UnityEngine;

public class WaterTap : MonoBehaviour {
	
	public MasterAudioGroup waterFlowing;
	//----------------------------------------------------
	public void ExitScene ()
	{
		MasterAudio.StopAllOfSound(waterFlowing.name);
	}

	void ChangeableObjectChanged (ChangeableGameObject cObject) {
		if(cObject.currentObjectId == 1){
			MasterAudio.PlaySound(waterFlowing.name);
		}else{
			MasterAudio.StopAllOfSound(waterFlowing.name);
		}
	}
}
