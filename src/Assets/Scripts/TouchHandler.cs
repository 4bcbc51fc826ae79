/*
 * Routes finger gesture events to game objects and keeps one FingerInformation record per finger
 * index. On finger down it first raycasts the GUI camera for buttons and draggable text. Unless
 * the game is paused, it then raycasts the current scene camera to pick a draggable, a rubbable
 * area, a hold zone or a swipe-blocking area, and otherwise falls back to dragging the background
 * to change scene. Move and stationary events feed the chosen target with positions, or with an
 * offset from the touch-down point, and sample x offsets to estimate swipe speed. On finger up, a
 * touch that stayed inside the tap radius counts as a tap on game buttons; the finger then
 * releases whatever it held and resets to kNone.
 */
using UnityEngine;
using System.Collections.Generic;

public class TouchHandler : MonoBehaviour 
{
	public bool logOn;
	public LayerMask raycastLayers;
	public Camera mainCam;
	public Camera guiCam;
	public Camera henHouseCam;
	public Camera skyCamera;
	/// <summary>
	/// Awake adds the GameObject of every ButtonWrapper found, after any entries set in the
	/// inspector.
	/// </summary>
	public List<GameObject> buttons = new List<GameObject>();
	int pressingWhichButton = -1;
	/// <summary>
	/// Ten slots indexed directly by finger index, so a finger index of ten or more falls outside
	/// the array.
	/// </summary>
	public FingerInformation [] fingerInformation = new FingerInformation [10];

	public HenHouseCameraController henHousecameraController;
	public CameraController cameraController;
	public SceneController sceneController;
	public UIController uiController;
	MainLoop mainLoop;

	public DraggableThing [] draggableThings;
	public RubbableArea [] rubbableAreas;
	public HoldDownZone [] holdDownZones;
	
	/// <summary>
	/// Index of the finger that last went down. Any finger going up sets it back to -1, even while
	/// another finger is still touching.
	/// </summary>
	public int currentFingerId = -1;
	
	/// <summary>
	/// Ring buffer of the last three background-drag x offsets and their real times. offsetCounter
	/// is the next slot to write, which also holds the oldest sample.
	/// </summary>
	private int numOffsetsToKeep = 3;
	private float [] xOffsetOverFrames = new float[3];
	private float [] timeOfOffset = new float[3];
	private int offsetCounter = 0;

	public Vector2 lastTapPosition; 

	/// <summary>
	/// Squared re-enable distance, taken from the DisableScreenSlide hit on the last finger down.
	/// It is compared against squared offsets, which avoids a square root.
	/// </summary>
	float disabledSwipeReEnableDistanceSqr;
	public float dragOffsetMinForChangeScene;

	public float tapRadius;
	/// <summary>
	/// Computed once in Awake, so changing tapRadius later has no effect.
	/// </summary>
	private float tapRadiusSqr;

	/// <summary>
	/// What a finger has been doing since its last touch-down; this decides how that finger's move
	/// and up events are handled.
	/// </summary>
	public enum InteractionState
	{
		kNone,
		kTouchingGui,
		kDraggingSomething,
		kInteractingWithGame,
		kDraggingBackground,
		kRubbingSomething,
		kDraggingText,
		kScreenSlideDisabled,
		kHoldDownZone		
	}

	void Awake()
	{
		draggableThings = FindObjectsOfType<DraggableThing>();
		rubbableAreas = FindObjectsOfType<RubbableArea>();
		holdDownZones = FindObjectsOfType<HoldDownZone>();
		
		FillButtonList();
		
		tapRadiusSqr = tapRadius * tapRadius;
		mainLoop = FindObjectOfType<MainLoop>();
	}
	
	void FillButtonList()
	{
		// FindObjectsOfTypeAll also returns inactive objects, so buttons that are hidden at load
		// are included.
		ButtonWrapper [] allButtons = Resources.FindObjectsOfTypeAll(typeof(ButtonWrapper)) as ButtonWrapper[];       
		for(int i = 0; i < allButtons.Length; i++)
		{
			if(logOn)
			{
			Debug.Log("button " + i + " = " + allButtons[i].gameObject.name);
			}
			buttons.Add(allButtons[i].gameObject);
		}
	}

