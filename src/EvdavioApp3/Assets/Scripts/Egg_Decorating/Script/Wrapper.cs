/*
 * Plays a one-shot foil animation for each Unwrap call. It places itself at a point between topPos
 * and bottomPos, shows frames foil0001 to foil0005 one every animSpeed seconds, then hides its
 * renderer.
 */
using UnityEngine;

public class Wrapper : MonoBehaviour
{
	int unwrapId;
	public float animSpeed;
	float timer;

	public GameObject topPos;
	public GameObject bottomPos;
	
	public void ResetAtStartOfScene()
	{
		renderer.enabled = false;
	}

	public void Unwrap(int tapId)
	{
		Vector3 dist = topPos.transform.position - bottomPos.transform.position;
		// The span is cut into quarters: tapId 0 sits at topPos and tapId 4 at bottomPos.
		dist /=4f;

		Vector3 endPos = topPos.transform.position - dist * tapId;
		transform.position = endPos;
		timer = 0;
		unwrapId = 0;
		renderer.enabled = true;
		SetAnim();
	}

	void SetAnim()
	{
		int id = unwrapId + 1;
		// Zero-pads to four digits, so 3 becomes "0003".
		string num = id.ToString("0000");
		string sprite = "foil" + num;
		gameObject.GetComponent<tk2dSprite>().SetSprite(sprite);
	}
	
	void Update()
	{
		if(renderer.enabled == false)
		{ return; }

		timer += Time.deltaTime;

		if(timer >= animSpeed)
		{
			timer -= animSpeed;
			unwrapId++;
			if(unwrapId <= 4)
			{
				SetAnim();
			}
			else
			{
				renderer.enabled = false;
			}
		}
	}
}
