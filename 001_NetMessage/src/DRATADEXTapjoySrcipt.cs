/*
 * Wraps a static DRATADEXTapjoyPlugin instance for offer-wall and point calls and receives its
 * results as numeric string messages. Init must run first, because every static call and the pause
 * handler return silently while the plugin is null, including after a failed Init. TapjoyCallback
 * turns each message into a log line and stores status codes in the shared static nCurState. It
 * treats any other number as a point amount divided by 100. The component survives scene loads, so
 * pause and resume keep reaching the plugin.
 */
using UnityEngine;

public class DRATADEXTapjoySrcipt : MonoBehaviour {

	public enum TAPJOY_CURRENCY
	{
		CURRENCY_STAR = 0,
		CURRENCY_HEART
	}

	static private DRATADEXTapjoyPlugin tapjoy = null;

	/// <summary>
	/// Last status code received by TapjoyCallback; point-amount messages leave it unchanged.
	/// </summary>
	private static int nCurState;

	// Use this for initialization
	void Start () {
	}

	public static void Init()
	{
		try
		{
			Debug.Break();
			tapjoy = new DRATADEXTapjoyPlugin();
			tapjoy.setLog (false);
			Singleton<LogManager>.Instance.Log ("ver : " + tapjoy.getVersion ());
			// Registers the names under which the plugin reports results; TapjoyCallback below
			// matches the second argument.
			tapjoy.setNotifier("DRATADEXTapjoy", "TapjoyCallback");
		}
		catch(System.Exception e)
		{
			// Leaves the plugin null after any failure, so every later static call and the pause
			// handler return early.
			tapjoy = null;
			Singleton<LogManager>.Instance.LogError("tapjoy init error" + e);
		}
	}
	
	// Update is called once per frame
	void Update () {
	}

	void Awake()
	{
		// Keeps this component, and with it the pause forwarding, alive across scene loads.
		DontDestroyOnLoad(this);
	}

	void OnApplicationPause(bool isPause)
	{
		Singleton<LogManager>.Instance.Log("isPause : " + isPause);

		if(tapjoy == null)
		{
			return;
		}

		if(isPause)
		{
			tapjoy.pause();
		}
		else
		{
			tapjoy.resume();
		}
	}

	public static void TapJoyConnect()
	{
		if(tapjoy == null)
		{
			return;
		}

		tapjoy.setConnectInfo ("YOUR_TAPJOY_APP_ID", "YOUR_TAPJOY_SECRET_KEY");
		
		tapjoy.tapjoyConnect();

	}

	public static void ShowOffers(TAPJOY_CURRENCY eCurrency)
	{
		// Set before the null check, so the flag changes even when the plugin is unavailable.
		Singleton<PostManager>.Instance.mDBReloadFlag = 1;
		if(tapjoy == null)
		{
			return;
		}

		Singleton<LogManager>.Instance.Log ("tap joy show offers");
		if(eCurrency == TAPJOY_CURRENCY.CURRENCY_HEART)
		{
			tapjoy.showOffersWithCurrencyID("YOUR_TAPJOY_HEART_CURRENCY_ID", false);
		}
		else
		{
			tapjoy.showOffersWithCurrencyID("YOUR_TAPJOY_APP_ID", false);
		}
	}
	
	public static void GetPotints()
	{
		if(tapjoy == null)
		{
			return;
		}

		tapjoy.getPoints();
	}

	public static void SpendPoints(int points)
	{
		if(tapjoy == null)
		{
			return;
		}

		tapjoy.spendPoints(points);
	}

	public static void SetUserId(string userNick)
	{
		Singleton<LogManager>.Instance.Log ("tap joy user id : " + userNick);

		if(tapjoy == null)
		{
			return;
		}

		tapjoy.setUserID(userNick);
	}

	public static void SetActionID(string actionID)
	{
		Singleton<LogManager>.Instance.Log ("tap joy action id : " + actionID);

		if(tapjoy == null)
		{
			return;
		}

		tapjoy.setActionID(actionID);
	}

	private void TapjoyCallback(string callbackMsg)
	{
		string msg = string.Empty;

		int nPoints = 0;

		// Convert.ToInt32 throws FormatException on a non-numeric message, and nothing here
		// catches it.
		int num = System.Convert.ToInt32(callbackMsg);

		switch(num)
		{
		case 1:
			msg = "TAPJOY_GETPOINTS : ";
			nCurState = num;
			break;
		case 2:
			msg = "TAPJOY_FEATUREDAPP";
			nCurState = num;
			break;
		case 3:
			msg = "TAPJOY_SPENDPOINTS : ";
			nCurState = num;
			break;
		case 4:
			msg = "TAPJOY_AWARDPOINTS : ";
			nCurState = num;
			break;
		case 5:
			msg = "TAPJOY_CLOSE";
			nCurState = num;
			// After the offer wall closes, the balance is requested again; its result arrives as a
			// later callback.
			GetPotints();
			break;

		case -1:
			msg = "TAPJOY_GETPOINTS_FAILED";
			nCurState = num;
			break;
		case -2:
			msg = "TAPJOY_FEATUREDAPP_FAILED";
			nCurState = num;
			break;
		case -3:
			msg = "TAPJOY_SPENDPOINTS_FAILED";
			nCurState = num;
			break;
		case -4:
			msg = "TAPJOY_AWARDPOINTS_FAILED";
			nCurState = num;
			break;
		default:
			// Any value outside the status cases is a point amount scaled by 100; for example,
			// 1500 logs 15, and integer division drops any remainder.
			nPoints = num / 100;
			Singleton<LogManager>.Instance.Log ("point : " + nPoints);
			msg += nPoints.ToString();
			break;
		}

		Singleton<LogManager>.Instance.Log ("tapjoy callback log : " + msg);

		// Tests the stored state rather than this message, so a point message arriving after a
		// code 1 callback is logged here.
		if(nCurState == 1)
		{
			Singleton<LogManager>.Instance.Log ("TapJoy Point Spend : " + nPoints);
		}
	}
}
