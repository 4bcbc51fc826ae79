using UnityEngine;

// A page's reading-text panel, at the top of the screen.
// It belongs to its page: it slides on and off with the screen as that page's camera slides. Where a page is reached or left
// by a zoom instead, the panel drops in by itself (after a delay) or rises off by itself.
// With narration on, the yellow box follows the narrated line and the text scrolls to it. With narration off the child
// scrolls the text with a finger (DraggableTextLabel), and the text nudges once a game to show that it scrolls.
public class WordsPanelScrolling : MonoBehaviour
{
	public UILabel textLabel;
	public UILabel iPhoneLabel;
	public DraggableTextLabel draggableTextLabel;
	public YellowBox yellowBox;

	public SceneController.SceneType myScreen;

	public bool appearanceIsNotRelatedToScreenSlideGoingForward;
	public bool appearanceIsNotRelatedToScreenSlideGoingBackward;
	public bool disappearanceIsNotRelatedToScreenSlideGoingForward;
	public bool disappearanceIsNotRelatedToScreenSlideGoingBackward;
	public float appearanceDelay;
	public float appearanceDelayBackward;

	public float lineHeight = 64f;
	public float charWidth = 30f;		// a character's width on average: the label's width sets where lines wrap
	public int linesInBox = 3;			// lines the box shows without scrolling
	public float slideOffHeight = 400f;	// how far above its place the panel waits when off
	public float lag = 0.2f;			// slides and scrolls, per frame
	public float autoShuffleDelay = 1f;
	public float autoShuffleDuration = 1.5f;

	private SceneController sceneController;
	private TweenDaddy tweenDaddy;

	private Vector3 startPosition;
	private float slideOffset;			// 0 in place, slideOffHeight off the top
	private float slideOffsetTarget;
	private bool waitingToAppear;
	private float appearTimer;

	private int numLines;
	private float textStartY;
	private float maxScroll;

	private bool fingerScrollingOn;
	private bool autoShuffleDone;
	private bool isAutoShuffling;
	private float autoShuffleTimer;
	private float autoShuffleFromY;

	private bool isScrollingToLine;
	private float lineScrollTarget;

	void Awake()
	{
		sceneController = FindObjectOfType<SceneController>();
		tweenDaddy = FindObjectOfType<TweenDaddy>();
		startPosition = transform.localPosition;
	}

	// where the panel sits when its page is on screen
	public void SetStartPosition(Vector3 pos)
	{
		startPosition = pos;
		transform.localPosition = pos;
	}

	// the iPhone build shows the text in the iPhone label; the lines the text wraps to set how far it scrolls
	public void SetTextBoxSizeFromParagraph()
	{
		UILabel label = textLabel;
		if (Globals.g_iPhoneBuild)
		{
			iPhoneLabel.text = textLabel.text;
			label = iPhoneLabel;
		}
		textLabel.enabled = (label == textLabel);
		iPhoneLabel.enabled = (label == iPhoneLabel);

		numLines = CountLines(label);
		textStartY = GetTextY();
		maxScroll = textStartY + Mathf.Max(0, numLines - linesInBox) * lineHeight;
	}

	// words wrap onto a new line where the next one would pass the label's width
	int CountLines(UILabel label)
	{
		int charsPerLine = (int)(label.width / charWidth);
		int lines = 0;
		foreach (string paragraphLine in label.text.TrimEnd().Split('\n'))
		{
			lines++;
			int lineLength = 0;
			foreach (string word in paragraphLine.Split(' '))
			{
				if (lineLength > 0 && lineLength + 1 + word.Length > charsPerLine)
				{
					lines++;
					lineLength = word.Length;
				}
				else
				{
					lineLength += (lineLength > 0 ? 1 : 0) + word.Length;
				}
			}
		}
		return lines;
	}

	public float GetMaxScroll()
	{
		return maxScroll;
	}

	// enteringScene: the page is being arrived at (else narration restarts on a page already shown)
	public void ResetAtStartOfScene(bool enteringScene)
	{
		bool forward = sceneController.lastSlideWasForward;

		if (enteringScene)
		{
			bool onItsOwn = forward ? appearanceIsNotRelatedToScreenSlideGoingForward : appearanceIsNotRelatedToScreenSlideGoingBackward;
			if (onItsOwn)
			{
				slideOffset = slideOffHeight;
				slideOffsetTarget = slideOffHeight;
				waitingToAppear = true;
				appearTimer = forward ? appearanceDelay : appearanceDelayBackward;
			}
			else
			{
				slideOffset = 0;
				slideOffsetTarget = 0;
				waitingToAppear = false;
			}
			UpdatePosition();
		}

		SetTextY(textStartY);
		isScrollingToLine = false;
		isAutoShuffling = false;
		autoShuffleTimer = autoShuffleDelay;
		draggableTextLabel.ResetAtStartOfScene();

		SceneLoopDaddy sceneLoop = sceneController.GetSceneLoop((int)myScreen);
		yellowBox.StartLines(forward ? sceneLoop.pauseBeforeSceneNarrationForward : sceneLoop.pauseBeforeSceneNarrationBackward, numLines);
	}

