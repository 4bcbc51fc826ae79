/*
 * Holds zoom settings set in the inspector; it has no behaviour.
 */
using UnityEngine;

public class ZoomOutAndInController : MonoBehaviour {

    public float zoomDuration;
    public float justMoveRatio;
    public float maxZoom;
}
