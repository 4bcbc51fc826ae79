using UnityEngine;

public class SetQualityLevel : MonoBehaviour {

	// Use this for initialization
	void Awake () {

		print ("SET IN APP QUALITY LEVEL FOR TEXTURES");
		print ("Before: " + Screen.height + " / " + QualitySettings.masterTextureLimit);

		// Only screens taller than 800 pixels are forced to full-resolution textures. Smaller
		// screens keep the current limit.
		if (Screen.height > 800){
			QualitySettings.masterTextureLimit = 0; // everything in 1080 should get full res textures
		}

		print ("After: " + Screen.height + " / " + QualitySettings.masterTextureLimit);
	}	

}
