/*
 * Scrolls a text label vertically while TouchHandler reports a drag. It adds the finger's y offset
 * to the label's position at touch-down and clamps the result between the label's starting y and
 * the panel's maximum scroll.
 */
using UnityEngine;

public class DraggableTextLabel : MonoBehaviour 
{
	public bool isBeingDragged;
	Vector3 startDragginPos;
	public GameObject labelToDrag;
	public WordsPanelScrolling wordsPanelScrolling;
	public YellowBox yellowBox;
	SceneController sceneController;
	
	float yMin;
	public float yMax;
	
	bool reachedBottomThisScene = false;
	void Awake()
	{
		yMin = labelToDrag.transform.localPosition.y;
		sceneController = FindObjectOfType<SceneController>();
	}
	
	void Start()
	{
		// Read in Start rather than Awake, after other objects have run their Awake.
		yMax = wordsPanelScrolling.GetMaxScroll();
	}
	
	void Update()
	{
	
	}
	
	public void ResetAtStartOfScene()
	{
		reachedBottomThisScene = false;
	}
		
	public void OnFingerDown(Vector2 pos)
	{	
		isBeingDragged = true;
		startDragginPos = labelToDrag.transform.localPosition;
		wordsPanelScrolling.EndAutoShuffle();
	}

	public void OnFingerMove(Vector2 offset)
	{
		float y1 = startDragginPos.y + offset.y;
		if(y1 < yMin)
		{
			y1 = yMin;
		}
		if(y1 > yMax )
		{
			// The analytics event fires once per scene, until ResetAtStartOfScene clears the flag.
			// Scene index 0 is logged as "Scene 1".
			if(!reachedBottomThisScene)
			{
				reachedBottomThisScene = true;
				int sceneNum = ((int)sceneController.currentScene  + 1);
				string eventName = "Scene " + sceneNum + ": Finger scrolling text box - reached end";
				FlurryWrapper.LogEvent(eventName);
			}
			y1 = yMax;
		}
		labelToDrag.transform.localPosition = new Vector3(labelToDrag.transform.localPosition.x,y1,labelToDrag.transform.localPosition.z);
	}

	public void OnFingerUp()
	{	
		isBeingDragged = false;
		yellowBox.SetLinePosToScrollToAfterDraggin();
	}
}
