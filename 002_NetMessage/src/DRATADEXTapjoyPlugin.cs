/*
 * Wraps a Java Tapjoy object built in the constructor against the current activity. Most overrides
 * pass their arguments unchanged to the Java method of the same name and return nothing.
 * setNotifier gives that Java object the Unity object and function names, and the result codes in
 * the interface describe point and offer outcomes.
 */
using UnityEngine;

public class DRATADEXTapjoyPlugin : DRATADEXTapjoyPluginInterface
{
	AndroidJavaObject tapjoy;
	// Use this for initialization
	public DRATADEXTapjoyPlugin()
	{
        AndroidJavaClass jUnityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject currentActivity = jUnityPlayer.GetStatic<AndroidJavaObject>("currentActivity");
        // Created once with UnityPlayer's static currentActivity; all later calls reuse this
        // instance.
        tapjoy = new AndroidJavaObject("com.galrarex.tapjoy.plugin.TapjoyUnityPlugin", currentActivity);
	}
		
	public override int getVersion() {
		string version = tapjoy.Call<string>("getVersion");
		return -1;
	}
	
	public override string getOpenUDID() {
		return "";
	}

    public override void setLog(bool isLog)
    {
        tapjoy.Call("setLog", isLog);
    }

    public override void setNotifier(string unityObjName, string unityFuncName)
    {
        tapjoy.Call("setNotifier", unityObjName, unityFuncName);
    }

    public override void setUserID(string userID) {
		tapjoy.Call("setUserID", userID);
	}
	
	public override void setVideo(bool isEnable) {
        tapjoy.Call("setVideo", isEnable);
	}
		
	public override void setActionID(string actionID) {
        tapjoy.Call("setActionID", actionID);
	}

    public override void setConnectInfo(string appID, string secretKey)
    {
        // The app ID and secret key go to Java as given; setConnectInfo and tapjoyConnect are
        // separate calls on the same Java object.
        tapjoy.Call("setConnectInfo", appID, secretKey);
    }
	
	public override void tapjoyConnect() {
		tapjoy.Call("tapjoyConnect");
	}
	
	public override void showOffers() {
		tapjoy.Call("showOffers");
    }

    public override void showOffersWithCurrencyID(string currencyID, bool enableCurrencySelector)
    {
        tapjoy.Call("showOffersWithCurrencyID", currencyID, enableCurrencySelector);
    }

    public override void getFeaturedApp() {
        tapjoy.Call("getFeaturedApp");
    }

	public override void getPoints() {
        tapjoy.Call("getPoints");
    }

	public override void spendPoints(int pnt) {
        tapjoy.Call("spendPoints", pnt);
    }

	public override void awardPoints(int pnt) {
        tapjoy.Call("awardPoints", pnt);
    }

	public override void pause() {
        tapjoy.Call("pause");
    }

	public override void resume() {
        tapjoy.Call("resume");
    }
}