	public void ResetFromMenu_GameStart()
	{
		autoShuffleDone = false;
	}

	public void TriggerSlideOff()
	{
		bool forward = sceneController.lastSlideWasForward;
		if (forward ? disappearanceIsNotRelatedToScreenSlideGoingForward : disappearanceIsNotRelatedToScreenSlideGoingBackward)
		{
			waitingToAppear = false;
			slideOffsetTarget = slideOffHeight;
		}
	}

	public void TurnOnFingerScrolling(bool fromPauseMenu)
	{
		fingerScrollingOn = true;
		isScrollingToLine = false;

		if (fromPauseMenu)
		{
			// the text has just become scrollable: show it
			autoShuffleDone = false;
			autoShuffleTimer = autoShuffleDelay;
		}
	}

	public void TurnOffFingerScrolling()
	{
		fingerScrollingOn = false;
		EndAutoShuffle();
	}

	// leaves the text where the nudge had it: a finger may have just taken hold of it there
	public void EndAutoShuffle()
	{
		isAutoShuffling = false;
		autoShuffleDone = true;
	}

	// the yellow box's line: the text scrolls up to bring it to the top of the box
	public void ScrollToLine(int line)
	{
		lineScrollTarget = Mathf.Min(textStartY + line * lineHeight, maxScroll);
		isScrollingToLine = true;
	}

	void Update()
	{
		if (waitingToAppear)
		{
			appearTimer -= Time.deltaTime;
			if (appearTimer <= 0)
			{
				waitingToAppear = false;
				slideOffsetTarget = 0;
			}
		}
		Gardadex_Utils.LagTo(ref slideOffset, slideOffsetTarget, lag);
		UpdatePosition();

		UpdateAutoShuffle();

		if (isScrollingToLine && !draggableTextLabel.isBeingDragged)
		{
			float y = GetTextY();
			Gardadex_Utils.LagTo(ref y, lineScrollTarget, lag);
			SetTextY(y);
		}
	}

	void UpdateAutoShuffle()
	{
		if (!fingerScrollingOn || autoShuffleDone || waitingToAppear || !sceneController.isInPosition)
		{
			return;
		}

		if (!isAutoShuffling)
		{
			autoShuffleTimer -= Time.deltaTime;
			if (autoShuffleTimer <= 0)
			{
				if (maxScroll > textStartY)
				{
					isAutoShuffling = true;
					autoShuffleTimer = 0;
					autoShuffleFromY = GetTextY();
				}
				else
				{
					autoShuffleDone = true;	// all of it shows: nothing to hint at
				}
			}
			return;
		}

		autoShuffleTimer += Time.deltaTime;
		if (autoShuffleTimer >= autoShuffleDuration)
		{
			SetTextY(autoShuffleFromY);
			EndAutoShuffle();
		}
		else
		{
			SetTextY(autoShuffleFromY + tweenDaddy.wordAutoShuffle.Evaluate(autoShuffleTimer / autoShuffleDuration) * lineHeight);
		}
	}

	// the panel stays over its page: across from it by as far as that page's camera is
	void UpdatePosition()
	{
		float cameraX = GetMyCamera().transform.localPosition.x;
		transform.localPosition = new Vector3(startPosition.x - cameraX, startPosition.y + slideOffset, startPosition.z);
	}

	CameraController GetMyCamera()
	{
		InteriorScene interiorScene = sceneController.GetSceneLoop((int)myScreen).interiorScene;
		if (interiorScene != null)
		{
			return interiorScene.interiorArea.cameraController;
		}
		return sceneController.mainCameraController;
	}

	float GetTextY()
	{
		return draggableTextLabel.labelToDrag.transform.localPosition.y;
	}

	void SetTextY(float y)
	{
		Vector3 pos = draggableTextLabel.labelToDrag.transform.localPosition;
		pos.y = y;
		draggableTextLabel.labelToDrag.transform.localPosition = pos;
	}
}
