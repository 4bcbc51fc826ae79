/*
 * Moves a tk2d camera between scenes laid out side by side and zooms its orthographic size in and
 * out of windows, as a state machine stepped once per frame by Update. Other objects drive it
 * through public calls: EnterGameMode and MoveOnToNewScene set currentDesiredPosition, the *_Soon
 * methods queue a zoom out that waits for the from-window interior to fade, and BeingDragged and
 * EndDragging hand control to the player. Update copies the local position, passes it by ref
 * through the slide, zoom and height helpers for the current state, and writes it back once at the
 * end. The zoom helpers share zoomTimer, zoomDuration, zoomFrom and zoomTarget, which the Start*
 * methods must set first.
 */
using UnityEngine;

public class CameraController : MonoBehaviour {

	public enum CameraState {
		kOnMenuScreen			=0,
		kWaitingToZoomOut		=1,
		kWaitingToZoomOutAndIn	=2,
		kZoomingOut				=3,
		kZoomingIn				=4,
		kZoomingOutAndIn		=5,
		kInScenePosition		=6,
		kSlidingToNextScene		=7,
		kCameraNotInUse	 		=8,
		kWaitingForMenuToSlideOff	=9,
	}

	/// <summary>
	/// Chooses the branch Update runs each frame; the class changes it through SetState, which logs
	/// each change when logOn is set.
	/// </summary>
	public CameraState state;

	public bool isInteriorCamera;

	public InteriorArea interiorArea;

	bool interiorSceneOn;

	public ZoomTransition zoomTransition;
	public tk2dCamera cameraTk2d;

	/// <summary>
	/// Target x that UpdateMomentumSlide moves toward and that CheckStartZoomIn and
	/// CheckCameraIsInPositionOnScene measure from; BeingDragged also uses it as the drag origin.
	/// </summary>
	public float currentDesiredPosition;
	public float lag;
	public float maxMoveSpeed;				// per frame (at 60fps)
	public float zoomLag;
	public Vector3 zoomInOffset;	// Calculated during zoom in
	
	bool haveStartedFadeToInterior;
	
	MainLoop mainLoop;
	
	public bool beingDragged;
	public bool isInPositionYet;
	
	public bool zoomOutQueued;	// Stops camera from reaching scene position
	public bool isZoomingOut;
	public bool isZoomingIn;
	public bool isZoomingOutAndIn;
	
	bool zoomOutSlideDone;
	
	/// <summary>
	/// As with zoomFrom, x and y are a position and z is the orthographic size to end on.
	/// </summary>
	public Vector3 zoomTarget;	// Calculated during zoom out slide
	
	float zoomTimer;
	public float zoomDefaultDuration; // The default zoom duration if there is no zoomTransition (for the intro scene)
	[SerializeField]
	float zoomDuration;
	/// <summary>
	/// Start of the current zoom: x and y are a position, z holds the orthographic size when the
	/// zoom began.
	/// </summary>
	Vector3 zoomFrom;
	
	public float dragMin, dragMax;
	
	float xSlideTimer;
	float xSlideDuration;
	float xSlideTarget;
	float xSlideStartPos;
	
	/// <summary>
	/// The timed zoom eases timedZoomExtra from its current value to a target after a delay; the
	/// timer counts down from the duration and doubles as the running flag.
	/// </summary>
	float timedZoomTimer;
	float timedZoomDuration;
	float timedZoomTarget;
	float timedZoomStartPos;
	float timedZoomDelay;
	
	/// <summary>
	/// Subtracted from the orthographic size in the zoom and in-scene states, so a positive value
	/// shows less of the scene.
	/// </summary>
	public float timedZoomExtra;
	
	/// <summary>
	/// When true, UpdateMomentumSlide skips the lag toward currentDesiredPosition; StopBounceBack
	/// sets it, and EnterInteriorScene and EnterGameMode clear it.
	/// </summary>
	public bool laggingPaused;
	
	TweenDaddy tweenDaddy;
	/// <summary>
	/// Per-fixed-step distance limit for slides, set by SetSlideSpeed and passed with maxMoveSpeed
	/// through Gardadex_Utils.LagTo on each momentum frame.
	/// </summary>
	float currentMaxMoveSpeed;

	public SceneController sceneController;

	public bool logOn;
	int logId = 0;

	/// <summary>
	/// Found once here; the easing helpers read curves from tweenDaddy, and BeingDragged reads
	/// mainLoop's state.
	/// </summary>
	void Awake () {
		
		tweenDaddy = FindObjectOfType<TweenDaddy>();
		mainLoop = FindObjectOfType<MainLoop>();
		
	}

	void Start () {
	}
	
