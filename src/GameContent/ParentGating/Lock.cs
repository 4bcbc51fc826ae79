/*
 * A drop target that checks each dropped key against the combination in order. Each drop dequeues
 * the next expected number: a match hides the key and opens the lock once the queue is empty, and
 * a mismatch jams it. KeyManager polls isOpen and isJammed. SetCombination must be called before
 * any drop, because KeyFit reads the queue.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.EventSystems;
using System.Collections.Generic;

public class Lock : MonoBehaviour, IDropHandler {
	private Queue<int> _combination;
	private bool _lockOpen;
	private bool _lockJammed;
	

	public bool isOpen
	{
	  get
	  {
	    return _lockOpen;    
	  }
	}
	  
	public bool isJammed
	{
	  get
	  {
		return _lockJammed;  
	  }
	}
	  
	public bool KeyFit(GameObject key)
	{
	  Debug.Log("You tried to use key " + key.name);
	  Key k = key.GetComponentInChildren<Key>();
	  if(_combination.Count > 0)
	   {
	      // The expected number is consumed even when the wrong key is dropped.
	      int correctKey = _combination.Dequeue();
	      Debug.Log("You tried to turn key " + k.KeyNumber + "But I expected key " + correctKey);
	      if(correctKey != k.KeyNumber)
	      {
	        _lockJammed = true;
	      }
	      else if(correctKey == k.KeyNumber)
	      {
	        key.SetActive(false); 
	        if(_combination.Count <= 0)
	        {
	          _lockOpen = true;
	        }
	        return true;
	      }
	      
	      Debug.Log("Is lock Jammed " + _lockJammed);
	      Debug.Log("Is lock Open " + _lockOpen);
	    }
		// Also reached when the queue is empty, so drops after the lock opens have no effect.
		return false;
	}
	
	public Queue<int> SetCombination
	{
		set {_combination = value;}
	}
	
	public void OnDrop (PointerEventData eventData)
	{
		Debug.Log("Dropped something");
		KeyFit(eventData.pointerDrag);
	}
}
