using UnityEngine;
using System.Collections;
using Parse;

public class ParseUserRegister : MonoBehaviour {

	public ParseInstallation currentInstallation;
	public string appVersion = "1.0.0";
	public string parseVersion = "1.3.0";
	public string applicationName;
	bool tokenSent = false;
	// Use this for initialization
	void Start () {
		
		DontDestroyOnLoad(gameObject);
		
		if(PlayerPrefs.HasKey ("currentInstallation"))
		{
			string installationId = PlayerPrefs.GetString ("currentInstallation");
			
			currentInstallation = ParseInstallation.CurrentInstallation;
		}
		
		ParsePush.ParsePushNotificationReceived += (object sender, ParsePushNotificationEventArgs args) =>  
		{           
#if UNITY_ANDROID
			var PushUnityHelper = new AndroidJavaClass("com.parse.ParsePushUnityHelper");
			var player = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
			var activity = player.GetStatic<AndroidJavaObject>("currentActivity");  
			PushUnityHelper.CallStatic("handleParsePushNotificationReceived", activity, args.StringPayload);   
#elif UNITY_IOS                                                                   
			string text = "Custom Data = {\n";                                    foreach (DictionaryEntry entry in args.CustomData) {                  
				                                                                  text += "    " + entry.Key + " : " + entry.Value + "\n";          
			}                                                                     
			text += "}\n";                                                        
			HandleMessage(args.CustomData);
			Debug.Log("Data Received: " + text);
#endif                                                                            
		}; 
	}

    void Update() {

    }
	
	void HandleMessage(System.Collections.IDictionary dict)
	{
		foreach (var item in dict.Keys)
		{
			Debug.Log(item + " : " + dict[item]);
		}
	}
}