	/// <summary>
	/// Marks arrival: the state becomes kInScenePosition, isInPositionYet stops further
	/// CheckStartZoomIn calls while sliding, and the scene controller is told.
	/// </summary>
	void CameraReachedScene () {
		if (logOn) {
			Debug.Log(gameObject.name + ": CameraIsInPositionOnScene ");
		}
		SetState (CameraState.kInScenePosition);
		isInPositionYet = true;
		sceneController.CameraHasReachedScene();
	}
	
	void SetState (CameraState inState) {
		
		if (logOn) {
			Debug.Log(gameObject.name + ": SetState " + inState);
		}
		state = inState;
		
	}
	
	public void EnterInteriorScene () {
		
		laggingPaused = false;
		
	}
	
	public void StopBounceBack () {
		
		laggingPaused = true;
		
	}
	

	/// <summary>
	/// Places the camera at the start scene and picks where it should settle, then waits in
	/// kWaitingForMenuToSlideOff. There Update calls CheckStartZoomIn until a zoom in starts.
	/// </summary>
	public void EnterGameMode (ZoomTransition fromMenuTransition) {

		// Zoomed in, ready

		if (logOn) {
			Debug.Log(gameObject.name + ": EnterGameMode");
		}

		zoomTransition = fromMenuTransition;

		SetState (CameraState.kWaitingForMenuToSlideOff);
		laggingPaused = false;

		isZoomingIn = false;
		isZoomingOutAndIn = false;

		isInPositionYet = false;


		// Start x is the start scene's x, or 0 for the home screen.
		float xPos;
		if (sceneController.startAtScene == SceneController.SceneType.Scene_HomeScreen) {
			xPos = 0.0f;
		}
		else {
			EvdavioScene startScene = sceneController.GetScene((int)sceneController.startAtScene);
			xPos = startScene.transform.localPosition.x;
		}

		// If this is an interior camera, then just set xPos to zero. The only interior scenes after the intro will be scenes that are to the right
		// of 0, so the interior camera wont have to start at the scene anyway, as it never looks to the left.

		if (isInteriorCamera) {
			xPos = 0.0f;
		}
		
		if (!isInteriorCamera) {
			
			transform.localPosition = new Vector3(xPos, transform.localPosition.y, transform.localPosition.z);

			ZoomTransition zoomTrans = null;

			// The transition into the start scene belongs to the scene before it. For example,
			// starting at scene 3 reads scene 2's ZoomTransition. When that earlier scene is the
			// home screen, the menu's transition is used instead.
			if (sceneController.startAtScene-1 == SceneController.SceneType.Scene_HomeScreen) {
				zoomTrans = fromMenuTransition;
			}
			else {
				zoomTrans = (sceneController.GetScene((int)sceneController.startAtScene-1)).gameObject.GetComponent<ZoomTransition>();
			}

			// We want the target to be the zoomtransition *from* the scene *we are starting at*, because that is
			// the desired pos when in the middle of a scene.
			if (zoomTrans.toWindow != null) {
				currentDesiredPosition = zoomTrans.toWindow.transform.localPosition.x;
			}
			else {
				currentDesiredPosition = sceneController.GetScene((int)sceneController.startAtScene).transform.localPosition.x;
			}
		}
		
	}

	/// <summary>
	/// Starts an eased x slide toward xTarget that UpdateXSlide plays out. It lasts 3 seconds from
	/// Scene_Mall onward and 5 seconds before it.
	/// </summary>
	void StartSlideX (float xTarget) {
		
		if (sceneController.currentScene >= SceneController.SceneType.Scene_Mall) { // i.e. a speechbubble scene
			xSlideDuration = 3.0f;
		}
		else {
			xSlideDuration = 5.0f;
		}
		xSlideTimer = xSlideDuration;
		xSlideTarget = xTarget;
		xSlideStartPos = transform.localPosition.x;
		
	}
	
	/// <summary>
	/// Queues an eased change of timedZoomExtra from its present value to zoomTarget over duration
	/// seconds, after delay seconds. The parameter zoomTarget hides the field of the same name, so
	/// the field is not touched.
	/// </summary>
	public void StartTimedZoom (float zoomTarget, float duration, float delay) {
		
		timedZoomDuration = duration;
		timedZoomTimer = timedZoomDuration;
		timedZoomDelay = delay;
		timedZoomTarget = zoomTarget;
		timedZoomStartPos = timedZoomExtra;
		
	}
	
	void UpdateTimedZoom () {
		
		if (timedZoomTimer > 0) {
			
			// The delay is spent first; the timer only counts down once the delay reaches zero.
			if (timedZoomDelay <= 0.0f) {

				timedZoomTimer -= Time.deltaTime;
				
				// On the last step the exact target is set, so overshooting the timer leaves no
				// easing remainder.
				if (timedZoomTimer <= 0) {
					timedZoomExtra = timedZoomTarget; 
				}
				else {
					// increment runs from 0 to 1: with duration 2 and 0.5 left it is 1 - 0.25 =
					// 0.75, which the curve then eases.
					float increment = 1.0f - (timedZoomTimer / timedZoomDuration);		// gets bigger as timer runs down
					// ease this
					float eased = (tweenDaddy.zoomInOutCurve.Evaluate (increment));
					timedZoomExtra = timedZoomStartPos + ( (timedZoomTarget - timedZoomStartPos) * eased);
				}
				
			}
			else {
				timedZoomDelay -= Time.deltaTime;
			}
		}
		
	}
	
