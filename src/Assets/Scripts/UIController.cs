/*
 * Builds and drives one scrolling word panel per story scene. At Awake the template panel becomes
 * entry 0 and is cloned for each further scene. Each clone is placed at its scene's x position, or
 * at its interior scene's when there is one, filled with that scene's reading text and left
 * inactive. Fixed per-index flags and delays then tune how each panel appears and leaves as the
 * camera slides forwards or backwards. At run time the camera and scene code call the Move, Reset
 * and CameraHasReachedScene methods with a scene index, which slide panels off and activate the
 * panel for the current scene.
 */
using UnityEngine;

public class UIController : MonoBehaviour {

    public SceneController sceneController;
    public GameObject wordsPanel;
    public GameObject wordsPanelParent;
    public int numScenes;

    /// <summary>
    /// Each loop below reads every entry, so all slots must be filled, but the clones fill only
    /// indices 1 to numScenes - 1.
    /// </summary>
    public GameObject[] wordPanel = new GameObject[12];

    void Awake()
    {
        CreateWordPanelsForAllScenes();
    }

    public void EnterGame()
    {
        wordPanel[0].SetActive(true);
        foreach (GameObject panel in wordPanel)
        {
            panel.GetComponent<WordsPanelScrolling>().ResetAtStartOfScene(true);
            panel.GetComponent<WordsPanelScrolling>().ResetFromMenu_GameStart();
        }
    }

    private void CreateWordPanelsForAllScenes()
    {
        wordPanel[0] = wordsPanel;
        for (int i = 1; i < numScenes; ++i)
        {
            // NGUITools.AddChild instantiates the template under wordsPanelParent, so each clone
            // starts with the template's settings.
            GameObject createdPanel = NGUITools.AddChild(wordsPanelParent, wordsPanel);

            float xValue = Globals.g_distanceBetweenScenes * i;

            // Only x comes from the scene; y and z are copied from the template so all panels
            // share one height.
            xValue = sceneController.GetScene(i).transform.localPosition.x;

            InteriorScene intScene = sceneController.GetSceneLoop(i).interiorScene;

            if (intScene!=null)
                xValue = intScene.transform.localPosition.x;

            createdPanel.GetComponent<WordsPanelScrolling>().SetStartPosition(new Vector3(xValue, wordsPanel.transform.localPosition.y, wordsPanel.transform.localPosition.z));
            createdPanel.GetComponent<WordsPanelScrolling>().textLabel.text = sceneController.GetScene(i).readingText;

            wordPanel[i] = createdPanel;

            // Clones start hidden, while entry 0, the template, keeps its current state.
            createdPanel.SetActive(false);
        }

        wordPanel[0].GetComponent<WordsPanelScrolling>().textLabel.text = sceneController.GetScene(0).readingText;
        
        for (int i=0;i<numScenes;++i)
        {
            // Panel i is tied to SceneType value i, so the enum order must follow the scene order.
            wordPanel[i].GetComponent<WordsPanelScrolling>().myScreen = (SceneController.SceneType)i;
        }

        // The indices below name fixed scenes, so numScenes must be at least 10 for these lines to
        // find their panels.
        wordPanel[0].GetComponent<WordsPanelScrolling>().disappearanceIsNotRelatedToScreenSlideGoingForward = true;

        wordPanel[1].GetComponent<WordsPanelScrolling>().appearanceIsNotRelatedToScreenSlideGoingForward = true;
        wordPanel[1].GetComponent<WordsPanelScrolling>().disappearanceIsNotRelatedToScreenSlideGoingForward = true;

        wordPanel[2].GetComponent<WordsPanelScrolling>().appearanceIsNotRelatedToScreenSlideGoingForward = true;

        wordPanel[4].GetComponent<WordsPanelScrolling>().disappearanceIsNotRelatedToScreenSlideGoingForward = true;

        wordPanel[5].GetComponent<WordsPanelScrolling>().appearanceIsNotRelatedToScreenSlideGoingForward = true;

        wordPanel[6].GetComponent<WordsPanelScrolling>().disappearanceIsNotRelatedToScreenSlideGoingForward = true;

        wordPanel[8].GetComponent<WordsPanelScrolling>().disappearanceIsNotRelatedToScreenSlideGoingForward = true;

        wordPanel[9].GetComponent<WordsPanelScrolling>().appearanceIsNotRelatedToScreenSlideGoingForward = true;
        wordPanel[9].GetComponent<WordsPanelScrolling>().disappearanceIsNotRelatedToScreenSlideGoingForward = true;

        // Delays differ by direction: panel 1 uses 2.8 going forward and 8 going backward.
        wordPanel[1].GetComponent<WordsPanelScrolling>().appearanceDelay = 2.8f;
        wordPanel[1].GetComponent<WordsPanelScrolling>().appearanceDelayBackward = 8f;

        wordPanel[2].GetComponent<WordsPanelScrolling>().appearanceDelay = 8f;
        wordPanel[4].GetComponent<WordsPanelScrolling>().appearanceDelayBackward = 6f;
        wordPanel[5].GetComponent<WordsPanelScrolling>().appearanceDelay = 6f;

        wordPanel[8].GetComponent<WordsPanelScrolling>().appearanceDelayBackward = 2.8f;
        wordPanel[9].GetComponent<WordsPanelScrolling>().appearanceDelay = 2.8f;

        wordPanel[0].GetComponent<WordsPanelScrolling>().appearanceIsNotRelatedToScreenSlideGoingBackward = true;

        wordPanel[1].GetComponent<WordsPanelScrolling>().disappearanceIsNotRelatedToScreenSlideGoingBackward = true;
        wordPanel[1].GetComponent<WordsPanelScrolling>().appearanceIsNotRelatedToScreenSlideGoingBackward = true;

        wordPanel[2].GetComponent<WordsPanelScrolling>().disappearanceIsNotRelatedToScreenSlideGoingBackward = true;

        wordPanel[4].GetComponent<WordsPanelScrolling>().appearanceIsNotRelatedToScreenSlideGoingBackward = true;

        wordPanel[5].GetComponent<WordsPanelScrolling>().disappearanceIsNotRelatedToScreenSlideGoingBackward = true;

        wordPanel[6].GetComponent<WordsPanelScrolling>().appearanceIsNotRelatedToScreenSlideGoingBackward = true;

        wordPanel[8].GetComponent<WordsPanelScrolling>().appearanceIsNotRelatedToScreenSlideGoingBackward = true;

        wordPanel[9].GetComponent<WordsPanelScrolling>().appearanceIsNotRelatedToScreenSlideGoingBackward = true;
        wordPanel[9].GetComponent<WordsPanelScrolling>().disappearanceIsNotRelatedToScreenSlideGoingBackward = true;

        wordPanel[6].GetComponent<WordsPanelScrolling>().iPhoneLabel.width = 1506;
        wordPanel[7].GetComponent<WordsPanelScrolling>().iPhoneLabel.width = 1506;

        foreach(GameObject wordsPanelGameObject in wordPanel)
        {
            WordsPanelScrolling wordsPanelScrolling = wordsPanelGameObject.GetComponent<WordsPanelScrolling>();
            // This runs after every text has been set, so each box is sized from its final
            // paragraph.
            wordsPanelScrolling.SetTextBoxSizeFromParagraph();
        }
    }

