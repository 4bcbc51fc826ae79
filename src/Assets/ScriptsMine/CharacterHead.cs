/*
 * Empty MonoBehaviour whose Start and Update do nothing.
 */
using UnityEngine;

public class CharacterHead : MonoBehaviour
{
	void Start ()
	{

	}

	void Update ()
	{

	}
}