	/// <summary>
	/// Runs before the state branch each frame; the position helpers called after it work from the
	/// x it sets.
	/// </summary>
	void UpdateXSlide (ref Vector3 localPos) {
		
		if (xSlideTimer > 0) {
			
			xSlideTimer -= Time.deltaTime;
			
			// Lands exactly on the target at the end. For example, duration 5 with timer 4 gives
			// increment 0.2, then x = start + (target - start) * curve(0.2).
			if (xSlideTimer <= 0) {
				localPos.x = xSlideTarget; 
			}
			else {
				float increment = 1.0f - (xSlideTimer / xSlideDuration);		// gets bigger as timer runs down
				// ease this
				float eased = (tweenDaddy.zoomInOutCurve.Evaluate (increment));
				localPos.x = xSlideStartPos + ( (xSlideTarget - xSlideStartPos) * eased);
			}
		}
		
	}
	
	/// <summary>
	/// Blends y between the current scene's height and its neighbour's as x moves toward the
	/// neighbour, so the camera follows scenes set at different heights. The neighbour is the
	/// previous scene when x is left of the current scene, else the next one. It returns unchanged
	/// for the interior camera, past either end of the scene list, or when heights or x positions
	/// match; the x check avoids dividing by zero.
	/// </summary>
	void UpdateSceneHeightOffset (ref Vector3 pos) {

		if (isInteriorCamera) {
			return;
		}
		
		// 1.	Check if there is a next scene
		
		int otherSceneId = 0;
		
		if (pos.x < sceneController.GetCurrentScene().transform.localPosition.x) {
			otherSceneId = (int)sceneController.currentScene-1;
		}
		else {
			otherSceneId = (int)sceneController.currentScene+1;
		}
		
		if (otherSceneId >= sceneController.scenes.Length || otherSceneId < 0) {
			return;
		}
		

		float scene0Height = sceneController.GetScene(otherSceneId).transform.localPosition.y;
		float scene1Height = sceneController.GetCurrentScene().transform.localPosition.y;
		float diff = scene0Height - scene1Height;
		
		if (diff == 0) {
			return;
		}
		
		float scene0X = sceneController.GetScene(otherSceneId).transform.localPosition.x;
		float scene1X = sceneController.GetCurrentScene().transform.localPosition.x;
		float diffX = scene0X - scene1X;
		
		if (diffX == 0) {
			return;
		}
		
		float curDiffX = pos.x - sceneController.GetCurrentScene().transform.localPosition.x;
		
		// curDiffX and diffX share a sign on either side, so perc is positive. For example,
		// current scene at (0,0), next at (2000,300), pos.x 500: perc is 0.25 and y = curve(0.25)
		// * 300.
		float perc = curDiffX / diffX;
		
		float wave = tweenDaddy.zoomInOutCurve.Evaluate (perc);
		
		float offset = wave * diff;
		pos.y = sceneController.GetCurrentScene().transform.localPosition.y + offset;
		
	}
	
	/// <summary>
	/// Moves pos.x toward currentDesiredPosition in the direction of the last slide. Far from the
	/// target it advances by a fixed step; within 400 units, or once arrived, it lags toward the
	/// target and caps each frame's step at currentMaxMoveSpeed. Nothing happens while
	/// zoomOutQueued is set.
	/// </summary>
	void UpdateMomentumSlide (  ref Vector3 pos, Vector3 prevPos  ) {
		
		if (zoomOutQueued == false) { // zoomOutQueued stops camera getting into position. A bit of a hack.
		
			//*** Each camera has max move speed info based on drag, scene width and other factors. Only have limit if going
			// in reverse. Otherwise camera lags a lot. This isn't set up very well, this would be better offered by each camera.
			// The movespeed is tied to frames (.18)

			Gardadex_Utils.LagTo (ref currentMaxMoveSpeed, maxMoveSpeed, 0.1f);
			
			// For example, sliding forward to 3000: at 2500 the camera is short of the 2600
			// threshold and moves at the fixed speed, while at 2700 it switches to lagging.
			int limitX = 400;
			bool withinLimit = false;
			
			if (sceneController.lastSlideWasForward) {
				withinLimit = pos.x >= currentDesiredPosition - limitX;
			}
			else {
				withinLimit = pos.x <= currentDesiredPosition + limitX;
			}
			
			if (isInPositionYet || withinLimit) {
				float lagToUse = lag;
				if (!laggingPaused) {
					Gardadex_Utils.LagTo (ref pos.x, currentDesiredPosition, lagToUse);
				}
				
				// Only a step in the slide's own direction is capped.
				if (sceneController.lastSlideWasForward) {
					if (pos.x - prevPos.x > currentMaxMoveSpeed) {
						pos.x = prevPos.x + currentMaxMoveSpeed;
					}
				}
				else {
					if (pos.x - prevPos.x < -currentMaxMoveSpeed) {
						pos.x = prevPos.x - currentMaxMoveSpeed;
					}
				}
			}
			else {
				
				if (sceneController.lastSlideWasForward) {

					if (pos.x < currentDesiredPosition) {

						// Converts the per-fixed-step speed to this frame's time: speed 10 with
						// fixedDeltaTime 0.02 and deltaTime 0.0166 moves about 8.3.
						float move = currentMaxMoveSpeed / Time.fixedDeltaTime * Time.deltaTime;
					
						if (logOn) {
							logId++;
							if (logId == 2) {
								logId = 0;
							}
						}

						pos.x += move;
					}
				}
				else {
					if (pos.x > currentDesiredPosition) {
						pos.x -= currentMaxMoveSpeed / Time.fixedDeltaTime * Time.deltaTime;
					}
				}
			}
			
		}

	}
	
