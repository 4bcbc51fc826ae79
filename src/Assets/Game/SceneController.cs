/*
 * Drives the linear sequence of story scenes. currentScene, cast to int, indexes the scenes array
 * collected from the child objects, so Scene1_ maps to element 0 and the home screen's -1 maps to
 * no element. StartGame enters the chosen start scene. MoveOnToNextScene and MoveBackToLastScene
 * each exit the current scene, step currentScene by one and enter the new one, logging analytics
 * events on both sides. Camera callbacks then set isInPosition and pass the arrival to the UI and
 * to the scene's SceneIsInPosition hook, while lastSlideWasForward records the direction of the
 * last move so scenes can react to it.
 */
using UnityEngine;

public class SceneController : MonoBehaviour {

	/// <summary>
	/// Values double as indexes into scenes: Scene_HomeScreen is -1 so it indexes nothing, and the
	/// rest count up from 0, so the enum order must match the order of the collected scene
	/// children.
	/// </summary>
	public enum SceneType {	Scene_HomeScreen = -1, Scene1_, Scene2_, Scene3_, Scene4_, Scene5_, Scene6_, Scene7_UnwrappingPresents, 
		Scene8_, Scene9_SantaOnRoof, Scene10_, Scene11_EndScene, Scene_Mall, Forest};

	public bool logOn = false;

	public EvdavioScene[] scenes;
	public AudioController audioController;
	UIController uIController;

	public CameraController mainCameraController;
	public GameObject henHouseInside;

	public SceneType currentScene = SceneType.Scene_HomeScreen;
	public SceneType startAtScene = SceneType.Scene1_;

	float timeTilStartAudio = 0f;

	public bool lastSlideWasForward;
	public bool isInPosition;

	void Awake(){
		uIController = FindObjectOfType<UIController>();
		// Passing true also collects scenes whose objects are inactive, which matters because
		// StartMenu deactivates every scene and transitions activate them one at a time.
		scenes = gameObject.GetComponentsInChildren<EvdavioScene>(true);
		currentScene = SceneType.Scene_HomeScreen;
	}

	public void StartMenu(){
		// Hides every scene so nothing but the home screen shows until StartGame activates the
		// start scene.
		for (int s=0; s<scenes.Length; s++){
			scenes[s].gameObject.SetActive(false);
		}
		lastSlideWasForward = true;
		timeTilStartAudio = 0.0f;
	}

	public void StartGame(){

		currentScene = startAtScene;

		FlurryWrapper.LogStartSceneEvent((int)currentScene);

		// enter scene if it has a script
		if (scenes[(int)currentScene].GetComponent<SceneLoopDaddy>()!= null){
			scenes[(int)currentScene].GetComponent<SceneLoopDaddy>().EnterScene();
		}
		
		scenes[(int)currentScene].gameObject.SetActive(true);
		ActivateInteriorScene((int)currentScene);

		// reset all clouds
		Cloud[] clouds = gameObject.GetComponentsInChildren<Cloud>(true);
		
		foreach (Cloud cloud in clouds){
			cloud.Reset();
		}
		
		// Cleared so nothing treats the camera as arrived until CameraHasReachedFirstScene or
		// CameraHasReachedScene sets it again.
		isInPosition = false;
	}


	/// <summary>
	/// Only logs an analytics event; MoveBackToLastScene calls it after stepping back, so the
	/// message names the scene just entered.
	/// </summary>
	public void MoveBackOneScene(){

		string flurryEvent = "Move Back To Scene " + currentScene;
		FlurryWrapper.LogEvent(flurryEvent);
	}


	
	// MOVE BACK
	public void MoveBackToLastScene(){
		
		isInPosition = false;
		lastSlideWasForward = false;

		FlurryWrapper.LogEndSceneEvent((int)currentScene);

		if (scenes[(int)currentScene].GetComponent<SceneLoopDaddy>()!= null){
			scenes[(int)currentScene].GetComponent<SceneLoopDaddy>().ExitScene();
		}
		
		DeactivateInteriorScene((int)currentScene);
		if (scenes[(int)currentScene].GetComponent<DeactivateSoon>()!= null){
			scenes[(int)currentScene].GetComponent<DeactivateSoon>().DeactivateWhenCameraIsInPosition();
		}
		
		// Callers must not step back from Scene1_, since the resulting -1 is not a valid index for
		// the scenes lookups that follow.
		currentScene = currentScene - 1;
		Debug.Log("SceneController(back) - set current scene to " + currentScene);
		
		FlurryWrapper.LogStartSceneEvent((int)currentScene);


		// enter scene if it has a script
		if (scenes[(int)currentScene].GetComponent<SceneLoopDaddy>()!= null){
			scenes[(int)currentScene].GetComponent<SceneLoopDaddy>().EnterScene();
		}
		
		MoveBackOneScene();

		ActivateInteriorScene((int)currentScene);
		
		if (scenes[(int)currentScene].GetComponent<DeactivateSoon>()!= null){
			scenes[(int)currentScene].GetComponent<DeactivateSoon>().Activate();
		}
		
		scenes[(int)currentScene].gameObject.SetActive(true);
	}

	public void ReachedNextWord(int wordId){
		if (scenes[(int)currentScene].GetComponent<SceneLoopDaddy>()!= null){
			scenes[(int)currentScene].GetComponent<SceneLoopDaddy>().ReachedNextWord(wordId);
		}
	}

	public void EndLastScene(){

		if (scenes[(int)currentScene].GetComponent<SceneLoopDaddy>()!= null){
			scenes[(int)currentScene].GetComponent<SceneLoopDaddy>().ExitScene();
		}
	}

