/*
 * Copies the referenced sprite's id onto this object's own tk2d sprite, once, at Start.
 */
using UnityEngine;

public class MirrorSprite : MonoBehaviour 
{
	public tk2dSprite sprite;

	void Start () 
	{
		EnterScene();
	}
	
	void EnterScene()
	{
		gameObject.GetComponent<tk2dSprite>().spriteId = sprite.spriteId;
	}
}
