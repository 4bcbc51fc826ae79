/*
 * Moves this object in local x and y each frame along MoonPosition markers, driven by how far the
 * main camera has travelled between scene loop positions. When the camera is right of the current
 * scene loop, it blends from the current scene's marker toward the next one; otherwise it blends
 * from the current marker toward the previous one. Markers are collected in Awake and hidden in
 * Start, and their array index is used as the scene id passed to GetSceneLoop. The z position is
 * kept unchanged.
 */
using UnityEngine;

public class MoonController : MonoBehaviour
{
	public Vector3 fromPos;
	public Vector3 toPos;
	public float ratio;
	public float distTravelled;
	public float totalDist;
	
	public int currentScene;
	public int nextScene;
	public int prevScene;

	public MoonPosition[] moonPositions;
	public SceneController sceneController;
	public CameraController mainCamera;

	void Awake()
	{
		// Passing true includes inactive children, so markers are found even when they are
		// disabled in the hierarchy.
		moonPositions = sceneController.gameObject.GetComponentsInChildren<MoonPosition>(true);
	}

	// Use this for initialization
	void Start ()
	{
		foreach(MoonPosition mp in moonPositions)
		{
			mp.gameObject.SetActive(false);
		}
	}
	
	// Update is called once per frame
	void Update ()
	{


		Vector2 desiredPos = Vector2.zero;


		currentScene=(int)sceneController.currentScene;
		nextScene = (int)sceneController.currentScene+1;
		prevScene = (int)sceneController.currentScene-1;
		
		if(currentScene <0)
		{ currentScene = 0; }
		if(prevScene<0)
		{ prevScene = 0; }
		// On the last marker, next falls back to current, so totalDist becomes 0 and the guard
		// below forces ratio to 0.
		if(nextScene>=moonPositions.Length)
		{ nextScene = currentScene; }

	
		if(mainCamera.transform.localPosition.x > sceneController.GetSceneLoop(currentScene).transform.localPosition.x)
		{	
			// At start of scene
			totalDist = sceneController.GetSceneLoop(nextScene).transform.localPosition.x - sceneController.GetSceneLoop(currentScene).transform.localPosition.x;
			distTravelled = mainCamera.transform.localPosition.x - sceneController.GetSceneLoop(currentScene).transform.localPosition.x;
			// The float division runs before the guard, so a zero or negative span is replaced
			// afterwards. Example: loops at x=0 and x=1000 with the camera at 250 give ratio 0.25,
			// a quarter of the way to the next marker.
			ratio = distTravelled/totalDist;
			if(totalDist <= 0)
			{ ratio = 0f;}
			
			fromPos = new Vector2(moonPositions[currentScene].transform.localPosition.x,
			                          moonPositions[currentScene].transform.localPosition.y);
			toPos = new Vector2(moonPositions[nextScene].transform.localPosition.x,
			                          moonPositions[nextScene].transform.localPosition.y);
	
			
			desiredPos = Gardadex_Utils.GetPositionBetween(ratio,fromPos,toPos);
		}
		else
		{	
			// At end of scene
			totalDist = sceneController.GetSceneLoop(currentScene).transform.localPosition.x - sceneController.GetSceneLoop(prevScene).transform.localPosition.x;
			// Measured backwards from the current loop, so the ratio grows as the camera moves
			// left toward the previous scene.
			distTravelled = sceneController.GetSceneLoop(currentScene).transform.localPosition.x - mainCamera.transform.localPosition.x;
			ratio = distTravelled/totalDist;
			if(totalDist <= 0)
			{ ratio = 0f;}
			
			fromPos = new Vector2(moonPositions[currentScene].transform.localPosition.x,
			                      moonPositions[currentScene].transform.localPosition.y);
			toPos = new Vector2(moonPositions[prevScene].transform.localPosition.x,
			                    moonPositions[prevScene].transform.localPosition.y);
			
			
			desiredPos = Gardadex_Utils.GetPositionBetween(ratio,fromPos,toPos);
		}
	
	
	
	
	
	
		transform.localPosition = new Vector3(desiredPos.x,desiredPos.y,transform.localPosition.z);
	}
}