	void Start () 
	{
		for(int i = 0; i < fingerInformation.Length; i++)
		{
			fingerInformation[i].interactionState = InteractionState.kNone;
		}
	}
	


	void OnFingerDown(FingerDownEvent e)
	{			
		currentFingerId = e.Finger.Index;
		
		FingerInformation fingerInfo = fingerInformation[e.Finger.Index];
		bool didSomething = false;

		fingerInfo.hasMovedOutOfTapRadius = false;
		
		Ray sceneRay;
		// The scene ray comes from whichever camera the current scene uses, so hits follow the
		// scene on screen.
		Camera sceneCam = sceneController.GetCurrentSceneCamera().gameObject.GetComponent<Camera>();
		sceneRay = sceneCam.ScreenPointToRay(e.Position);
		Debug.DrawRay (sceneRay.origin, sceneRay.direction * 20, Color.green, 20);
		// Stored in GUI coordinates. Every later offset for this finger is measured from this
		// point.
		fingerInfo.fingerDownPosition = Gardadex_Utils.ConvertFingerPositionToGuiPosition(e.Position);
		lastTapPosition = fingerInfo.fingerDownPosition;

		// gui raycast
		RaycastHit guiHit;
		Ray guiCamRay = guiCam.ScreenPointToRay(e.Position);
		Debug.DrawRay (guiCamRay.origin, guiCamRay.direction * 20, Color.green, 20);
		
		fingerInfo.interactionState = InteractionState.kNone;

		// Only this GUI ray is limited to raycastLayers and 20 units. The scene ray below hits
		// every layer at any distance.
		if ( Physics.Raycast (guiCamRay, out guiHit , 20, raycastLayers) ) 
		{
			if(logOn)
			{
			Debug.Log("Finger " + e.Finger.Index +  " hitGui = " + guiHit.transform.name);
			}
			if(guiHit.transform.GetComponent<ButtonWrapper>() != null)
			{
				// While the quit screen is showing, only an object with Button_Quit can be
				// pressed; other buttons do nothing.
				bool cantPressButton = false;
				if(mainLoop.inQuitScreen)
				{					
					if(guiHit.transform.GetComponent<Button_Quit>()  == null)
					{
						cantPressButton = true;
					}
				}
				if (!cantPressButton)
				{
					guiHit.transform.GetComponent<ButtonWrapper>().OnTap();
					didSomething = true;		
					fingerInfo.interactionState = InteractionState.kTouchingGui;
				}
			}
			else if(guiHit.transform.GetComponent<DraggableTextLabel>() != null)
			{
				if(logOn)
				{
					Debug.Log("Finger " + e.Finger.Index +  " hitGui = " + guiHit.transform.name);
				}
				fingerInfo.dragggingText = guiHit.transform.GetComponent<DraggableTextLabel>();
				fingerInfo.dragggingText.OnFingerDown(fingerInfo.fingerDownPosition );
				
				didSomething = true;
				// Takes the label from any other finger already dragging it, so only one finger
				// moves it.
				StopFingersDraggingText(e.Finger.Index, fingerInfo.dragggingText );
				fingerInfo.interactionState = InteractionState.kDraggingText;
			}
		}
		

		// GUI hits above still work while paused; scene objects and background drags do not.
		if(mainLoop.isPaused)
		{
			return;
		}

		
   		RaycastHit[] hits;
		
   		hits = Physics.RaycastAll(sceneRay);
		
		DisableScreenSlide mustGetToUnlockScreenSlide = null;

		// Hits come in no set order, and each matching hit overwrites interactionState, including
		// a GUI state set above. With overlapping objects the last one checked wins, while fields
		// set by earlier hits stay filled and still get move and up events.
		for(int i = 0; i < hits.Length; i++)
		{
			if(logOn)
			{	
				Debug.Log( "Finger " + e.Finger.Index +  " hit " + i + " = " + hits[i].transform.name);
			}
			if(hits[i].transform.GetComponent<DraggableThing>() != null)
			{
				fingerInfo.draggingItem = hits[i].transform.GetComponent<DraggableThing>();
				fingerInfo.interactionState = InteractionState.kDraggingSomething;
				fingerInfo.draggingItem.OnFingerDown( );
				StopFingersDraggingThing(e.Finger.Index, fingerInfo.draggingItem );
				if(logOn)
				{
					Debug.Log("Finger " + e.Finger.Index +  " draggingItem = " + fingerInfo.draggingItem.name);
				}
				didSomething = true;
			}
			else if(hits[i].transform.GetComponent<RubbableArea>() != null)
			{
				fingerInfo.rubbingArea = hits[i].transform.GetComponent<RubbableArea>();
				fingerInfo.interactionState = InteractionState.kRubbingSomething;
				Vector2 fingerDownPosGui = Gardadex_Utils.ConvertFingerPositionToGuiPosition(e.Position);
				fingerInfo.rubbingArea.OnFingerDown(fingerDownPosGui);
				StopFingersRubbingArea(e.Finger.Index, fingerInfo.rubbingArea);
				didSomething = true;
			}
			else if(hits[i].transform.GetComponent<HoldDownZone>() != null)
			{
				fingerInfo.holdDownZone = hits[i].transform.GetComponent<HoldDownZone>();
				fingerInfo.interactionState = InteractionState.kHoldDownZone;
				fingerInfo.holdDownZone.OnFingerDown();
				didSomething = true;
			}
			
			// A swipe-blocking object is remembered even if another hit handled the touch, but it
			// only takes effect when nothing else did.
			if(hits[i].transform.GetComponent<DisableScreenSlide>() != null)
			{
				mustGetToUnlockScreenSlide = hits[i].transform.GetComponent<DisableScreenSlide>();
			}
		}
		
		if(!didSomething )
		{
			if(mustGetToUnlockScreenSlide != null)
			{
				disabledSwipeReEnableDistanceSqr = mustGetToUnlockScreenSlide.disabledSwipeReEnableDistance * mustGetToUnlockScreenSlide.disabledSwipeReEnableDistance;
				fingerInfo.interactionState = InteractionState.kScreenSlideDisabled;
				didSomething = true;
			}
		}
		
		// Background dragging starts only in the InGame state with the scene camera in position,
		// and only one finger may drag the background at a time.
		if(!didSomething && mainLoop.state == MainLoop.GameState.InGame && sceneController.isInPosition )
		{
			if(logOn)
			{
				Debug.Log("Finger " + e.Finger.Index +  " start dragging background");
			}
			fingerInfo.interactionState = InteractionState.kDraggingBackground;
			StopFingersDraggingBackground(e.Finger.Index);
			// Fills all three samples with zero offset at the current time, so the speed estimate
			// never mixes in an earlier drag.
			ResetOffsets();
		}
	}
	

	
	/// <summary>
	/// Releases rArea from every other finger. That finger goes back to kNone without OnFingerUp
	/// being sent to the area.
	/// </summary>
	void StopFingersRubbingArea(int exceptFinger, RubbableArea rArea)
	{
		for(int i = 0; i < fingerInformation.Length; i++)
		{
			if(i != exceptFinger && fingerInformation[i].rubbingArea != null && fingerInformation[i].rubbingArea == rArea )
			{
				if(logOn)
				{
					Debug.Log("Finger " + i +  " STOPPED from rubbing - " + rArea.name);
				}
				fingerInformation[i].interactionState = InteractionState.kNone;
				fingerInformation[i].rubbingArea = null;
			}
		}
	}