	/// <summary>
	/// A single combined transition. x and y follow zoomOutAndThenInXyCurve from zoomFrom to
	/// zoomTarget over the whole duration. Meanwhile the orthographic size goes from zoomFrom.z to
	/// outAndInMaxZoom in the first phase, holds in the middle, and goes to zoomTarget.z in the
	/// last.
	/// </summary>
	void UpdateZoomingOutAndIn (ref Vector3 pos) {
		
		// Break this down into 3 periods: Zoom out first, then slide, then zoom in.
		
		float slideDuration = zoomDuration * (1.0f - zoomTransition.outAndInJustMoveRatio);
		
		// For example, zoomDuration 2 with outAndInJustMoveRatio 0.5 gives slideDuration 1, so the
		// zoom out ends at 0.5 s and the zoom in begins at 1.5 s. Between them newOrtho keeps the
		// current size.
		float zoomOutFinishTime = slideDuration * 0.5f;
		float zoomInStarttime = zoomDuration - (slideDuration * 0.5f);

		float startOtherZoom = zoomOutFinishTime;
		
		float otherZoomLevel = zoomTransition.outAndInMaxZoom;
		
		float wave;
		float diff;
		
		float newOrtho = cameraTk2d.CameraSettings.orthographicSize;

		zoomTimer += Time.deltaTime;
		// At the end the size snaps to zoomTarget.z and the camera counts as arrived; the position
		// keeps last frame's value.
		if (zoomTimer >= zoomDuration) {
			newOrtho = zoomTarget.z;
			CameraReachedScene();
		}
		else {

			/* Position */
			
			Vector2 fromV = new Vector2(zoomFrom.x, zoomFrom.y);
			Vector2 toV = new Vector2(zoomTarget.x, zoomTarget.y);
		
			float increment = zoomTimer / zoomDuration;
			
			wave = tweenDaddy.zoomOutAndThenInXyCurve.Evaluate (increment);
			
			Vector2 newPos = Gardadex_Utils.GetPositionBetween (wave, fromV, toV);
			
			pos.x = newPos.x;
			pos.y = newPos.y;
			
			/* Z */
		
			// Zoom out quickly
			if (zoomTimer <= startOtherZoom) {
				
				increment = zoomTimer / startOtherZoom;
				
				wave = 1.0f - tweenDaddy.zoomOutAndThenInCurve.Evaluate (increment);
				
				diff = zoomFrom.z - otherZoomLevel;
				wave *= diff;
				
				newOrtho = otherZoomLevel + wave;
			}
			else if (zoomTimer >= zoomInStarttime) {
				increment = (zoomTimer - (zoomInStarttime)) / (zoomDuration - zoomInStarttime);
				
				wave = 1.0f - tweenDaddy.zoomInOutCurveBack.Evaluate (1.0f - increment);
				
				diff = (zoomTarget.z - otherZoomLevel);
				wave *= (diff);
				
				newOrtho = otherZoomLevel + wave;
				
				// Once within 50 of the target size, the interior is shown once per transition,
				// and only when the to-window has a model; StartZoomingOutAndIn resets the flag.
				if (haveStartedFadeToInterior == false) {
					if (newOrtho < (zoomTarget.z + 50)) {
						haveStartedFadeToInterior = true;
						if (zoomTransition.GetToWindow().model != null) {	// models exist
							TurnedOnInteriorScene();
							zoomTransition.ShowInteriorScene ();
						}
					}
				}
			}
			
		}
	
	
		// Unlike the single zoom helpers, timedZoomExtra is not subtracted here.
		cameraTk2d.CameraSettings.orthographicSize = newOrtho;
		
	}
	
