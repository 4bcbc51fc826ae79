/*
 * Fans copies of a ray object evenly around this object's position when it wakes, then advances a
 * phase each frame that wraps at 2π.
 */
using UnityEngine;
using UnityEngine.UI;

public class SunRays : MonoBehaviour {
    public GameObject ray;
    public int howManyRays;
    public float sineWaveSpeed;
    public float sineWaveGap;
    private float sineWavePosition;
    public float rotationSpeed;
    public SunRay[] rays;

    private void Awake() {
        // The loop makes howManyRays - 1 clones starting at angleGap, so 0° gets no clone; with 4
        // rays, clones sit at 90, 180 and 270 degrees.
        float angleGap = 360f / howManyRays;
        float nextAngle = angleGap;
        for (int i = 0; i < howManyRays - 1; i++) {
            GameObject newRay = (GameObject)Instantiate(ray);
            newRay.transform.parent = this.transform;
            newRay.transform.localScale = ray.transform.localScale;
            newRay.transform.localEulerAngles = new Vector3(0, 0, nextAngle);
            newRay.transform.position = this.transform.position;
            nextAngle += angleGap;
        }

        // Runs after cloning so the array includes the new rays.
        rays = GetComponentsInChildren<SunRay>();
    }

    void Start () {
    }
	
	// Update is called once per frame
	void Update () {
        sineWavePosition += sineWaveSpeed * Time.deltaTime;
        if (sineWavePosition > Mathf.PI * 2) {
            sineWavePosition -= Mathf.PI * 2;
        }

        // rays[0] requires at least one SunRay child.
        float range = rays[0].GetComponent<SunRay>().maxPosY - rays[0].GetComponent<SunRay>().minPosY;
        float cosInterpolation = Gardadex_Utils.GetCosInterpolation(sineWavePosition, 0, Mathf.PI * 2);
        for(int i = 0; i < rays.Length; i++) {
        }
	}
}
