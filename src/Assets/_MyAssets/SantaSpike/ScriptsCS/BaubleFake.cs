/*
 * Inspector data for a bauble placeholder: its sprite, type, box sprite, and the real Bauble that
 * BaubleCopy follows once set.
 */
using UnityEngine;

[ExecuteInEditMode]
public class BaubleFake : MonoBehaviour 
{
	public tk2dSprite sprite;
	public bool isStatic;
	public tk2dSprite boxSprite;
	public Bauble myRealBauble;
	public Bauble.BaubleType baubleType;

	public BaubleFake()
	{
	}

	void Start () 
	{
	}

	void Update () 
	{
	}
}