	/// <summary>
	/// Same rule as StopFingersRubbingArea, applied to a text label.
	/// </summary>
	void StopFingersDraggingText(int exceptFinger, DraggableTextLabel thing)
	{
		for(int i = 0; i < fingerInformation.Length; i++)
		{
			if(i != exceptFinger && fingerInformation[i].dragggingText != null && fingerInformation[i].dragggingText == thing)
			{
				if(logOn)
				{
					Debug.Log("Finger " + i +  " STOPPED from dragging text - " + thing.name);
				}
				fingerInformation[i].interactionState = InteractionState.kNone;
				fingerInformation[i].dragggingText = null;
			}
		}
	}

	/// <summary>
	/// Same rule as StopFingersRubbingArea, applied to a draggable object.
	/// </summary>
	void StopFingersDraggingThing(int exceptFinger, DraggableThing thing)
	{
		for(int i = 0; i < fingerInformation.Length; i++)
		{
			if(i != exceptFinger && fingerInformation[i].draggingItem != null && fingerInformation[i].draggingItem == thing )
			{
				if(logOn)
				{
					Debug.Log("Finger " + i +  " STOPPED from dragging thing - " + thing.name);
				}
				fingerInformation[i].interactionState = InteractionState.kNone;
				fingerInformation[i].draggingItem = null;
			}
		}
	}
	
