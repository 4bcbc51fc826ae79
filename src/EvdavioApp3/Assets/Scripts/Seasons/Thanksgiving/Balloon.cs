/*
 * A physics balloon that EnterScene restores to its starting pose at rest, and that each tap
 * pushes with a random impulse.
 */
using UnityEngine;

public class Balloon : MonoBehaviour
{
	public Rigidbody rigid;
	public float tapForceMultiplier;
	
	Vector3 startLocalPosition;
	Vector3 startEuler;

	void Awake()
	{
		startLocalPosition = transform.localPosition;
		startEuler = transform.localEulerAngles;
	}
	
	public void EnterScene()
	{
		transform.localPosition = startLocalPosition;
		rigid.velocity = Vector3.zero;
		rigid.angularVelocity = Vector3.zero;
		transform.localEulerAngles = startEuler;
	}
	
	public void OnTapMsg()
	{
		float randomRot = Gardadex_Utils.GetRandomRotation();
		Vector2 dir = Gardadex_Utils.GetVectorFromAngle(randomRot);
		// Adding 0.5 to the vertical part tilts every push upward, scaled by tapForceMultiplier.
		dir.y +=0.5f;
		rigid.AddForce(new Vector3(dir.x * tapForceMultiplier, dir.y * tapForceMultiplier, 0),ForceMode.Impulse);
	}
}
