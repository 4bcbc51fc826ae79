/*
 * A handprint sprite that fades in to 0.6 alpha at a given local position with a random rotation.
 * If it is already on the dress, it first fades out over 0.4 s and reappears at the new spot when
 * that tween completes. While in kFadingOut, a further tap still plays the sound and replaces
 * putOnPosition but starts no tween, so the pending fade-in uses the latest position.
 */
using UnityEngine;

public class ChocolateHandprint : MonoBehaviour
{
	public enum State
	{
		kNotExisting,
		kOnDress,
		kFadingOut,
	}

	public State state;

	tk2dSprite sprite;
	Vector3 putOnPosition;

	void Awake()
	{
		sprite = gameObject.GetComponent<tk2dSprite>();
	}


	// Use this for initialization
	void Start ()
	{
	
	}

	public void ResetAtStartOfScene()
	{
		renderer.enabled = false;
		state = State.kNotExisting;
	}

	public void TryPutOnGranny(Vector3 localPosition)
	{	
		MasterAudio.PlaySoundAndForget("Handprint01");

		// Stored before branching because PutOnGranny reads it later, possibly from the tween's
		// completion callback.
		putOnPosition = localPosition;

		if(state == State.kNotExisting)
		{
			PutOnGranny();
		}
		else if(state == State.kOnDress)
		{
			FadeAwayAndPutOnGranny();
		}

	}

	public void FadeAwayAndPutOnGranny()
	{
		state = State.kFadingOut;

	
		Holoville.HOTween.TweenParms parms = new Holoville.HOTween.TweenParms();
		parms.Prop("color", new Color(1,1,1,0));
		parms.Ease(Holoville.HOTween.EaseType.Linear);

		Holoville.HOTween.HOTween.To(sprite, 0.4f, parms.OnComplete(PutOnGranny));


	}

	public void PutOnGranny()
	{
		state = State.kOnDress;
		renderer.enabled =true;
		transform.localPosition = putOnPosition;
		transform.localEulerAngles =new Vector3(0,0,Random.Range(0.0f,360.0f));
		// Starts fully transparent so the tween below fades it in.
		sprite.color = new Color(1,1,1,0);

		Holoville.HOTween.TweenParms parms = new Holoville.HOTween.TweenParms();
		parms.Prop("color", new Color(1,1,1,0.6f));
		parms.Ease(Holoville.HOTween.EaseType.Linear);
		
		Holoville.HOTween.HOTween.To(sprite, 0.5f, parms);

	}

	// Update is called once per frame
	void Update ()
	{
	
	}	
}
