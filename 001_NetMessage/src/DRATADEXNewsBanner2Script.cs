/*
 * Sets up the news-banner plugin on Start and keeps this object across scene loads. It logs the
 * result codes and reward points the plugin sends back by name, and suspends or resumes the plugin
 * as the application pauses.
 */
using UnityEngine;
using gs;

public class DRATADEXNewsBanner2Script : MonoBehaviour {
	
	/// <summary>
	/// This is static and set only in Start, so OnApplicationPause depends on Start having run
	/// first.
	/// </summary>
	static DRATADEXNewsBanner2Plugin newsbanner2 = null;
	
	static bool _bNewsBannerShow;
	static bool _bNewsBannerAlreayOpen;
	static float curTime;
	
	void Start()
	{
		newsbanner2 = new DRATADEXNewsBanner2Plugin();
		// Callbacks are sent by name to the GameObject "DRATADEXNewsBanner" and require this
		// component on an object with that name.
		newsbanner2.setNotifier("DRATADEXNewsBanner" , "NewsBanner2Callback");
		newsbanner2.setCPINotifier("DRATADEXNewsBanner", "NewsBanner2CPIRewardCallback");
		
		Singleton<LogManager>.Instance.Log("Version : " + newsbanner2.getVersion());
	}
	
	public static void UpdateScript(float deltatime)
	{	
	}
	
	void Awake()
	{
		DontDestroyOnLoad(this);
	}
	
	public static void Init( string uid, int nBtnOffset = 0)
	{
	}
	
	public static void Show()
	{
	}
	
	public static void Hide()
	{
	}

	void NewsBanner2Callback ( string callbackMsg )
	{
		// The message must be an integer string; otherwise Convert.ToInt32 throws FormatException.
		int param = System.Convert.ToInt32(callbackMsg);
		Singleton<LogManager>.Instance.Log("Callback News Banner2");
		
		string resultText = string.Empty;
		
		// Codes -4 and -5 log the same text, and any code outside 0 to -5 logs an empty result.
		switch(param)
		{
		case 0:
			resultText = "POST_NEWSBANNER_SUCCESS_READY";
			break;
		case -1:
			resultText = "POST_NEWSBANNER_FAIL_HTTP_ERROR";
			break;
		case -2:
			resultText = "POST_NEWSBANNER_FAIL_CONNECT_ERROR";
			break;
		case -3:
			resultText = "POST_NEWSBANNER_FAIL_BACKOFFICE";
			break;
		case -4:
			resultText = "POST_NEWSBANNER_FAIL_NO_BANNER";
			break;
		case -5:
			resultText = "POST_NEWSBANNER_FAIL_NO_BANNER";
			break;
		}
		Singleton<LogManager>.Instance.Log("DRATADEX News Banner result : " + resultText);
	}
	
	void NewsBanner2CPIRewardCallback ( string rewardPointMsg )
	{
		int param = System.Convert.ToInt32(rewardPointMsg);
		Singleton<LogManager>.Instance.Log("Reward point : "+param);
	}
	
	void OnApplicationPause(bool isPause)
	{
		Singleton<LogManager>.Instance.Log("isPause : "+ isPause);
		if(isPause)
		{
			newsbanner2.suspend();
		}
		else
		{
			newsbanner2.resume();
		}
	}
}