	/// <summary>
	/// Eases the size from zoomFrom.z out to 768 and y from zoomInOffset.y toward zoomTarget.y.
	/// Halfway through it starts an x slide to the current scene. At the end it clears
	/// zoomOutQueued and moves to kSlidingToNextScene, where the momentum slide takes over.
	/// </summary>
	void UpdateZoomingOut (ref Vector3 pos) {
		
		if (isZoomingOut) {

			float newOrtho = cameraTk2d.CameraSettings.orthographicSize;
			
			zoomTimer += Time.deltaTime;
			if (zoomTimer >= zoomDuration) {
				newOrtho = 768.0f;

				isZoomingOut = false;
				zoomOutQueued = false;
				
				if (logOn) {
					Debug.Log(gameObject.name + ": Zoom out finished");
				}
				
				SetState (CameraState.kSlidingToNextScene);
				
			}
			else {
				float increment = zoomTimer / zoomDuration;
				float wave = tweenDaddy.zoomInOutCurve.Evaluate (increment);
				float diff = 768.0f - zoomFrom.z;
				wave *= diff;
				
				newOrtho = zoomFrom.z + wave;
				
				float waveXY = tweenDaddy.zoomOutXyCurve.Evaluate (increment);
				float diffXY = zoomInOffset.y - zoomTarget.y;
				diffXY *= waveXY;
				
				pos.y = zoomInOffset.y - (diffXY);
				
				// zoomOutSlideDone keeps the slide from restarting on every frame past the halfway
				// mark; StartZoomingOut resets it.
				if (zoomOutSlideDone == false) {
					if (zoomTimer >= zoomDuration * 0.5f) {
						
						StartSlideX (sceneController.GetCurrentScene().gameObject.transform.localPosition.x); 
						zoomOutSlideDone = true;
					}
				}
				
			}

			cameraTk2d.CameraSettings.orthographicSize = newOrtho - timedZoomExtra;
		}
	}
	
	/// <summary>
	/// Eases the size from 768 to zoomTarget.z and y from zoomFrom.y toward zoomTarget.y. x is left
	/// to UpdateMomentumSlide, which Update calls after this. On finishing it reports arrival
	/// through CameraReachedScene.
	/// </summary>
	void UpdateZoomingIn (ref Vector3 pos) {
		
		if (isZoomingIn) {

			float newOrtho = cameraTk2d.CameraSettings.orthographicSize;
			
			zoomTimer += Time.deltaTime;
			if (zoomTimer >= zoomDuration) {
				newOrtho = zoomTarget.z;

				isZoomingIn = false;
				
				CameraReachedScene();
				
				if (logOn) {
					Debug.Log(gameObject.name + ": Zoom in finished");
				}
				
			}
			else {
				
				// The size starts from the fixed 768, not zoomFrom.z, so a zoom in begins from
				// fully zoomed out.
				float minOrtho = 768.0f;
				
				float increment = zoomTimer / zoomDuration;
				float wave = tweenDaddy.zoomInOutCurve.Evaluate (increment);
				float diff = zoomTarget.z - minOrtho;
				wave *= diff;
				
				newOrtho = minOrtho + wave;
				
				float waveXY = tweenDaddy.zoomInXyCurve.Evaluate (increment);
				
				Vector2 toV = new Vector2(zoomTarget.x, zoomTarget.y);
				Vector2 fromV = new Vector2(zoomFrom.x, zoomFrom.y);
				
				Vector2 newPos = toV - fromV; //Distance;
				newPos *= waveXY;
				
				pos.y = zoomFrom.y + newPos.y;
				
			}
		
			cameraTk2d.CameraSettings.orthographicSize = newOrtho - timedZoomExtra;
		}
		
	}

	/// <summary>
	/// Starts zooming into the next to-window once the camera is within 2000 units of
	/// currentDesiredPosition. The window's y and zoomInTarget go into zoomInOffset, which
	/// StartZoomingIn copies to zoomTarget.
	/// </summary>
	void CheckStartZoomIn (Vector3 pos) {

		if (isInteriorCamera) {
			return;
		}

			if (Mathf.Abs(currentDesiredPosition - pos.x) < 2000 && zoomTransition != null ) {
				
				ZoomInWindow inWindow = zoomTransition.GetToWindow();
				
				if (inWindow != null) {
					zoomInOffset.y = inWindow.transform.localPosition.y;
					zoomInOffset.z = inWindow.zoomInTarget;
					
					StartZoomingIn();
				}
				
			}
		
	}
	
	void CheckCameraIsInPositionOnScene (Vector3 pos) {

		if (Mathf.Abs(currentDesiredPosition - pos.x) < 5) {		// If we are close enough to the target to count as arrived
			CameraReachedScene();
		}

	}

