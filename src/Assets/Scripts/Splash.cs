/*
 * Waits pauseIntro seconds, logging each frame, then loads the main scene.
 */
using UnityEngine;

public class Splash : MonoBehaviour
{

    public float pauseIntro = 2f;
	void Start()
	{
	    Debug.Log("Splash: Start");
	}
	
	void Update()
	{
	    Debug.Log("Splash: Update");
	    pauseIntro -= Time.deltaTime;
	    if (pauseIntro <= 0)
	    {
	        Application.LoadLevel("MainScene");
	    }
	}
}
