/*
 * Holds a single public speedMultiplier set in the Inspector, with no behaviour of its own.
 */
using UnityEngine;

public class SnowFieldsManager : MonoBehaviour
{
	public float	speedMultiplier;
}
