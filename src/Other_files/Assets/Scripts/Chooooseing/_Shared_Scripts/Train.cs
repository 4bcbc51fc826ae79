/*
 * Slides the train along x from xStartPosition to the x it had in Awake, following TweenDaddy's
 * trainMovementCurve over xMoveTime seconds. moveSpeed stores the x change for the current frame,
 * and SmokeEmitter passes it to new puffs. The characters button is enabled once the move time has
 * passed.
 */
using UnityEngine;

public class Train : MonoBehaviour
{
	public enum TrainState {Travelling, InPosition};
	public float xStartPosition;
	public float xMoveTime;
	private TweenDaddy tweenDaddy;

	private float stateTimer;
	private float xFinalPosition;
	public BoxCollider charactersButton;
	
	public float moveSpeed;
	private TrainState state;

//----------------------------------------------------
	void Awake ()
	{
		tweenDaddy = FindObjectOfType(typeof(TweenDaddy)) as TweenDaddy;
		// The position placed in the editor is the destination. EnterScene then jumps the train
		// back to the start.
		xFinalPosition = transform.localPosition.x;
	}
	
//----------------------------------------------------
	 public void EnterScene ()
	{
		transform.localPosition = new Vector3(xStartPosition, transform.localPosition.y, transform.localPosition.z);
		state = TrainState.Travelling;
		stateTimer = 0;
		moveSpeed = 0;
		charactersButton.enabled = false;
	}
	
//----------------------------------------------------
	void UpdateTrainMovement ()
	{
		stateTimer += Time.deltaTime;
		
		float lastXPos = transform.localPosition.x;
		
		// The curve value scales the start-to-final distance. With start -2000, final 0 and a
		// curve value of 0.5, x becomes -1000.
		float eval = tweenDaddy.trainMovementCurve.Evaluate(stateTimer / xMoveTime);
		
		float xDist = xFinalPosition - xStartPosition;
		eval *= xDist;
		eval += xStartPosition;
		
		transform.localPosition = new Vector3(eval, transform.localPosition.y, transform.localPosition.z);
		
		// This is the distance moved this frame, not a rate per second.
		moveSpeed = eval - lastXPos;
		
		if(stateTimer >= xMoveTime && !charactersButton.enabled)
		{
			charactersButton.enabled = true;
		}
	}
	
//----------------------------------------------------
	void Update ()
	{
		switch(state)
		{
		case TrainState.Travelling :
			
			UpdateTrainMovement();
			break;
		}
	}
}
