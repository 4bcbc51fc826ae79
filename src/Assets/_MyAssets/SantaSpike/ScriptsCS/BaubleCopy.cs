/*
 * Mirrors a placeholder bauble, or the live bauble linked to it, onto this object by copying
 * position, rotation, sprite frame and type. The child Bauble is hidden while the linked bauble is
 * falling. In the editor, Update repeats the copy every frame. In play the copy happens only when
 * EnterScene is called, which first runs Awake if Unity has not yet done so.
 */
using UnityEngine;

[ExecuteInEditMode]
public class BaubleCopy : MonoBehaviour 
{
	public BaubleFake baubleToCopy;
	public tk2dSprite sprite;
	public Bauble myBauble;
	private bool awakeCalled = false;

	public BaubleCopy()
	{
	}

	void Awake () 
	{
		myBauble = gameObject.GetComponentInChildren<Bauble>();

		awakeCalled = true;
	}
	
	public void EnterScene()
	{
		if (!awakeCalled)
			Awake ();

		CopyBauble ();
	}

	/// <summary>
	/// Once the placeholder has a linked real bauble, that bauble is copied instead of the
	/// placeholder. With no placeholder set nothing changes.
	/// </summary>
	private void CopyBauble ()
	{
		if (baubleToCopy != null)
		{
			if (baubleToCopy.myRealBauble != null)
			{
				if (baubleToCopy.myRealBauble.state == Bauble.BaubleState.Falling)
				{
					if (myBauble != null)
						myBauble.gameObject.SetActive(false);
				}
				else
				{
					if (myBauble != null)
						myBauble.gameObject.SetActive(true);
					
					transform.localEulerAngles = baubleToCopy.myRealBauble.transform.localEulerAngles;
					transform.localPosition = baubleToCopy.myRealBauble.transform.localPosition;
					sprite.spriteId = baubleToCopy.myRealBauble.sprite.spriteId;

					if (myBauble != null)
						myBauble.baubleType = baubleToCopy.myRealBauble.baubleType;
				}
			}
			else
			{
				transform.localEulerAngles = baubleToCopy.transform.localEulerAngles;
				transform.localPosition = baubleToCopy.transform.localPosition;
				sprite.spriteId = baubleToCopy.sprite.spriteId;
				
				if (myBauble != null)
					myBauble.baubleType = baubleToCopy.baubleType;
			}
		}
	}

	void Update () 
	{
		if (!Application.isPlaying)
		{
			CopyBauble();
		}
	}
}