	/// <summary>
	/// Ends background drags on other fingers without calling EndDragging on the camera.
	/// </summary>
	void StopFingersDraggingBackground(int exceptFinger)
	{
		for(int i = 0; i < fingerInformation.Length; i++)
		{
			if(i != exceptFinger && fingerInformation[i].interactionState == InteractionState.kDraggingBackground )
			{
				if(logOn)
				{
					Debug.Log("Finger " + i +  " STOPPED from dragging background");
				}
				fingerInformation[i].interactionState = InteractionState.kNone;
			}
		}
	}
	
	/// <summary>
	/// Estimates swipe speed from the newest and oldest samples in the ring. index0 is the slot
	/// written last; index1, the next slot to write, holds the oldest. Example: newest x -60 at 1.2
	/// s and oldest -20 at 1.0 s give (-60 - -20) / 0.2 = -200 GUI units per second.
	/// </summary>
	float GetStartScrollSpeed()
	{	
		int index0 = offsetCounter - 1;
		// Wraps back from slot 0 to slot 2 when the counter has just rolled over.
		if(index0 < 0)
		{
			index0 += numOffsetsToKeep;
		}
		int index1 = offsetCounter;

		float xoffDiff = xOffsetOverFrames[index0] - xOffsetOverFrames[index1];
		float timediff = timeOfOffset[index0] - timeOfOffset[index1];
		return xoffDiff / timediff;
	}

	// the drag starts here: its first samples are at no offset now
	void ResetOffsets()
	{
		for(int i = 0; i < numOffsetsToKeep; i++)
		{
			AddOffset(Vector2.zero);
		}
	}

	void AddOffset(Vector2 offset)
	{
		xOffsetOverFrames[offsetCounter] = offset.x;
		timeOfOffset[offsetCounter]	= Time.realtimeSinceStartup;
		offsetCounter++;
		// Wraps to 0 so the counter always indexes the three-slot arrays.
		if(offsetCounter == numOffsetsToKeep)	
		{
			offsetCounter = 0;
		}
	}

