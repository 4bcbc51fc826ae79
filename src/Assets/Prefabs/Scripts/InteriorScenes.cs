using UnityEngine;

public class InteriorScenes : MonoBehaviour
{
    public InteriorArea[] area;

    void Awake()
    {
        // store all possible interior scenes, but leave them all turned off
        area = gameObject.GetComponentsInChildren<InteriorArea>(true);
        // Every area starts inactive. InteriorArea.TurnOnScene switches one back on.
        foreach (InteriorArea a in area)
        {
            a.gameObject.SetActive(false);
        }
    }

    public void Activate()
    {
        gameObject.SetActive(true);
    }

    /// <summary>
    /// Only the areas go off; this object stays active.
    /// </summary>
    public void HideAll()
    {
        foreach (InteriorArea a in area)
        {
            a.gameObject.SetActive(false);
        }
    }

    // Update is called once per frame
    void Update()
    {
    }
}
