using UnityEngine;
using System.Collections;

// The book's audio over MasterAudio: the menu music, each page's narration, the end page's tail music,
// pausing for the pause menu and the sound on/off switch (PlayerPrefs "SfxOn", read by MainLoop).
public class AudioController : MonoBehaviour
{
	public string menuMusic;
	public string[] sceneNarration;		// a narration group for each page, by scene index ("" for none)
	public float tailMusicFadeDuration = 2.0f;

	private const string tailMusic = "short_evdavio_theme";	// played by SceneLoop_End

	private SceneController sceneController;
	private bool sfxOn = true;
	private int currentScene;
	private string waitingNarration;
	private string playingNarration;
	private float timeTilNarration;
	private float tailMusicFadeTimer;

	void Awake()
	{
		Globals.g_audioController = this;
		sceneController = FindObjectOfType<SceneController>();
	}

	public void StartMenuMusic()
	{
		MasterAudio.PlaySound(menuMusic);
	}

	public void EndMenuMusic()
	{
		MasterAudio.StopAllOfSound(menuMusic);
	}

	public void TurnSfxOn(bool fromPauseMenu)
	{
		sfxOn = true;
		MasterAudio.MixerMuted = false;
		if (fromPauseMenu)
		{
			// MainLoop starts the page's word box again, so the narration starts again too
			StartScenePlayback(currentScene);
		}
	}

	public void TurnSfxOff()
	{
		sfxOn = false;
		MasterAudio.MixerMuted = true;
		StopNarration();
	}

	public void Pause()
	{
		MasterAudio.PauseMixer();
	}

	// a sound switch made in the pause menu has already been applied by TurnSfxOn / TurnSfxOff
	public void UnPause(bool sfxToggled)
	{
		MasterAudio.UnpauseMixer();
	}

	// the page's narration, after the page's pause for the way the book went
	public void StartScenePlayback(int scene)
	{
		StopNarration();
		currentScene = scene;

		if (!sfxOn || sceneNarration[scene] == "")
		{
			return;
		}

		SceneLoopDaddy sceneLoop = sceneController.GetSceneLoop(scene);
		if (sceneController.lastSlideWasForward)
		{
			timeTilNarration = sceneLoop.pauseBeforeSceneNarrationForward;
		}
		else
		{
			timeTilNarration = sceneLoop.pauseBeforeSceneNarrationBackward;
		}
		waitingNarration = sceneNarration[scene];
	}

	public void ExitGameMode()
	{
		// Home is pressed in the pause menu: the game is no longer paused
		MasterAudio.UnpauseMixer();
		StopNarration();
	}

	public void FadeOutTailMusic()
	{
		tailMusicFadeTimer = tailMusicFadeDuration;
	}

	public void PlaySoundSoon(string group, float delay)
	{
		StartCoroutine(PlaySoundAfter(group, delay));
	}

	IEnumerator PlaySoundAfter(string group, float delay)
	{
		yield return new WaitForSeconds(delay);
		MasterAudio.PlaySoundAndForget(group);
	}

	void StopNarration()
	{
		waitingNarration = null;
		if (playingNarration != null)
		{
			MasterAudio.StopAllOfSound(playingNarration);
			playingNarration = null;
		}
	}

	void Update()
	{
		if (waitingNarration != null)
		{
			timeTilNarration -= Time.deltaTime;
			if (timeTilNarration <= 0)
			{
				playingNarration = waitingNarration;
				waitingNarration = null;
				MasterAudio.PlaySound(playingNarration);
			}
		}

		if (tailMusicFadeTimer > 0)
		{
			tailMusicFadeTimer -= Time.deltaTime;
			if (tailMusicFadeTimer <= 0)
			{
				MasterAudio.StopAllOfSound(tailMusic);
				MasterAudio.SetGroupVolume(tailMusic, 1.0f);
			}
			else
			{
				MasterAudio.SetGroupVolume(tailMusic, tailMusicFadeTimer / tailMusicFadeDuration);
			}
		}
	}
}
