/*
 * On tap, sends "OnTapMsg" with tapMessageGO to the target object. If no target is set, it does
 * nothing.
 */
using UnityEngine;

public class GameButton : MonoBehaviour
{	
	public GameObject sendTapMessageTo;
	public GameObject tapMessageGO;
	public int priority;
	
//----------------------------------------------------
	public void OnTap ()
	{
		if(sendTapMessageTo != null)
		{
			sendTapMessageTo.SendMessage("OnTapMsg", tapMessageGO);
		}
	}
}
