/*
 * Runs a parent gate key puzzle. Start shuffles the six key colours and gives each key a distinct
 * random number from 1 to 9, shown through its Animator. It then picks three distinct displayed
 * numbers as the combination, hands the queue to the Lock and writes the numbers as words into the
 * Question text. Update polls the lock: once it is open, or when bypassLock is set, it may open a
 * mailto link or SuccessURL and then loads SuccessScene; once it is jammed, it loads FailScene.
 * Start needs objects named "KeyHole", "ParentGate" and "Question" in the scene.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;

public class KeyManager : MonoBehaviour
{
	public GameObject[] keys;

	int MAX_KEYS = 6;
	/// <summary>
	/// Packed 0xRRGGBB integers, converted by HexToRGBA and shuffled before use.
	/// </summary>
	int[] colors = new []{16711680, 9159998, 16510240, 16224798, 16711935, 2730977};

	int MAX_KEY_NUMBERS = 9;	

	string[] questions = new string[]{"Drag the keys into the keyhole in\nthis order:"};
	string[] keyNumberText = new []{"One", "Two", "Three", "Four", "Five", "Six", "Seven", "Eight", "Nine"};

	/// <summary>
	/// The combination queue, also held by the Lock, which dequeues from it on each drop.
	/// </summary>
	Queue<int> questionKeys;
	/// <summary>
	/// Maps each assigned key number to its key object; its keys keep the numbers unique.
	/// </summary>
	Dictionary<int, GameObject> displayedKeys;

	string selected = string.Empty;

	GameObject selectedKey;
	GameObject selectedButton;
	GameObject keyHole;
	bool animatingKey = false;
	Lock keylock;
	
	Vector3 screenPoint;
	Vector3 offset;

	public string FailScene;
	public string SuccessScene;
	public string SuccessURL;

	public string emailURL = string.Empty;

	public bool bypassLock = false;

	public bool useChartBoost = false;

	//Sounds
	public AudioClip keyBroken;
	public AudioClip keyTurn;
	AudioSource audioSource;

	void Start ()
	{
		displayedKeys = new Dictionary<int, GameObject>();

		keyHole = GameObject.Find("KeyHole");
		keylock = keyHole.GetComponent<Lock>();
		// A global input setting, so it remains off after this component is gone.
		Input.multiTouchEnabled = false;

		audioSource = GameObject.Find ("ParentGate").GetComponent<AudioSource>();

		RandomiseColours();

		// Requires keys to hold at least MAX_KEYS entries.
		for (int i = 0; i < MAX_KEYS; i++)
		{
			Image image = keys[i].GetComponent<Image>();
			image.color = HexToRGBA(colors[i], 1.0f);
			Key k = keys[i].GetComponentInChildren<Key>();
			k.OriginalPosition = keys[i].transform.position;

			RandomiseNumbers(keys[i]);
		}

		string questionText = RandomKeySet();
		GameObject.Find("Question").GetComponent<Text>().text = questions[0] + questionText;

	}

	void Update ()
	{
		Vector3 curScreenPoint = new Vector3();
		GameObject selected = null;

		if(keylock != null)
		{
			// With bypassLock set, the success path runs on the first frame without any key being
			// used.
			if((keylock.isOpen && !animatingKey) || bypassLock)
			{
				Debug.Log ("The success scene is " + SuccessScene + " EmailURL is " + emailURL);

				if(useChartBoost)
				{

				}

				// An email address takes priority over SuccessURL; every branch ends by loading
				// SuccessScene.
				if(emailURL!=string.Empty)
				{
					string to = MyEscapeURL(emailURL);
					string subject = MyEscapeURL( "RE:Evdavio Pig Easter Hunt" );
	
					Application.OpenURL("mailto:" + to + "?subject=" + subject);

					Application.LoadLevel(SuccessScene);
				}
				else if(SuccessURL !=string.Empty)
				{
					Application.OpenURL(SuccessURL);
				
					Application.LoadLevel(SuccessScene);
				}
				else
				{	
					Application.LoadLevel(SuccessScene);
				}
			}
			else if(keylock.isJammed)
			{
				if(useChartBoost)
				{

				}

				Debug.Log ("The fail scene is " + FailScene);
				Application.LoadLevel(FailScene);
			}
		}
	}

	public void DestroyKey()
	{
		if(selectedKey!=null)
		{
			Destroy(selectedKey);
			selectedKey = null;
			animatingKey = false;	
			selected = string.Empty;
		}
	}

	void FadeSelectedKey ()
	{
		if(selectedKey!=null)
		{
		// Fades the key's alpha to 0 over 0.3 s, then calls DestroyKey on this object.
		iTween.FadeTo(selectedKey, iTween.Hash("alpha",1f,"amount",0f,"time",.3f, "delay", 0, "oncomplete" , "DestroyKey", "oncompletetarget", gameObject, "looptype", iTween.LoopType.none));


		}

	}


	void ClearSelectedKey()
	{
		selected = string.Empty;
		animatingKey = false;
		selectedKey = null;
	}

	Color HexToRGBA(int pCol, float alpha)
	{
		Color someColor = new Color();
		// Masks and shifts out each 8-bit channel; for example, 0x123456 gives r = 0x12/255, g =
		// 0x34/255 and b = 0x56/255.
		someColor.r =(( pCol & 0xff0000) >> 16)/255.0f;
		someColor.g =(( pCol & 0x00FF00) >> 8)/255.0f;
		someColor.b =( pCol & 0x0000FF)/255.0f;
		someColor.a =alpha;
		return someColor;
	}

	void RandomiseColours()
	{
		int t1;
		int t2;
		// Twelve random pair swaps; t1 may equal t2, which leaves the array unchanged, and the
		// result is always a permutation.
		for(int i=0; i<MAX_KEYS*2; i++)
		{			
			t1 = Random.Range(0,MAX_KEYS);
			t2 = Random.Range(0,MAX_KEYS);
			int tmp = colors[t1];
			colors[t1] = colors[t2];
			colors[t2] = tmp;
		}
	}

	void RandomiseNumbers(GameObject key)
	{
		int num;
		bool lookAgain = false;
		// Rejection sampling until an unused number is found; with six keys and nine numbers, free
		// numbers always remain.
		do
		{
			num = Random.Range(1,MAX_KEY_NUMBERS+1);
			lookAgain = false;
			if(displayedKeys.ContainsKey(num))
			{ lookAgain = true; }
		}while(lookAgain == true);

		Animator animator = key.GetComponentInChildren<Animator>();
		animator.SetInteger("keynum",num);
		Debug.Log ("Key number is " + num);
		displayedKeys.Add(num,key);
		Key k = key.GetComponentInChildren<Key>();
		k.KeyNumber = num;
	}

	string RandomKeySet()
	{
		string questionText = " ";
		int key;
		bool lookAgain = false;
		questionKeys = new Queue<int>();
		//Question so randomise
		for(int i=0; i < 3; i++) // b/c we are only doing 3 key combinations
		{
			// A number must belong to a displayed key and not already be chosen, so at least three
			// keys must be displayed or the loop never ends.
			do
			{
				key = Random.Range(1,MAX_KEY_NUMBERS+1);
				lookAgain = false;
				if(questionKeys.Contains(key))
				{ lookAgain = true; }
				if(!displayedKeys.ContainsKey(key))
				{ lookAgain = true; }
			}while(lookAgain == true);

			// Numbers are 1-based, hence key-1. Example: picks 4, 7 and 2 give " Four, Seven,
			// Two."
			questionText += keyNumberText[key-1];
			questionKeys.Enqueue(key);
			if(i == 2)
			{ questionText += "."; }
			else
			{ questionText += ", "; }
		}

		Lock keyHole = this.keyHole.GetComponent<Lock>();
		keyHole.SetCombination = questionKeys;

		return questionText;
	}

    string MyEscapeURL (string url)
    {
        // EscapeURL encodes spaces as "+", which mail clients show literally, so they become %20.
        return WWW.EscapeURL(url).Replace("+","%20");
    }

	public void OnQuit()
	{
		Application.LoadLevel(FailScene);
	}
}
