/*
 * Declares the Tapjoy operations and the integer result codes that Unity callers compare against.
 */
using UnityEngine;

public abstract class DRATADEXTapjoyPluginInterface : DRATADEXCommonPluginInterface {
    /// <summary>
    /// Each request kind has a positive code, and its failure is the same number negated:
    /// SPENDPOINTS is 3 and SPENDPOINTS_FAILED is -3. CLOSE, 5, has no failure counterpart.
    /// </summary>
    public const int TAPJOY_GETPOINTS = 1;
    public const int TAPJOY_FEATUREDAPP = 2;
    public const int TAPJOY_SPENDPOINTS = 3;
    public const int TAPJOY_AWARDPOINTS = 4;
    public const int TAPJOY_CLOSE = 5;

    public const int TAPJOY_GETPOINTS_FAILED = -1;
    public const int TAPJOY_FEATUREDAPP_FAILED = -2;
    public const int TAPJOY_SPENDPOINTS_FAILED = -3;
    public const int TAPJOY_AWARDPOINTS_FAILED = -4;
	/// <summary>
	/// getVersion returns an int here, unlike the string returned by the banner interface.
	/// </summary>
	public abstract int getVersion();
	public abstract string getOpenUDID();
	public abstract void setLog(bool isLog);
	public abstract void setNotifier(string unityObjName, string unityFuncName);
	public abstract void setUserID(string userID);
	public abstract void setVideo(bool isEnable);
	public abstract void setActionID(string actionID);
	public abstract void setConnectInfo(string appID, string secretKey);
	public abstract void tapjoyConnect();
	public abstract void showOffers();
    public abstract void showOffersWithCurrencyID(string currencyID, bool enableCurrencySelector);
    public abstract void getFeaturedApp();
	public abstract void getPoints();
	public abstract void spendPoints(int pnt);
	public abstract void awardPoints(int pnt);
	public abstract void pause();
	public abstract void resume();
	
}