	/// <summary>
	/// Does nothing for scenes without a SceneLoopDaddy or without a linked interior scene;
	/// ActivateInteriorScene mirrors this.
	/// </summary>
	private void DeactivateInteriorScene(int sceneId){
	
		if (scenes[sceneId].GetComponent<SceneLoopDaddy>() == null){
			return;
		}
		InteriorScene interiorScene = scenes[sceneId].GetComponent<SceneLoopDaddy>().interiorScene;
	
		if (interiorScene != null){
	
			interiorScene.DeactivateWhenCameraIsInPosition();
		}
	}

	private void ActivateInteriorScene(int sceneId){
		
		if (scenes[sceneId].GetComponent<SceneLoopDaddy>() == null){
			return;
		}
		InteriorScene interiorScene = scenes[sceneId].GetComponent<SceneLoopDaddy>().interiorScene;

		if (interiorScene != null){

			interiorScene.Activate();
		}
	}

	// MOVE ON
	public void MoveOnToNextScene(){
		
		isInPosition = false;
		lastSlideWasForward = true;

		FlurryWrapper.LogEndSceneEvent((int)currentScene);

		if (scenes[(int)currentScene].GetComponent<SceneLoopDaddy>()!= null){
			scenes[(int)currentScene].GetComponent<SceneLoopDaddy>().ExitScene();
		}

		DeactivateInteriorScene((int)currentScene);
		if (scenes[(int)currentScene].GetComponent<DeactivateSoon>()!= null){
			scenes[(int)currentScene].GetComponent<DeactivateSoon>().DeactivateWhenCameraIsInPosition();
		}

		// Precondition: a next scene must exist, e.g. with 11 scene children, moving on from
		// Scene11_EndScene (10) would look up index 11, past the end.
		currentScene = currentScene + 1;
		Debug.Log("SceneController - set current scene to " + currentScene);

		FlurryWrapper.LogStartSceneEvent((int)currentScene);

		// enter scene if it has a script
		if (scenes[(int)currentScene].GetComponent<SceneLoopDaddy>()!= null){
			scenes[(int)currentScene].GetComponent<SceneLoopDaddy>().EnterScene();
		}
		
		scenes[(int)currentScene].gameObject.SetActive(true);

		ActivateInteriorScene((int)currentScene);
		if (scenes[(int)currentScene].GetComponent<DeactivateSoon>()!= null){
			scenes[(int)currentScene].GetComponent<DeactivateSoon>().Activate();
		}
	}

	public SceneLoopDaddy GetSceneLoop(int sceneId){

		return scenes[sceneId].gameObject.GetComponent<SceneLoopDaddy>();
	}

	/// <summary>
	/// No range check, so the caller must know a next scene exists; GetPreviousScene likewise needs
	/// currentScene to be at least Scene2_. Both return null when the neighbour has no
	/// SceneLoopDaddy.
	/// </summary>
	public SceneLoopDaddy GetNextScene(){
		int nextSceneId = (int)currentScene + 1;
		return scenes[nextSceneId].gameObject.GetComponent<SceneLoopDaddy>();
	}

	public SceneLoopDaddy GetPreviousScene(){
		int previousSceneId = (int)currentScene - 1;
		return scenes[previousSceneId].gameObject.GetComponent<SceneLoopDaddy>();
	}

	public SceneLoopDaddy GetCurrentScene(){
		return scenes[(int)currentScene].gameObject.GetComponent<SceneLoopDaddy>();
		
	}
	/// <summary>
	/// Returns the interior area's camera when the current scene has an interior scene, otherwise
	/// the main camera. The home screen is handled first because -1 can't index scenes, and any
	/// other current scene object must have a SceneLoopDaddy.
	/// </summary>
	public CameraController GetCurrentSceneCamera(){

		if (currentScene == SceneType.Scene_HomeScreen){
			return mainCameraController;
		}

		SceneLoopDaddy scene = scenes[(int)currentScene].gameObject.GetComponent<SceneLoopDaddy>();
		if (scene.interiorScene == null){
			return mainCameraController;
		}

		return scene.interiorScene.interiorArea.cameraController;
	}

	public EvdavioScene GetScene(int sceneId){
		return scenes[sceneId];
	}

	/// <summary>
	/// Unlike CameraHasReachedScene, this does not check the main camera's state, so it marks the
	/// scene in position unconditionally.
	/// </summary>
	public void CameraHasReachedFirstScene(){

		isInPosition = true;
		uIController.CameraHasReachedScene((int)currentScene);

		SceneIsInPosition();
	}

	private void SceneIsInPosition(){

		// The >= 0 test keeps the home screen's -1 away from GetCurrentScene's array lookup, and
		// the null test skips scenes without a SceneLoopDaddy.
		if ((int)currentScene >= 0 && GetCurrentScene() != null){
			GetCurrentScene().SceneIsInPosition();
		}
	}

	public void CameraHasReachedScene(){

		// Only the main camera's state is checked; while it is anything other than
		// kInScenePosition, the call returns without setting isInPosition or notifying anyone.
		if (mainCameraController.state != CameraController.CameraState.kInScenePosition){
			if (logOn){
				Debug.Log("SceneController: CameraHasReachedScene ...waiting... not ALL cameras have finished moving");
			}
			return;
		}

		if (logOn){
			Debug.Log("SceneController: CameraHasReachedScene");
		}

		uIController.CameraHasReachedScene((int)currentScene);
		
		isInPosition = true;

		SceneIsInPosition();
	}

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
	}
}
