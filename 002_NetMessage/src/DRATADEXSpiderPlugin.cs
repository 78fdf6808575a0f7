/*
 * Bridges Unity to a Java Spider module: createPlugin builds the Java object, and the public
 * methods forward their arguments to it. register keeps the callback in a static field and hands
 * this GameObject's name to Java. Each response then arrives as separate string messages to the
 * private setters, which fill the param fields, and sendSpiderCallback passes them all to the
 * callback and clears them. All setters for one response must arrive before sendSpiderCallback.
 */
using UnityEngine;

public class DRATADEXSpiderPlugin : ISpiderPlugin {

	/*
	 * c callback impl
	 */
	private string paramString;
	private int paramInt;
	private int paramRequestAPI;
	private System.Object param;
	private System.Object callbackParam;

	private AndroidJavaObject spiderPlugin;
    
	public DRATADEXSpiderPlugin() {
		}

	/// <summary>
	/// Static, so the callback from the latest register call serves every instance; it is null
	/// until register runs, and a response before then throws on dereference.
	/// </summary>
	private static ISpiderCallback spiderCB = null;

	public override void createPlugin() {
        AndroidJavaClass jUnityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject currentActivity = jUnityPlayer.GetStatic<AndroidJavaObject>("currentActivity");
        spiderPlugin = new AndroidJavaObject("com.galrarex.module.spider.unityplugin.SpiderUnityPlugin", currentActivity);
		}

	public override void register(string ecode, int platform, ISpiderCallback spiderCallback, string jsonString, object callbackParam) {
		spiderCB = spiderCallback;
		spiderPlugin.Call("registerForUnity", ecode, platform, jsonString, gameObject.name);
		}

	public override void canInputIcode(string ecode) {
		spiderPlugin.Call("canInputIcode", ecode);
		}

	public override void skipIcode(string ecode) {
		spiderPlugin.Call("skipIcode", ecode);
		}

	public override void inputIcode(string ecode, string icode) {
		spiderPlugin.Call("inputIcode", ecode, icode);
		}

	public override void inviteFriend(string ecode, int friend_platform, string friendsJsonString) {
		spiderPlugin.Call("inviteFriendForUnity", ecode, friend_platform, friendsJsonString);
		}

	public override void requestReward(string ecode) {
		spiderPlugin.Call("requestReward", ecode);
		}

	public override void confirmReward(string ecode, string itemJsonString) {
		spiderPlugin.Call("confirmReward", ecode, itemJsonString);
		}

	public override void useTestServer() {
		spiderPlugin.Call("useTestServer");
		}

	public override void setLogged(bool isEnable) {
		spiderPlugin.Call("setLogged", isEnable);
		}

	private void setSpiderParam1(string msg) {
		paramString = msg;
	}

	private void setSpiderParam2(string msg) {
		// int.Parse throws on null or non-numeric text, so "12" gives 12 but "" throws.
		paramInt = int.Parse(msg);
	}

	private void setSpiderParam3(string msg) {
		if(string.IsNullOrEmpty(msg)){
			Debug.Log("setSpiderParam3 IsNullOrEmpty");
		}else{
			Debug.Log("setSpiderParam3 msg : " + msg);
		}
		
		GameObject engineObj = GameObject.Find("Engine");
		if (null == engineObj) {
			Debug.Log("GameObject.Find(\"Engine\") null");
		} else {
			engineObj.SendMessage("UnityLog", msg);
		}
		int requestAPI = 0;
		// When the parse fails, TryParse sets requestAPI to 0, so paramRequestAPI becomes 0 after
		// the error is logged.
		if (!int.TryParse(msg, out requestAPI)) {
			if (null == engineObj) {
				Debug.Log("setSpiderParam3 parse error");
			} else {
				engineObj.SendMessage("UnityLog", "setSpiderParam3 parse error");
			}
		}
		paramRequestAPI = requestAPI;
	}

	private void setSpiderParam4(string msg) {
		param = msg;
	}

	private void setSpiderParam5(string msg) {
		callbackParam = msg;
    }

	private void clearSpiderParams() {
		paramString = null;
		// Ints go back to -1 and objects to null so values from one response do not carry into the
		// next.
		paramInt = -1;
		paramRequestAPI = -1;
		param = null;
		callbackParam = null;
		}

	private void sendSpiderCallback(string empty) {
		spiderCB.onSpiderResponse(paramString, paramInt, paramRequestAPI, param, callbackParam);
		clearSpiderParams();
		}
}
