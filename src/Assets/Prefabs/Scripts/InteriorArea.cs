/*
 * Keeps the InteriorScene children of this object and shows only the one asked for. Awake gathers
 * them, including inactive ones. TurnOnScene activates the match, turns off the rest, then shows
 * the area itself. DeactivatingInteriorScene hides the whole area.
 */
using UnityEngine;

public class InteriorArea : MonoBehaviour
{
    public CameraController cameraController;

    public InteriorScene[] scenes;

    void Awake()
    {
        // store all possible interior scenes
        scenes = gameObject.GetComponentsInChildren<InteriorScene>(true);
    }

    public void TurnOnScene(InteriorScene inScene)
    {
        foreach (InteriorScene s in scenes)
        {
            // If inScene is null or not a child, every scene is turned off but the area is still
            // shown.
            if (s == inScene)
            {
                s.gameObject.SetActive(true);
            }
            else
            {
                s.gameObject.SetActive(false);
            }
        }
        gameObject.SetActive(true);
    }

    public void DeactivatingInteriorScene()
    {
        gameObject.SetActive(false);
    }

    // Use this for initialization
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
    }
}