    public void CameraHasReachedScene(int sceneId)
    {
        for (int i=0;i<wordPanel.Length;++i)
        {
            if (i != sceneId)
            {
                // Every other panel is switched off, and a sceneId outside the array switches off
                // all of them.
                wordPanel[i].SetActive(false);
            }
        }
    }

    public void TurnOnFingerScrolling(bool fromPauseMenu)
    {
        foreach(GameObject panel in wordPanel)
        {
            panel.GetComponent<WordsPanelScrolling>().TurnOnFingerScrolling(fromPauseMenu);
            // The yellow box is hidden while finger scrolling is on and shown again when it is
            // turned off.
            panel.GetComponent<WordsPanelScrolling>().yellowBox.HideSprite();
        }
    }

    public void TurnOffFingerScrolling()
    {
        foreach(GameObject panel in wordPanel)
        {
            panel.GetComponent<WordsPanelScrolling>().TurnOffFingerScrolling();
            panel.GetComponent<WordsPanelScrolling>().yellowBox.ShowSprite();
        }
     }

    public void ResetTheWordBox(int sceneId)
    {
        // Indices at or past the array end are ignored.
        if (sceneId < wordPanel.Length)
        {
            wordPanel[sceneId].GetComponent<WordsPanelScrolling>().ResetAtStartOfScene(false);
        }
    }

    public void MoveBackToLastScene(int sceneId)
    {
        // Example: returning to scene 3 slides panel 4 off and reactivates panel 3; from the last
        // scene there is no later panel to slide.
        if (sceneId + 1 < wordPanel.Length)
        {
            wordPanel[sceneId + 1].GetComponent<WordsPanelScrolling>().TriggerSlideOff();
        }
        wordPanel[sceneId].SetActive(true);
        wordPanel[sceneId].GetComponent<WordsPanelScrolling>().ResetAtStartOfScene(true);
    }

    public void MoveOnToNextScene(int sceneId)
    {
        // sceneId is the scene being entered, so it must be at least 1; when it equals the array
        // length, only the previous panel slides off.
        wordPanel[sceneId - 1].GetComponent<WordsPanelScrolling>().TriggerSlideOff();
        if (sceneId < wordPanel.Length)
        {
            wordPanel[sceneId].SetActive(true);
            wordPanel[sceneId].GetComponent<WordsPanelScrolling>().ResetAtStartOfScene(true);
        }
    }

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
