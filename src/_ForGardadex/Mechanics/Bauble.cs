/*
 * Handles a tree decoration that can sit in its box, hang on the tree or fall. Setup copies
 * placement, sprite and type from a BaubleFake. EnterScene shows the box sprite, and FlyFromBox
 * hides it and hangs the bauble at its start position. When a drag ends, OnFingerUpMsg either
 * hangs the bauble, if a raycast finds a hanging layer, or lets it fall. While falling,
 * FixedUpdate bounces it off a floor and hangs it as soon as the raycast succeeds. Hanging plays a
 * sound chosen by the bauble type and starts the dangle shake unless the bauble is static.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

using Holoville.HOTween;
using Holoville.HOTween.Core;
using Holoville.HOTween.Plugins.Pre40;

public class Bauble : MonoBehaviour
{
	public enum BaubleType
	{
		Bauble,
		TinselEtc,
		Lights,
		Star
	}


	public BaubleType baubleType;

	public tk2dSprite sprite;
	public DecorationBox box;
	public BoomShake dangle;

	/// <summary>
	/// Local position set by Setup; FlyFromBox snaps back to it.
	/// </summary>
	public Vector3 startPosition;


	public LayerMask	raycastLayers;
	public float floorLevel;

	public bool isStatic =false;


	public tk2dSprite boxSprite;



	public SparklePatch sparklePatch;

	/// <summary>
	/// Added to vel.y every fixed step, so a negative value pulls the bauble down.
	/// </summary>
	public float gravity;

	Vector2 vel;

	public enum BaubleState
	{
		InBox,
		Hanging,
		BeingDragged,
		Falling	
	}
	
	public BaubleState state;


	void Awake()
	{
	}

	public void EnterScene()
	{
		
		state = BaubleState.InBox;
		
		if ( boxSprite != null )
		{
			boxSprite.gameObject.SetActive(true);
		}



	}




	public void DoRandomColourSwapSoon()
	{
		// Unity cannot start a coroutine on an inactive object, so the swap is skipped there.
		if ( gameObject.activeInHierarchy == false ) return;
		
		// A random wait of 0 to 1 second, so baubles swapped together change at different moments.
		float delay = UnityEngine.Random.Range(0,1.0f);
		
		StartCoroutine( RandomColourSwapCo(delay) );
		
		
	}
	
	IEnumerator RandomColourSwapCo(float delay)
	{
		yield return new WaitForSeconds( delay );
		
		RandomColourSwap();
	}




	private void RandomColourSwap()
	{
		// The integer Range excludes its maximum, so r is 1 to 8 and the names run Bauble1 to
		// Bauble8.
		int r = UnityEngine.Random.Range(1,9);
		
		string newSprite = "Bauble" + r.ToString();
		
		sprite.SetSprite( newSprite );
		
		
		
		dangle.StartShake();
	}


	public void Setup(BaubleFake f)
	{
		f.myRealBauble = this;

		startPosition = f.transform.localPosition;

														   // Subtracting the sprite child's local y puts the
														   // sprite, not the root, where the fake was: fake at
														   // y 200 with the sprite at 30 gives a root y of 170.
														   startPosition.y -= sprite.transform.localPosition.y;

		
		transform.localPosition = startPosition;
		
		sprite.spriteId = f.sprite.spriteId;



		isStatic = f.isStatic;
		sprite.transform.localScale = f.sprite.transform.localScale;

		sprite.SortingOrder = f.sprite.SortingOrder;

		sprite.transform.localEulerAngles = f.sprite.transform.localEulerAngles;

		boxSprite = f.boxSprite;

		baubleType = f.baubleType;

		// With its BoxCollider disabled, a static bauble no longer takes physics hits.
		if ( isStatic == true )
		{
			gameObject.GetComponent<BoxCollider>().enabled = false;

		}
		
	}
	
	private void Hang()
	{
		state = BaubleState.Hanging;

		if ( isStatic == false )
		{
			dangle.StartShake();
		}
		switch ( baubleType )
		{
		case BaubleType.Bauble:
			MasterAudio.PlaySoundAndForget("SFX_Bauble_sound" );
			break;
		case BaubleType.Lights:
			MasterAudio.PlaySoundAndForget("SFX_Lights_on_tree_switch" );
			break;
		case BaubleType.TinselEtc:
			MasterAudio.PlaySoundAndForget("SFX_Glittering_sound" );
			break;
		case BaubleType.Star:
			MasterAudio.PlaySoundAndForget("SFX_Sparkle_sound" );
			break;
			
		}


	}
	
	void FixedUpdate()
	{
		switch ( state )
		{
		case BaubleState.Falling:
			// Velocity is in local units per fixed step and is not scaled by time.
			vel.y += gravity;
			Vector3 pos = this.transform.localPosition;
			pos.y += vel.y;
			
			float floorHeight = floorLevel;
			
			// overwrite
			
			if (pos.x > 340 && pos.x < 605 )
			{
				floorHeight = -293;
			}
			
			
			if(pos.y < floorHeight)
			{
				// Each bounce keeps 55% of the speed: hitting at -10 sends it back up at 5.5.
				vel.y = -vel.y*0.55f;
				pos.y = floorHeight;
			}
			
			transform.localPosition = pos;
			
			
			// Leaving Falling through Hang stops this motion wherever the bauble is.
			if ( CheckCanHang() )
			{
				Hang();
			}
			break;
		}
	}

	private bool CheckCanHang()
	{
		Vector2 pos = this.transform.localPosition;



		Ray r;
		r = new Ray();
		r.direction = new Vector3( 0,0, 1 );
		// The ray starts at z -100 and runs 120 units along +z, reaching z 20 at the bauble's
		// world x and y.
		r.origin = new Vector3( transform.position.x, transform.position.y, -100 );
		
		Debug.DrawRay( r.origin, r.direction*120.0f, Color.blue, 20.0f );
		
		RaycastHit hit;
		
		bool isHit = Physics.Raycast( r, out hit, 120.0f, raycastLayers );
		
		if ( isHit == true )
		{
			return true;
		}

		return false;

	}
	
	/// <summary>
	/// On release the bauble hangs at once if a raycast target lies behind it, otherwise it falls
	/// from rest.
	/// </summary>
	public void OnFingerUpMsg() 
	{ 
		if ( CheckCanHang() == true )
		{
			Hang();
		}
		else
		{
			state = BaubleState.Falling;
			vel.y = 0;
		}
	}


	/// <summary>
	/// Hangs without a raycast check, at the position recorded by Setup.
	/// </summary>
	public void FlyFromBox()
	{
		
		state = BaubleState.Hanging;
		
		transform.localPosition = startPosition;
		
		
		if ( boxSprite != null )
		{
			boxSprite.gameObject.SetActive(false);
		}


		if ( isStatic == false )
		{
			dangle.StartShake();
		}
		switch ( baubleType )
		{
		case BaubleType.Bauble:
			MasterAudio.PlaySoundAndForget("SFX_Bauble_sound" );
			break;
		case BaubleType.Lights:
			MasterAudio.PlaySoundAndForget("SFX_Lights_on_tree_switch" );
			break;
		case BaubleType.TinselEtc:
			MasterAudio.PlaySoundAndForget("SFX_Glittering_sound" );
			break;
		case BaubleType.Star:
			MasterAudio.PlaySoundAndForget("SFX_Sparkle_sound" );
			break;
		
		}

	}


	
}
