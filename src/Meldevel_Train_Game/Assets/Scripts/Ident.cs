/*
 * Plays an intro movie full screen on start, then counts down three seconds, hiding the red
 * texture once half a second has passed, and loads the main scene asynchronously; OnUserSkip jumps
 * straight to the load.
 */
using System.Collections;
using UnityEngine;

public class Ident : MonoBehaviour
{
	public GameObject redTexture;

	private float pauseIntro = 3f;

	private void Start()
	{
        Debug.Log("Ident: Start");

        string s = "Ladybird.mp4";
        Debug.Log("Ident: try play movie " + s);
        Handheld.PlayFullScreenMovie(s, Color.black, FullScreenMovieControlMode.Hidden, FullScreenMovieScalingMode.AspectFill);
	}
	
	private void Update()
	{
	    if (pauseIntro > 0)
	    {
	        pauseIntro -= Time.deltaTime;

            if (pauseIntro < 2.5f)
            {
                if (redTexture.activeInHierarchy)
                {
                    redTexture.SetActive(false);
                }
            }

	        if (pauseIntro <= 0)
	        {
                // pauseIntro is no longer positive after this, so the load starts only once.
                StartCoroutine(LoadNextLevel());
	        }
	    }
	}
    
    IEnumerator LoadNextLevel()
    {
        Debug.Log("Ident: LoadNextLevel");

        AsyncOperation async = Application.LoadLevelAsync("MainScene");

        yield return async;

        Debug.Log("Loading Splash scene complete");
    }

    public void OnUserSkip()
    {
        Debug.Log("Ident: OnUserSkip");

        redTexture.SetActive(false);

        // The guard stops a skip after the countdown from starting a second load.
        if (pauseIntro > 0)
        {
            pauseIntro = 0;
            StartCoroutine(LoadNextLevel());
        }
    }
}
