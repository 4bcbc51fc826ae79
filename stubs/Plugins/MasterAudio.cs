// Stand-in for the Master Audio plug-in: sound groups played, stopped, paused and set in volume by name; a plain device with no sound output that keeps each group's state and prints it.
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;

// A sound group in the scene: its GameObject's name is the group's name.
public class MasterAudioGroup : MonoBehaviour
{
}

// What PlaySound hands back; callers only hold on to it.
public class PlaySoundResult
{
}

public static class MasterAudio
{
	private enum GroupState
	{
		Stopped,
		Playing,
		Paused
	}

	// Clip lengths and loop flags live in the audio assets, which are not here: a group that starts
	// stays playing until StopAllOfSound (the looping ones, running feet, water, music, chirping, are stopped that way).
	private static readonly Dictionary<string, GroupState> states = new Dictionary<string, GroupState>();
	private static readonly Dictionary<string, float> volumes = new Dictionary<string, float>();

	// Groups PauseMixer paused: UnpauseMixer resumes these only, so a group paused on its own stays paused.
	private static readonly List<string> mixerPaused = new List<string>();
	private static bool mixerIsPaused;
	private static bool mixerMuted;

	// All sound silenced (groups keep their state).
	public static bool MixerMuted
	{
		get { return mixerMuted; }
		set
		{
			if (mixerMuted != value)
			{
				mixerMuted = value;
				Host.Print(value ? "sound mute all" : "sound unmute all");
			}
		}
	}

	public static PlaySoundResult PlaySound(string sType)
	{
		Play(sType);
		return new PlaySoundResult();
	}

	// Every caller passes no delay, so the sound starts at once.
	public static void PlaySoundAndForget(string sType, float volumePercentage = 1f, float? pitch = null, float delaySoundTime = 0f, string variationName = null)
	{
		Play(sType);
	}

	public static void StopAllOfSound(string sType)
	{
		if (StateOf(sType) != GroupState.Stopped)
		{
			states[sType] = GroupState.Stopped;
			Host.Print("sound stop " + sType);
		}
	}

	public static void PauseSoundGroup(string sType)
	{
		if (StateOf(sType) == GroupState.Playing)
		{
			states[sType] = GroupState.Paused;
			Host.Print("sound pause " + sType);
		}
	}

	public static void UnpauseSoundGroup(string sType)
	{
		if (StateOf(sType) == GroupState.Paused)
		{
			states[sType] = GroupState.Playing;
			Host.Print("sound unpause " + sType);
		}
	}

	public static void PauseMixer()
	{
		if (mixerIsPaused)
		{
			return;
		}
		mixerIsPaused = true;
		foreach (KeyValuePair<string, GroupState> group in new List<KeyValuePair<string, GroupState>>(states))
		{
			if (group.Value == GroupState.Playing)
			{
				states[group.Key] = GroupState.Paused;
				mixerPaused.Add(group.Key);
			}
		}
		Host.Print("sound pause all");
	}

	public static void UnpauseMixer()
	{
		if (!mixerIsPaused)
		{
			return;
		}
		mixerIsPaused = false;
		foreach (string group in mixerPaused)
		{
			if (StateOf(group) == GroupState.Paused)
			{
				states[group] = GroupState.Playing;
			}
		}
		mixerPaused.Clear();
		Host.Print("sound unpause all");
	}

	public static void SetGroupVolume(string sType, float volumeLevel)
	{
		if (GetGroupVolume(sType) != volumeLevel)
		{
			volumes[sType] = volumeLevel;
			Host.Print("sound volume " + sType + " " + volumeLevel.ToString("0.###", CultureInfo.InvariantCulture));
		}
	}

	// Host/tests: what the device is doing.
	public static bool IsPlaying(string group)
	{
		return StateOf(group) == GroupState.Playing;
	}

	public static bool IsPaused(string group)
	{
		return StateOf(group) == GroupState.Paused;
	}

	public static float GetGroupVolume(string group)
	{
		float volume;
		return volumes.TryGetValue(group, out volume) ? volume : 1f;
	}

	static MasterAudio()
	{
		Host.Resetting += Reset;
	}

	// A fresh world: silence, full volumes.
	private static void Reset()
	{
		states.Clear();
		volumes.Clear();
		mixerPaused.Clear();
		mixerIsPaused = false;
		mixerMuted = false;
	}

	private static void Play(string sType)
	{
		states[sType] = GroupState.Playing;
		Host.Print("sound play " + sType);
	}

	private static GroupState StateOf(string sType)
	{
		GroupState state;
		return states.TryGetValue(sType, out state) ? state : GroupState.Stopped;
	}
}
