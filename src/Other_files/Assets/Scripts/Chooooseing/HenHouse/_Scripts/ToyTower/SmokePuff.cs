/*
 * Animates one pooled smoke puff per physics step after StartPuff resets it. It drifts sideways at
 * the train's speed and slows by xSlowdown each step. Its y eases toward a target height that
 * keeps rising, it grows toward maxScale, and after startAlphaDownTime it fades out and returns to
 * the "Christmas" pool.
 */
using UnityEngine;
using PathologicalGames;

public class SmokePuff : MonoBehaviour
{
	public tk2dSprite sprite;
	private float xSpeed;
	public float puffHeight;
	private float puffHeightInstance;
	public float puffLag;
	public float xSlowdown;
	public float gradualFloatUp;
	public float startScale;
	public float maxScale;
	public float scaleLag;
	public float startAlphaDownTime;
	public float alphaDownSpeed;
	private float puffTimer;
	private float alpha;	// 0-1

//----------------------------------------------------
	public void StartPuff (Vector3 startPosition, float xTrainSpeed)
	{
		// The start point is set in world space, but the motion below works on localPosition.
		transform.position = startPosition;
		xSpeed = xTrainSpeed;
		transform.localScale = new Vector3 (startScale, startScale, 1f);
		puffHeightInstance = puffHeight;
		alpha = 1f;
		puffTimer = 0f;

		Color col = sprite.color;
		col.a = alpha;
		sprite.color = col;	
	}
	
//----------------------------------------------------
	void FixedUpdate ()
	{
		puffTimer += Time.deltaTime;
		
		if(puffTimer > startAlphaDownTime)
		{
			// Alpha falls by a fixed amount per physics step. With 0.05 the puff despawns 20 steps
			// after the fade begins.
			alpha -= alphaDownSpeed;		
			if(alpha <= 0)
			{
				PoolManager.Pools["Christmas"].Despawn(transform);
				return;
			}
			else
			{
				Color col = sprite.color;
				col.a = alpha;
				sprite.color = col;
			}
		}
	
		Vector3 localPos = transform.localPosition;
		// Eases y 'puffLag' of the gap each step toward puffHeightInstance, which rises by
		// gradualFloatUp per second.
		localPos.y += (puffHeightInstance - localPos.y) * puffLag;
		localPos.x += xSpeed;
		transform.localPosition = localPos;
		
		xSpeed *= xSlowdown;
		
		puffHeightInstance += gradualFloatUp * Time.deltaTime;
		
		Vector3 localScale = transform.localScale;
		// Only x and y scale ease toward maxScale. z keeps the 1 set by StartPuff.
		localScale.x += (maxScale - localScale.x) * scaleLag;
		localScale.y += (maxScale - localScale.y) * scaleLag;
		transform.localScale = localScale;
	}
}