	/// <summary>
	/// Runs before UpdateZoomingIn each frame, so it tests the size set last frame.
	/// interiorSceneOn, cleared in StartZoomingIn, limits this to once per zoom in.
	/// </summary>
	void CheckShowInteriorScene () {

		if (isZoomingIn) {
		
			if (cameraTk2d.CameraSettings.orthographicSize < zoomTarget.z + 50) {
				
				if (interiorSceneOn == false) {		// This might already have been turned on
					TurnedOnInteriorScene();
					zoomTransition.ShowInteriorScene();
					interiorSceneOn = true;
				}
				
			}
		}
		
	}
	
	/// <summary>
	/// While dragging, BeingDragged sets the position instead, and on the home screen the camera is
	/// left alone; in both cases nothing here runs.
	/// </summary>
	void Update () {
		
		if (beingDragged) {
			return;
		}

		if (sceneController.currentScene == SceneController.SceneType.Scene_HomeScreen) {
			return;
		}
		
		Vector3 pos = transform.localPosition;
		
		// prevPos is kept so UpdateMomentumSlide can cap the whole frame's movement, including
		// UpdateXSlide's.
		Vector3 prevPos = pos;

		// This should perhaps be applied last
		UpdateXSlide (ref pos);

		UpdateTimedZoom ();

		switch (state) {

				case CameraState.kWaitingToZoomOutAndIn: {

					// This is an initial state where we are waiting for the interior to fade off before we zoom out

					if (zoomTransition.GetFromWindow().model == null) {		// models don't exist

						// This shouldn't happen any more.
						StartZoomingOutAndIn();
						TurnedOffInteriorScene();
					}
					else {
						// The camera holds still until the from-window's model reports fadeVal 1.
						if (zoomTransition.GetFromWindow().model.fadeVal >= 1.0f) {
							
							StartZoomingOutAndIn();
							TurnedOffInteriorScene();

							zoomTransition.GetZoomOutFromArea().DeactivatingInteriorScene();
							zoomTransition.HideInteriorScene();
						}
					}

					break;
				}

				case CameraState.kWaitingToZoomOut: {

					// either the zoOut is going to start very soon, or it needs to fade off the interior before it starts, so pause the camera
					// and wait here.

					if (zoomTransition.GetFromWindow().model == null) {		// models don't exist
						StartZoomingOut ();
					}
					else {
						if (zoomTransition.GetFromWindow().model.fadeVal >= 1.0f) {

							TurnedOffInteriorScene();
							StartZoomingOut ();

							zoomTransition.GetZoomOutFromArea().DeactivatingInteriorScene();
							zoomTransition.HideInteriorScene();
						}
					}

					break; 
				}

				// After EnterGameMode the camera holds here until it is in range of its to-window
				// and a zoom in starts.
				case CameraState.kWaitingForMenuToSlideOff: { CheckStartZoomIn (pos); break; }

				case CameraState.kInScenePosition: {

						UpdateMomentumSlide (ref pos, prevPos);
						UpdateSceneHeightOffset (ref pos);

						// While a timed zoom runs, the size is 768 less timedZoomExtra; after it
						// ends, the size stays where it was.
						if (timedZoomTimer > 0) {
							cameraTk2d.CameraSettings.orthographicSize = 768-timedZoomExtra; 
						}

						break;
					}

				case CameraState.kSlidingToNextScene: {

						UpdateMomentumSlide (ref pos, prevPos);
						UpdateSceneHeightOffset (ref pos);

						// isInPositionYet stays false from MoveOnToNewScene until arrival, so a
						// zoom in can start at most once per slide.
						if (isInPositionYet == false) {
							CheckStartZoomIn (pos);
						}

						// CheckStartZoomIn may have just switched to kZoomingIn; this check stops
						// that same frame from also declaring arrival.
						if (state == CameraState.kSlidingToNextScene) {
							CheckCameraIsInPositionOnScene (pos);
						}	

						if (timedZoomTimer > 0) {
							cameraTk2d.CameraSettings.orthographicSize = 768-timedZoomExtra; 
						}

						break;
					}

				case CameraState.kZoomingIn: {

						CheckShowInteriorScene();
						UpdateZoomingIn (ref pos);
						UpdateMomentumSlide (ref pos, prevPos);

						break;
					}

				case CameraState.kZoomingOut: {

						UpdateZoomingOut (ref pos);

						break;
					}

				case CameraState.kZoomingOutAndIn: {

						UpdateZoomingOutAndIn (ref pos);

						break;
					}
		}
		
		// The single write-back of everything the helpers changed this frame.
		transform.localPosition = pos;
		
	}
	
	/// <summary>
	/// Snaps the interior camera onto the given interior scene and treats it as arrived, so the
	/// momentum slide holds it there.
	/// </summary>
	public void ResetInteriorCamera (InteriorScene intoScene) {

		if (logOn) {
			Debug.Log(gameObject.name + ": ResetInteriorCamera " + intoScene.name);
		}

		transform.localPosition = new Vector3(intoScene.transform.localPosition.x, transform.localPosition.y, transform.localPosition.z);
		currentDesiredPosition = transform.localPosition.x;
		SetState (CameraState.kInScenePosition);

	}
	
