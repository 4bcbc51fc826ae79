/*
 * Tappable object that shows one of its child objects at a time and advances to the next on each
 * tap, with an optional scale pulse, sound and message to another object. The list either wraps to
 * minLoop or stops at its last entry, which then disables the collider until EnterScene turns it
 * back on and resets to the first entry.
 */
using UnityEngine;

public class ChangeableGameObject : MonoBehaviour {

	public ChangeableGameObjectObject[] gameObjects;

	public int minLoop; // after the final one, it goes back to this id
	public bool stopWhenDone; // if the button should stop when it reaches the end
	
	public int currentObjectId = 0;

	TweenDaddy tweenDaddy;
	private float scaleMultiplier = 0.1f;
	private float pulseTime = 0.6f;
	private float pulseTimer;

	public MasterAudioGroup soundId;
	public bool pulseEffectOnChange = true;

	public GameObject sendMessageOnChange;

	void Awake(){

		tweenDaddy = FindObjectOfType<TweenDaddy>();

		if (gameObjects.Length == 0){
			// Fallback used only when the inspector array is empty; GetComponentsInChildren
			// without true skips children that are already inactive.
			gameObjects = gameObject.GetComponentsInChildren<ChangeableGameObjectObject>();
		}
	}

	// Use this for initialization
	void Start () {
	}

	public void EnterScene(){
		gameObject.GetComponent<BoxCollider>().enabled = true;
		currentObjectId = 0;
		TurnOn(currentObjectId);
	}

	public tk2dSprite GetCurrentObjectSprite(){
		return gameObjects[currentObjectId].GetComponent<tk2dSprite>();
	}

	// Update is called once per frame
	void Update () {

		if (pulseTimer > 0f){

			float scaleVal = 1f;

			pulseTimer -= Time.deltaTime;
			if (pulseTimer <= 0f){
				pulseTimer = 0f;
	
			}

			// The curve is sampled from 0 to 1 across the 0.6-second pulse; e.g. at pulseTimer 0.3
			// it is sampled at 0.5, and the result, times 0.1, is added to 1.
			scaleVal =  1f + (scaleMultiplier*tweenDaddy.changeableThingPulse.Evaluate(1f - pulseTimer/pulseTime));
			
			// Only x and y are replaced, so any other x/y scale on this object is overwritten
			// while pulsing.
			Vector3 scale = transform.localScale; scale.x = scaleVal; scale.y = scaleVal;
			transform.localScale = scale;
		}

	}

	private void TurnOn(int objectId){

		for (int i=0; i<gameObjects.Length; i++){
			if (i == objectId){
				gameObjects[i].gameObject.SetActive(true);
			} else {
				gameObjects[i].gameObject.SetActive(false);
			}
		}
	}

	public void OnTapMsg(){
		OnTapMsg(null);
	}

	/// <summary>
	/// No range check, and no pulse, sound or message, unlike a tap.
	/// </summary>
	public void SetCurrentObject(int objId){

		currentObjectId = objId;
		TurnOn(currentObjectId);

	}

	public void OnTapMsg(GameObject infoGO){

		currentObjectId++;

		// Example with four objects and minLoop 1: taps go 0, 1, 2, 3, 1 and onward; with
		// stopWhenDone it stays at 3.
		if (currentObjectId >= gameObjects.Length){
			if (stopWhenDone){
				currentObjectId--;
			} else {
				currentObjectId = minLoop;
			}
		}

		if (pulseEffectOnChange){
			pulseTimer = pulseTime;
		}

		TurnOn(currentObjectId);
		if (soundId != null){
			MasterAudio.PlaySoundAndForget(soundId.name);
		}

		if (sendMessageOnChange != null){
			sendMessageOnChange.SendMessage("ChangeableObjectChanged", this);
		}

		if (currentObjectId == gameObjects.Length - 1 && stopWhenDone){
			gameObject.GetComponent<BoxCollider>().enabled = false;
		}
	}

}
