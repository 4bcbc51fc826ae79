/*
 * Component whose Awake has no statements, so it has no runtime effect.
 */
using UnityEngine;

public class ParseSetAppId : MonoBehaviour {
	
	void Awake () {

	}

}