	/// <summary>
	/// Returns to the origin at size 768 with all zooms and slides stopped. isInPositionYet true
	/// makes any later momentum slide use the lag path straight away.
	/// </summary>
	public void ResetForMenu () {
		// Change the camera scene to not be in game. Just move across given the player is dragging.

		if (logOn) {
			Debug.Log(gameObject.name + ": ResetForMenu");
		}

		SetState (CameraState.kOnMenuScreen);
		
		TurnedOffInteriorScene();
		
		// Stop all zooming etc
		
		isZoomingIn = false;
		isZoomingOut = false;
		zoomOutQueued = false;
		
		zoomTarget.z = 1.0f;
		cameraTk2d.CameraSettings.orthographicSize = 768.0f;
		
		xSlideTimer = 0.0f;
		
		// Reset physics
		isZoomingIn = false;
		isInPositionYet = true;

		transform.localPosition = new Vector3 (0, 0, transform.localPosition.z);
		currentDesiredPosition = transform.localPosition.x;
	}
	
	public void TurnedOffInteriorScene () {
		
	}
	
	/// <summary>
	/// With clearFlags Nothing, the camera draws over what is already in the buffer instead of
	/// clearing it first.
	/// </summary>
	public void TurnedOnInteriorScene () {	// Called as the interior scene starts to show 
		cameraTk2d.GetComponent<Camera>().clearFlags = CameraClearFlags.Nothing;
		
	}

	/// <summary>
	/// Uses zoomDefaultDuration and takes its target from zoomInOffset, so callers set zoomInOffset
	/// first, as CheckStartZoomIn does.
	/// </summary>
	public void StartZoomingIn() {
		
		interiorSceneOn = false;
	
		zoomDuration = zoomDefaultDuration;
		
		zoomTarget = zoomInOffset;
		
		isZoomingIn = true;
		
		zoomTimer = 0.0f;
		
		zoomFrom = transform.localPosition;
		
		SetState (CameraState.kZoomingIn);

		if (logOn) {
			Debug.Log(gameObject.name + ": StartZoomingIn from " + zoomFrom + " to " + zoomTarget);
		}

	}
	
	/// <summary>
	/// Queues the combined zoom. zoomOutQueued freezes the momentum slide, and the camera snaps to
	/// the from-window when it has a model. Update then waits in kWaitingToZoomOutAndIn for the
	/// fade.
	/// </summary>
	public void ZoomOutAndIn_Soon (ZoomOutController zoomOut, ZoomInController zoomIn) {

		if (logOn) {
			Debug.Log(gameObject.name + ": ZoomOutAndInIsGoingToHappenSoon (called by " + zoomOut + ")");
		}

		isInPositionYet = false;
		
		zoomOutQueued = true;
		isZoomingIn = false;
		isZoomingOut = false;

		SetState (CameraState.kWaitingToZoomOutAndIn);
		
		Vector3 pos = transform.localPosition;
		
		if (zoomTransition.GetFromWindow().model != null) {
			
			pos.x = zoomTransition.GetFromWindow().transform.localPosition.x;
			pos.y = zoomTransition.GetFromWindow().transform.localPosition.y;
		}
		
		transform.localPosition = pos;
		
	}
	
	/// <summary>
	/// Works like ZoomOutAndIn_Soon for a plain zoom out, except isInPositionYet and the zoom flags
	/// are left as they are.
	/// </summary>
	public void ZoomOut_Soon (ZoomOutController calledBy) {
		
		if (logOn) {
			Debug.Log(gameObject.name + ": ZoomOutIsGoingToHappenSoon (called by )");
		}
		
		zoomOutQueued = true;

		SetState (CameraState.kWaitingToZoomOut);
		
		Vector3 pos = transform.localPosition;
		
		if (zoomTransition.GetFromWindow().model != null) {

			pos.x = zoomTransition.GetFromWindow().transform.localPosition.x;
			pos.y = zoomTransition.GetFromWindow().transform.localPosition.y;
		}
		
		transform.localPosition = pos;
		
	}

	/// <summary>
	/// Without a from-window model, the zoom starts from the camera's own position. The z fields
	/// hold sizes: zoomFrom.z is the present size and zoomTarget.z the window's zoomInTarget.
	/// </summary>
	public void StartZoomingOutAndIn () {

		if (logOn) {
			Debug.Log(gameObject.name + ": StartZoomingOutAndIn");
		}
		SetState (CameraState.kZoomingOutAndIn);

		if (zoomTransition.GetFromWindow().model == null) {
			zoomFrom = transform.localPosition;
		}
		else {
			zoomFrom = zoomTransition.GetFromWindow().transform.localPosition;
		}
		
		zoomTarget = zoomTransition.GetToWindow().transform.localPosition;
		
		zoomFrom.z = cameraTk2d.CameraSettings.orthographicSize;
		zoomTarget.z = zoomTransition.GetToWindow().zoomInTarget;
		
		if (logOn) {
			Debug.Log(gameObject.name + ": from " + zoomFrom + " to " + zoomTarget);
		}
		
		zoomDuration = zoomTransition.zoomDuration;

		zoomTimer = 0.0f;
		
		zoomOutSlideDone = false;
		
		haveStartedFadeToInterior = false;
	}
	
