using UnityEngine;

// A dangle: the object swings about its z axis and settles back, like a bauble knocked on its hook.
public class BoomShake : MonoBehaviour
{
	public float maxAngle = 12f;		// degrees at the start of the swing
	public float swingsPerSecond = 1.5f;
	public float shakeDuration = 2f;	// seconds until it hangs still again

	private float restAngle;
	private float shakeTimer;

	public void StartShake()
	{
		if (shakeTimer <= 0)
		{
			restAngle = transform.localEulerAngles.z;
		}
		shakeTimer = shakeDuration;
	}

	void Update()
	{
		if (shakeTimer > 0)
		{
			shakeTimer -= Time.deltaTime;

			float angle = 0;
			if (shakeTimer > 0)
			{
				float t = shakeDuration - shakeTimer;
				angle = maxAngle * (shakeTimer / shakeDuration) * Mathf.Sin(t * swingsPerSecond * Mathf.PI * 2);
			}

			Vector3 rot = transform.localEulerAngles;
			rot.z = restAngle + angle;
			transform.localEulerAngles = rot;
		}
	}
}
