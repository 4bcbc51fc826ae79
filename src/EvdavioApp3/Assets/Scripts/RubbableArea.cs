/*
 * Turns finger drags into a rub meter. When the meter is full, it advances a stage counter and
 * sends "RubbableStageTriggered" with the new stage id to sendMessageTo. After the last stage it
 * plays one excited jump on the character. A drag counts only when the finger moved at least
 * minDistanceForRegisterMovement since the previous call and stays within a radius of the middle
 * point.
 */
using UnityEngine;

public class RubbableArea : MonoBehaviour
{
	public float rubMeter;
	public float rubMeterLimitToPassStage;
	public float rubMeterSpeed;
	public float minDistanceForRegisterMovement;
	public int numStages;
	bool hasDoneJump;
	int currentStageId;

	Vector2 prevPos;
	Vector2 middlePos;
	float sqrMinDistanceForRegisterMovement;
	float sqrMinDistanceAllowedFromMiddle;
	
	public GameObject sendMessageTo;
	public GameObject guiLocalPositionObject;
	public Character who;

	void Awake()
	{
		// Squared so distances can be compared with sqrMagnitude without square roots.
		sqrMinDistanceForRegisterMovement = minDistanceForRegisterMovement * minDistanceForRegisterMovement;

		middlePos = new Vector2(guiLocalPositionObject.transform.localPosition.x + transform.localPosition.x,
		                        guiLocalPositionObject.transform.localPosition.y + transform.localPosition.y);

		// The allowed radius is half the collider height times 1.5 and is then squared. Example:
		// height 200 gives radius 150, stored as 22500.
		sqrMinDistanceAllowedFromMiddle = gameObject.GetComponent<BoxCollider>().size.y;
		sqrMinDistanceAllowedFromMiddle *= 0.5f;
		sqrMinDistanceAllowedFromMiddle *= 1.5f;
		sqrMinDistanceAllowedFromMiddle *= sqrMinDistanceAllowedFromMiddle;
	}	

	public void ResetAtStartOfScene()
	{
		currentStageId = 0;
		hasDoneJump = false;
	}

	// Update is called once per frame
	void Update ()
	{
	
	}

	public void OnFingerDown(Vector2 pos)
	{
		prevPos = pos;
		//Godmode triggering of a stage
		NextStageTriggered();
	}

	void NextStageTriggered()
	{
		// Stages run from 0 to numStages-1. With numStages 3, two triggers reach stage 2 and the
		// third does the jump.
		if(currentStageId < numStages-1)
		{
			currentStageId++;

			if(sendMessageTo != null)
			{
				sendMessageTo.SendMessage("RubbableStageTriggered", currentStageId);
			}
		}
		else if(!hasDoneJump)
		{
			who.SetIdleAnimation(who.characterInformation.animIdleLookLeft);
			who.ExcitedJump();
			hasDoneJump = true;
		}
		// The meter resets on every trigger, including after the jump, so further rubbing keeps
		// triggering with no effect.
		rubMeter = 0;
	}

	public void FingerHeldDown(Vector2 pos)
	{
		Debug.Log("Middle Pos " + middlePos);
		Debug.Log("pos " + pos);
		Vector2 movementvec = pos - prevPos;
		Vector2 middlevec = pos - middlePos;
		
		if(movementvec.sqrMagnitude >= sqrMinDistanceForRegisterMovement
		   && middlevec.sqrMagnitude <= sqrMinDistanceAllowedFromMiddle)
		{
			rubMeter += rubMeterSpeed * Time.deltaTime;
			if(rubMeter >= rubMeterLimitToPassStage)
			{
				NextStageTriggered();
			}
		}
		// Updated even when the movement did not count, so small steps never add up to a
		// registered movement.
		prevPos = pos;

	}

	public void OnFingerUp()
	{

	}
}