	/// <summary>
	/// Called for both moving and stationary fingers, so targets get a position every frame the
	/// finger is down.
	/// </summary>
	private void FingerHeldDown(FingerMotionEvent e)
	{
		FingerInformation fingerInfo = fingerInformation[e.Finger.Index];
		
		if(mainLoop.isPaused)
		{
			return;
		}
		
		
		// Rubbing areas and dragged items are fed through their fields, not through
		// interactionState, so one finger can drive both.
		if(fingerInfo.rubbingArea != null )
		{
			Vector2 updatedFingerPositionGui = Gardadex_Utils.ConvertFingerPositionToGuiPosition(e.Position);
			fingerInfo.rubbingArea.FingerHeldDown(updatedFingerPositionGui);
		}
		
		if(fingerInfo.draggingItem != null )
		{
			Vector2 updatedFingerPositionGui = Gardadex_Utils.ConvertFingerPositionToGuiPosition(e.Position);
			fingerInfo.draggingItem.OnFingerMove(updatedFingerPositionGui);
		}
		
		Vector2 fingerPosGui = Gardadex_Utils.ConvertFingerPositionToGuiPosition(e.Position);
		// Offset from the touch-down point in GUI units. It drives text scrolling, background
		// dragging and the tap-radius test.
		Vector2 offset = fingerPosGui - fingerInfo.fingerDownPosition;
		
		if(fingerInfo.interactionState == InteractionState.kDraggingText)
		{
			fingerInfo.dragggingText.OnFingerMove(offset);
		}

		else if(fingerInfo.interactionState == InteractionState.kDraggingBackground )
		{
			// Clamping x to zero blocks swiping left on the last scene and swiping right on the
			// first.
			if(offset.x < 0)
			{
				if(sceneController.GetCurrentScene().isLastScene)
				{
					offset.x = 0;
				}
			}
			else
			{
				if(sceneController.GetCurrentScene().isFirstScene)
				{
					offset.x = 0;
				}
			}
			
			AddOffset(offset);
			sceneController.GetCurrentSceneCamera().BeingDragged(offset);
			// Past the threshold to the left, the drag hands over to mainLoop with the estimated
			// speed and true, and the finger stops dragging. To the right, the same happens with
			// false, but never from scene index 0.
			if(offset.x < -dragOffsetMinForChangeScene)
			{
				mainLoop.RegisterDragToNewScene(GetStartScrollSpeed(), true);
				fingerInfo.interactionState = InteractionState.kNone;
			}
			if((int)sceneController.currentScene != 0 )
			{
				if(offset.x > dragOffsetMinForChangeScene)
				{
					mainLoop.RegisterDragToNewScene(GetStartScrollSpeed(), false);
					fingerInfo.interactionState = InteractionState.kNone;
				}
			}
		}
		
		// Once a blocked swipe travels the re-enable distance, it becomes a background drag
		// measured from the current point. The offset therefore starts at zero rather than
		// jumping.
		if( fingerInfo.interactionState == InteractionState.kScreenSlideDisabled )
		{
			if( offset.sqrMagnitude >= disabledSwipeReEnableDistanceSqr)
			{
				if (mainLoop.state == MainLoop.GameState.InGame  && sceneController.isInPosition  )
				{
					fingerInfo.fingerDownPosition = Gardadex_Utils.ConvertFingerPositionToGuiPosition(e.Position);
					fingerInfo.interactionState = InteractionState.kDraggingBackground;
					StopFingersDraggingBackground(e.Finger.Index);
					ResetOffsets();
				}
			}
		}
		// Once set, this stays true until the next touch-down, so leaving and re-entering the
		// radius still cancels the tap.
		if(offset.sqrMagnitude >= tapRadiusSqr)
		{
			fingerInfo.hasMovedOutOfTapRadius = true;
		}
	}
	
	void OnFingerMove(FingerMotionEvent e)
	{
		// Ended-phase moves are skipped; release is handled in OnFingerUp.
		if(e.Phase == FingerMotionPhase.Ended)
		{
			return;
		}

		FingerHeldDown(e);
	}
	
	public void OnFingerStationary(FingerMotionEvent e)
	{
		FingerHeldDown(e);
	}
	
