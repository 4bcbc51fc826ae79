/*
 * Marker component; MoonController uses its transform as a waypoint.
 */
using UnityEngine;

public class MoonPosition : MonoBehaviour
{
	public tk2dSprite sprite;
}
