using UnityEngine;

// The highlight on the line being narrated. It sits in the scrolled text, steps down a line at a time as the narration goes on,
// and has the panel scroll the text to that line. It is shown, and moves, only with narration on.
public class YellowBox : MonoBehaviour
{
	public WordsPanelScrolling wordsPanelScrolling;
	public float timePerLine = 4f;		// seconds of narration a line

	private bool isShowing = true;
	private float firstLineY;
	private int numLines;
	private int currentLine;
	private float lineTimer;

	void Awake()
	{
		firstLineY = transform.localPosition.y;
	}

	public void HideSprite()
	{
		isShowing = false;
		GetComponent<UISprite>().enabled = false;
	}

	public void ShowSprite()
	{
		isShowing = true;
		GetComponent<UISprite>().enabled = true;
	}

	// the page's narration starts after delay, from its first line
	public void StartLines(float delay, int inNumLines)
	{
		numLines = inNumLines;
		lineTimer = delay + timePerLine;
		SetLine(0);
	}

	// the finger has let go of the text: scroll back to the narrated line
	public void SetLinePosToScrollToAfterDraggin()
	{
		if (isShowing)
		{
			wordsPanelScrolling.ScrollToLine(currentLine);
		}
	}

	void SetLine(int line)
	{
		currentLine = line;
		Vector3 pos = transform.localPosition;
		pos.y = firstLineY - currentLine * wordsPanelScrolling.lineHeight;
		transform.localPosition = pos;
	}

	void Update()
	{
		if (!isShowing || currentLine >= numLines - 1)
		{
			return;
		}

		lineTimer -= Time.deltaTime;
		if (lineTimer <= 0)
		{
			lineTimer += timePerLine;
			SetLine(currentLine + 1);
			wordsPanelScrolling.ScrollToLine(currentLine);
		}
	}
}
