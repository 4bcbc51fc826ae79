/*
 * Each tap forwards to Santa and sets the target height to -15 per unit of his scene progress.
 * Update eases y by a tenth of the gap per frame, so progress 2 settles at -30.
 */
using UnityEngine;

public class SantaSqueeze : MonoBehaviour 
{
	private float desiredPos;
	public Character Santa;


	public SantaSqueeze()
	{
	}

	public void EnterScreen ()
	{
		transform.localPosition = new Vector3 (0, 0, 0);
		desiredPos = 0.0f;
	}

	void OnTapMsg()
	{
		Santa.OnTapMsg();
		float santaProg = Santa.sceneProgress;
		desiredPos = -15.0f * santaProg;
	}

	void Update ()
	{
		Vector3 pos = transform.localPosition;
		pos.y += (desiredPos - transform.localPosition.y) * 0.1f;
		transform.localPosition = pos;
	}

}
