/*
 * Static values shared across scenes. HenHouseCameraController uses g_distanceBetweenScenes as its
 * arrival threshold.
 */
using UnityEngine;

public static class Globals  {

	public static bool g_FORCEiPhoneBuild = false;
	public static bool g_iPhoneBuild = true;
	
	public static MainLoop g_mainLoop;
	public static float g_distanceBetweenScenes = 5462f;
	
	public static AudioController g_audioController;
}
