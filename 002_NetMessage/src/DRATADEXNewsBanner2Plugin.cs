/*
 * Wraps a Java news banner object so Unity code can drive it through the common banner interface.
 * The constructor builds that object once against the current activity. Each override passes its
 * arguments unchanged to one Java method, most under a newsBanner-prefixed name, and only
 * getVersion returns a value back.
 */
using UnityEngine;

public class DRATADEXNewsBanner2Plugin : DRATADEXNewsBanner2PluginInterface {
    AndroidJavaObject newsbanner2;

    public DRATADEXNewsBanner2Plugin() {
        AndroidJavaClass jUnityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject currentActivity = jUnityPlayer.GetStatic<AndroidJavaObject>("currentActivity");
        // The Java object is created with the running activity from UnityPlayer's static
        // currentActivity field. Every later call goes through this single instance, so the
        // constructor must run where those Android classes are available.
        newsbanner2 = new AndroidJavaObject("com.galrarex.module.newsbanner2.plugin.NewsBannerPlugin", currentActivity);
    }

    public override string getVersion() {
        string version = newsbanner2.Call<string>("getVersion");
        return version;
    }

    public override void init(int orientation, int position, int offsetVal) {
        newsbanner2.Call("newsbannerUnityInit", orientation, position, offsetVal);
    }

	public override void setNotifier(string unityObjName, string unityFuncName) {
		newsbanner2.Call("setNotifier", unityObjName, unityFuncName);
    }

    //CPI 성공 여부 확인
    public override void setCPINotifier(string unityObjName, string unityFuncName) {
        newsbanner2.Call("setUnityCPINotifier", unityObjName, unityFuncName);
    }

    // hub uid 설정
    public override void setHubUID(string uid) {
        newsbanner2.Call("newsBannerSetHubUID", uid);
    }

	public override void show() {
        newsbanner2.Call("newsBannerShow");
	}

    public override void forceShow(bool showTab) {
        newsbanner2.Call("newsBannerForceShow", showTab);
    }

	public override void hide() {
        newsbanner2.Call("newsBannerHide");
    }

    public override void destroy() {
        newsbanner2.Call("newsBannerDestroy");
    }

    public override void rotate(int orientation)
    {
    }

    public override void suspend() {
        newsbanner2.Call("newsBannerSuspend");
    }

	public override void resume() {
        newsbanner2.Call("newsBannerResume");
    }
}
