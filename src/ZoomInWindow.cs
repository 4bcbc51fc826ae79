/*
 * Holds the zoom target and hen house model of one zoom window.
 */
using UnityEngine;

public class ZoomInWindow : MonoBehaviour {
	public float zoomInTarget;
    public HenHouseModel model;

}
