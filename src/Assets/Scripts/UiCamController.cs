/*
 * Tweens the UI camera's local position from wherever it is to a target over a set time, using
 * TweenDaddy's screen-move curve, with separate durations for moves into the game and moves within
 * the menu. While the Forest scene is current, it tells SceneController the camera has reached the
 * first scene once three seconds or less remain.
 */
using UnityEngine;

public class UiCamController : MonoBehaviour
{
    public TweenDaddy tweenDaddy;

    private Vector2 uiCamTargetPosition;
    private Vector2 startPosition;
    private float moveDuration;

    public float moveDurationToGame;

    public float moveDurationWithinMenu;

    private float moveTimer;

    private SceneController sceneController;

    void Awake()
    {
        sceneController = GameObject.FindObjectOfType<SceneController>();
    }

    public void MoveToPositionNow(Vector2 moveToPos)
    {
        moveTimer = 0;
        transform.localPosition = moveToPos;
    }

    public void StartMovingToNewPosition(Vector2 moveToPos, bool toGame)
    {
        if (toGame)
        {
            moveTimer = moveDurationToGame;
        }
        else
        {
            moveTimer = moveDurationWithinMenu;
        }
        // Example: a moveDuration of 2 with 0.5 left reads the curve at 1 - 0.5/2 = 0.75.
        moveDuration = moveTimer;

        uiCamTargetPosition = moveToPos;

        // Starting from the current position lets a new move begin mid-tween without a jump.
        startPosition = this.transform.localPosition;
    }

    public void ResetForMenu()
    {
        moveTimer = 0;
    }

	// Update is called once per frame
	void Update ()
    {
        if (moveTimer > 0)
        {
            moveTimer -= Time.deltaTime;

            if (sceneController.currentScene == SceneController.SceneType.Forest)
            {
                // This call repeats on each frame of that window until isInPosition becomes true.
                if (!sceneController.isInPosition && moveTimer <= 3f)
                {
                    sceneController.CameraHasReachedFirstScene();
                }
            }

            if (moveTimer <= 0)
            {
                transform.localPosition = uiCamTargetPosition;
            }
            else
            {
                float moveP = tweenDaddy.uiScreenMoveCurve.Evaluate(1f - moveTimer / moveDuration);
                
                if (moveP>1f)
                    moveP=1f;
                
                Vector2 betPos = DaltaLio.GetPositionBetween (moveP, startPosition, uiCamTargetPosition);

                transform.localPosition = betPos;
			}
        }
	}
}
