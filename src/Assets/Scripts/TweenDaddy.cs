/*
 * Holds animation curves and pulse settings set in the inspector, so other components share one
 * place to tune them. ChangeableSprite finds it with FindObjectOfType and reads
 * changeableThingPulse.
 */
using UnityEngine;

public class TweenDaddy : MonoBehaviour
{
	public AnimationCurve jumpCurve;
	public AnimationCurve buttonPressScale;
	public AnimationCurve uiScreenMoveCurve;

	public AnimationCurve zoomInOutCurve;// scale z	
	public AnimationCurve zoomInOutCurveBack;// scale z	
	public AnimationCurve zoomInXyCurve;// scale x&y	
	public AnimationCurve zoomOutXyCurve;// scale x&y	
	public AnimationCurve buttonEnterPulse;

	/// <summary>
	/// Sampled by ChangeableSprite with inputs from 0 to 1 over a pulse. Its output times 0.1 is
	/// added to a scale of 1.
	/// </summary>
	public AnimationCurve changeableThingPulse;	

	public AnimationCurve wordAutoShuffle;
	public float buttonPulseDuration;
	public float pulseScale;
	public AnimationCurve zoomOutAndThenInCurve;
	public AnimationCurve zoomOutAndThenInXyCurve;
	
	public AnimationCurve trainMovementCurve;
	public AnimationCurve sparkleScaleCurve;
}
