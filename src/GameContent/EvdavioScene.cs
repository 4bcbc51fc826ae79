using UnityEngine;

public class EvdavioScene : MonoBehaviour
{
	/// <summary>
	/// sceneId and readingText are data set in the inspector. TextArea shows 3 to 10 lines.
	/// </summary>
	public int sceneId;

	[TextArea(3,10)]
	public string readingText;

	void Awake()
	{

	}

	// Use this for initialization
	void Start ()
	{
	
	}
	
	// Update is called once per frame
	void Update ()
	{
	
	}
}