	/// <summary>
	/// Only zoomFrom.z, zoomInOffset.y and zoomTarget.y feed UpdateZoomingOut; the x movement comes
	/// from StartSlideX halfway through.
	/// </summary>
	public void StartZoomingOut () {

		if (logOn) {
			Debug.Log(gameObject.name + ": StartZoomingOut");
		}
		SetState (CameraState.kZoomingOut);
		
		zoomDuration = zoomTransition.zoomDuration;
		
		isZoomingIn = false;
		isZoomingOut = true;
		
		
		zoomTarget.z = 1.0f;	// This must be 1.f, because in the interior zoom in, we set it to this temporarily, so we could tween to it, and it doesn't reset properly
		
		zoomTimer = 0.0f;
		
		zoomOutSlideDone = false;
		
		zoomFrom.z = cameraTk2d.CameraSettings.orthographicSize;
		
		zoomInOffset.y = zoomTransition.GetFromWindow().transform.localPosition.y;
		
		zoomTarget.y = sceneController.GetCurrentScene().transform.localPosition.y;
	}
	
	/// <summary>
	/// Sets x straight from the drag, relative to currentDesiredPosition and with no lag.
	/// beingDragged then stops Update until EndDragging. Drags during the intro are ignored.
	/// </summary>
	public void BeingDragged (Vector2 offset) {

		// Don't lag!

		if (mainLoop.state == MainLoop.GameState.kInIntro) {
			return;
		}
		
		beingDragged = true;
		transform.localPosition = new Vector3 (currentDesiredPosition - offset.x, transform.localPosition.y, transform.localPosition.z); 

	}
	
	public void EndDragging () {
		
		beingDragged = false;
		
	}
	
	/// <summary>
	/// Sets where the next slide ends. Going forward, the target is the to-window of the previous
	/// scene's transition; going back, it is the from-window of this scene's own transition; with
	/// no window, it is the scene's x. The interior camera targets the scene loop's interior scene,
	/// or stays put without one.
	/// </summary>
	public void MoveOnToNewScene (int sceneId, bool goingForward) {
		
		if (logOn) {
			Debug.Log(gameObject.name + ": MoveOnToNextScene " + sceneId);
		}

		isInPositionYet = false;

		SetState (CameraState.kSlidingToNextScene);
		
		if (isInteriorCamera) {
			
			InteriorScene intScene = sceneController.GetSceneLoop (sceneId).interiorScene;
			
			if (intScene == null) {
				currentDesiredPosition = transform.localPosition.x;
			}
			else {
				if (logOn) {
					Debug.Log(gameObject.name + ": interior cam set desired position for next scene " + sceneId);
				}
				
				currentDesiredPosition = intScene.transform.localPosition.x;
			}
			
		}
		else {
			
			ZoomTransition zoomTrans = null;
			bool hasSet = false;
			
			if (goingForward) {

				zoomTrans = (sceneController.GetScene(sceneId-1)).gameObject.GetComponent<ZoomTransition>();

				if (zoomTrans.toWindow != null) {
					hasSet = true;
					currentDesiredPosition = zoomTrans.toWindow.transform.localPosition.x;
				}
				
			}
			else {
				
				zoomTrans = (sceneController.GetScene(sceneId)).gameObject.GetComponent<ZoomTransition>();
				
				if (zoomTrans.fromWindow != null) {
					hasSet = true;
					currentDesiredPosition = zoomTrans.fromWindow.transform.localPosition.x;
				}
			}
			
			if (!hasSet) {
				currentDesiredPosition = sceneController.GetScene(sceneId).transform.localPosition.x;
			}
		}
		
	}
	
	/// <summary>
	/// Converts pixels per second to distance per fixed step, for example 600 * 0.02 = 12. The
	/// result is negative when goingForward and positive otherwise.
	/// </summary>
	public void SetSlideSpeed (float dragPixelsPerSecond, bool goingForward) {
		
		if (goingForward == false) {
			currentMaxMoveSpeed = dragPixelsPerSecond * Time.fixedDeltaTime;
		}
		else {
			currentMaxMoveSpeed = -dragPixelsPerSecond * Time.fixedDeltaTime;
		} 
		Debug.Log("SetSlideSpeed ... currentMaxMoveSpeed = " + currentMaxMoveSpeed + " at delta time " + Time.fixedDeltaTime);
	}
	

}
