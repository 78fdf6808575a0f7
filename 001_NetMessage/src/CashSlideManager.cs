/*
 * When tracking is sent, passes the stored app id to a static method of an Android Java helper
 * class.
 */
using UnityEngine;
using gs;

public class CashSlideManager : Singleton<CashSlideManager>
{
	string appId = "YOUR_CASHSLIDE_APP_ID";

	public void CashSlideSendTracking()
	{
		AndroidJavaClass android = new AndroidJavaClass("com.galrarex.golfstar.utils.GolfStarUtils");
		android.CallStatic("CashSlideSendTracking", appId);
	}
	
}
