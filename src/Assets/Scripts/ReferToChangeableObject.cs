/*
 * At Start, gives this sprite the changeable object's current sprite id, once.
 */
using UnityEngine;

public class ReferToChangeableObject : MonoBehaviour 
{
	public ChangeableGameObject changeableObject;
	
	void Start()
	{
		gameObject.GetComponent<tk2dSprite>().spriteId = changeableObject.GetCurrentObjectSprite().spriteId;
	}
	void Update() 
	{
	}
}