	void OnFingerUp(FingerUpEvent e)
	{
		FingerInformation fingerInfo = fingerInformation[e.Finger.Index];

		currentFingerId = -1;
		
		// While paused, a tap that did not start on a button or text label is passed to mainLoop
		// as a tap on the screen.
		if(mainLoop.isPaused)
		{
			if(!fingerInfo.hasMovedOutOfTapRadius )
			{
				if(fingerInfo.interactionState != TouchHandler.InteractionState.kTouchingGui &&
					fingerInfo.interactionState != TouchHandler.InteractionState.kDraggingText)
				{
					mainLoop.ScreenTapNotOnGui();
				}
			}
		}
		else if(!fingerInfo.hasMovedOutOfTapRadius )
		{
			Ray sceneRay;
			Camera sceneCam = sceneController.GetCurrentSceneCamera().gameObject.GetComponent<Camera>();
			sceneRay = sceneCam.ScreenPointToRay(e.Position);
			Debug.DrawRay (sceneRay.origin, sceneRay.direction * 200, Color.red, 20);

   			RaycastHit[] hits;

			hits = Physics.RaycastAll(sceneRay);


			// Two passes: the first finds the highest GameButton priority among the hits, and the
			// second taps every button with that priority, so tied buttons all fire. With
			// priorities 1, 3 and 3, both buttons with 3 are tapped.
			int priorityOfBest = -10000;
			for(int i = 0; i < hits.Length; i++)
			{
				if(logOn)
				{
					Debug.Log("Finger " + e.Finger.Index +  " TAP hit " + i + " = " + hits[i].transform.name);
				}
				// do this for all, whereas hit one chooses best one
				if(hits[i].transform.GetComponent<GameButton>() != null)
				{
					if(hits[i].transform.GetComponent<GameButton>().priority > priorityOfBest)
					{
						priorityOfBest = hits[i].transform.GetComponent<GameButton>().priority;
					}
					fingerInfo.interactionState = TouchHandler.InteractionState.kInteractingWithGame;
				}
			}
			
			for(int i = 0; i < hits.Length; i++)
			{
				if(hits[i].transform.GetComponent<GameButton>() != null)
				{
					if(hits[i].transform.GetComponent<GameButton>().priority == priorityOfBest)
					{		
					
						if(logOn)
						{
							Debug.Log("Finger " + e.Finger.Index +  " using hit " + i + " = " + hits[i].transform.name + " with priority " +priorityOfBest);
						}
						hits[i].transform.GetComponent<GameButton>().OnTap();
					}
				}
			}
			
			// If no scene button was hit, the sky camera ray is tried instead, and every
			// GameButton it hits is tapped without regard to priority.
			if(fingerInfo.interactionState != TouchHandler.InteractionState.kInteractingWithGame)
			{
				sceneRay = skyCamera.ScreenPointToRay(e.Position);
   				hits = Physics.RaycastAll(sceneRay);
				for(int i = 0; i < hits.Length; i++)
				{
					if(logOn)
					{	
						Debug.Log("Finger " + e.Finger.Index +  " TAP hit " + i + " = " + hits[i].transform.name);
					}
					if(hits[i].transform.GetComponent<GameButton>() != null)
					{
						hits[i].transform.GetComponent<GameButton>().OnTap();
						fingerInfo.interactionState = TouchHandler.InteractionState.kInteractingWithGame;
					}
				}
			
			}
		}
		
		// Releases whatever the finger held, whether or not the touch was a tap.
		if(fingerInfo.holdDownZone != null)
		{
			fingerInfo.holdDownZone.OnFingerUp();
			fingerInfo.holdDownZone = null;
		}
		if(fingerInfo.dragggingText != null)
		{
			fingerInfo.dragggingText.OnFingerUp();
			fingerInfo.dragggingText = null;
		}
		if(fingerInfo.rubbingArea != null)
		{
			fingerInfo.rubbingArea.OnFingerUp();
			fingerInfo.rubbingArea = null;
		}
		if(fingerInfo.draggingItem != null)
		{
			fingerInfo.draggingItem.OnFingerUp();
			fingerInfo.draggingItem = null;
		}	
		// Only a finger still dragging the background ends the camera drag. A finger that already
		// triggered a scene change was set to kNone.
		if( fingerInfo.interactionState == InteractionState.kDraggingBackground)
		{			
			CameraController cam = sceneController.GetCurrentSceneCamera();
			cam.EndDragging();
		}
		
		fingerInfo.interactionState = InteractionState.kNone;
	}
	
	/// <summary>
	/// Per-finger record. It is a reference type, so changes made through fingerInfo above write
	/// straight into the array slot.
	/// </summary>
	[System.Serializable]
	public class FingerInformation
	{
		public InteractionState interactionState;
		public DraggableThing draggingItem;
		public RubbableArea rubbingArea;
		public DraggableTextLabel dragggingText;
		public Vector2 fingerDownPosition;
		public bool hasMovedOutOfTapRadius = false;
		public HoldDownZone holdDownZone;
	}
}
