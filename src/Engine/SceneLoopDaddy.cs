/*
 * Base class for each story scene. SceneController calls EnterScene when the scene becomes
 * current, SceneIsInPosition once the camera arrives, ReachedNextWord when forwarding a word id,
 * and ExitScene when leaving. Awake gathers the scene's characters, lights, baubles, changeable
 * objects, looping sounds and animation controllers, and EnterScene resets each of them, so the
 * scene returns to its start state on every entry. Subclasses override these hooks; those that
 * call the base versions keep this shared reset.
 */
using UnityEngine;

public class SceneLoopDaddy : MonoBehaviour {

	public SceneController sceneController;
	
	private BaubleCopy[] baubleCopies;
	private GlowingLights[] glowingLights;
	private SparklesManager sparklesManager;
	public Character[] charactersInScene;

	public AnimationController[] animationControllersInScene;

	public ChangeableGameObject[] changeableObjectsInScene;
	public LoopingSound[] loopingSounds;

	public MainLoop mainLoop;

	public bool isFirstScene;
	public bool isLastScene;

	public float pauseBeforeSceneNarrationForward;
	public float pauseBeforeSceneNarrationBackward;

	public InteriorScene interiorScene;

	public int sceneProgress;

	

	private bool awakeCalled = false;

	public virtual void Awake(){

		GameObject thingToLookForScriptsIn = gameObject;
		// When an interior scene is linked, all lookups search that interior object instead of
		// this one.
		if (interiorScene != null){
			thingToLookForScriptsIn = interiorScene.gameObject;
		} 
		charactersInScene = thingToLookForScriptsIn.GetComponentsInChildren<Character>(true);

		mainLoop = FindObjectOfType<MainLoop>();
		sceneController = FindObjectOfType<SceneController>();

		baubleCopies = thingToLookForScriptsIn.GetComponentsInChildren<BaubleCopy>(true);
		glowingLights = thingToLookForScriptsIn.GetComponentsInChildren<GlowingLights>(true);
		
		changeableObjectsInScene = thingToLookForScriptsIn.GetComponentsInChildren<ChangeableGameObject>(true);
		loopingSounds = thingToLookForScriptsIn.GetComponentsInChildren<LoopingSound>(true);
		
		// Without the includeInactive argument, this finds only an active SparklesManager, unlike
		// the other lookups here.
		sparklesManager = thingToLookForScriptsIn.GetComponentInChildren<SparklesManager>();

		animationControllersInScene = thingToLookForScriptsIn.GetComponentsInChildren<AnimationController>(true);

		awakeCalled = true;
	}

	public virtual void EnterScene(){

		// Unity does not run Awake on an inactive object, and SceneController calls EnterScene
		// before activating the scene, so the lookups are done here on first entry.
		if (!awakeCalled){
			Awake();
		}

		// Subclasses count taps in this value, so each entry starts their tap sequence over.
		sceneProgress = 0;

		if (sparklesManager != null){
			sparklesManager.EnterScene();
		}

		// The zoom controllers are searched on this object only, not on the interior scene.
		if (gameObject.GetComponent<ZoomInController>() != null){
			gameObject.GetComponent<ZoomInController>().EnterScene();
		}

		if (gameObject.GetComponent<ZoomOutController>() != null){
			gameObject.GetComponent<ZoomOutController>().EnterScene();
		}

		foreach (GlowingLights glowingLight in glowingLights){
			glowingLight.EnterScene();
		}

		foreach (BaubleCopy bauble in baubleCopies){
			bauble.EnterScene();
		}
		
		foreach (ChangeableGameObject changeableObject in changeableObjectsInScene){
			changeableObject.EnterScene();
		}
		
		foreach (LoopingSound loopingSound in loopingSounds){
			loopingSound.EnterScene();
		}
		
		foreach (Character character in charactersInScene){
			character.EnterScene();
		}

		foreach (AnimationController animationController in animationControllersInScene){
			animationController.EnterScene();
		}
	}

	public virtual void SceneIsInPosition(){
	}

	/// <summary>
	/// The base exit only stops looping sounds; other props keep their state until the next
	/// EnterScene resets them.
	/// </summary>
	public virtual void ExitScene(){

		foreach (LoopingSound loopingSound in loopingSounds){
			loopingSound.ExitScene();
		}
	}

	public virtual void ReachedNextWord(int wordId){
	}
}
