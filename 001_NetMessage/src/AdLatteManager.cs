/*
 * Gets the current Android activity through UnityPlayer and calls its AdLatteAction Java method.
 */
using UnityEngine;

// 광고 관련
public class AdLatteManager : Singleton<AdLatteManager>
{
    AndroidJavaObject adLatteObject;

	public void AdLatteAction()
	{   
        AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        adLatteObject = jc.GetStatic<AndroidJavaObject>("currentActivity");
        adLatteObject.Call("AdLatteAction");
   }
}
