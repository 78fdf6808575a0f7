/*
 * Abstract MonoBehaviour base for the Spider plugin, holding the platform, request and error code
 * constants and the operations an implementation forwards to the native side. Being a
 * MonoBehaviour, an implementation lives on a GameObject whose name it can pass on as a message
 * target.
 */
using UnityEngine;

public abstract class ISpiderPlugin : MonoBehaviour {

	public const int SOCIAL_PLATFORM_HUB = 1;
	public const int SOCIAL_PLATFORM_KAKAO = 2;
	public const int SOCIAL_PLATFORM_FACEBOOK = 3;

	/// <summary>
	/// Request kinds numbered 0 to 5; these are the values that arrive as paramRequestAPI in a
	/// response.
	/// </summary>
	public const int SPIDER_REGISTER = 0;
	public const int SPIDER_CANINPUTICODE = 1;
	public const int SPIDER_INPUTICODE = 2;
	public const int SPIDER_INVITEFRIEND = 3;
	public const int SPIDER_REQUESTREWARD = 4;
	public const int SPIDER_CONFIRMREWARD = 5;

	/// <summary>
	/// 0 and -1 are the general success and error values. Codes from -100 down are raised by the
	/// Unity plugin layer, and positive codes (1, and 100 to 108) come from the server API.
	/// </summary>
	public const int SPIDER_E_SUCCESS = 0;
	public const int SPIDER_E_ERROR = -1;

	// unity plugin.
	public const int SPIDER_E_NETWORK_CONNECTION_ERROR = -100;
	public const int SPIDER_E_SERVER_RESPONSE_ERROR = -101;
	public const int SPIDER_E_NOT_REGISTERED = -102;
	public const int SPIDER_E_INVALID_JSON = -103;

	// common, from spiderApi
	public const int SPIDER_E_UNKNOWN = 1;
	public const int SPIDER_E_DB_CONNECT_FAIL = 100;
	public const int SPIDER_E_INVALID_REQUEST = 101;
	public const int SPIDER_E_AUTH_FAIL = 102;
	public const int SPIDER_E_INVALID_EVENT = 103;
	public const int SPIDER_E_INVALID_ICODE = 104;
	public const int SPIDER_E_INVALID_USER = 105;
	public const int SPIDER_E_INVALID_DEVICE = 106;
	public const int SPIDER_E_UNREGISTERED_APPINFO = 107;
	public const int SPIDER_E_SYSTEM_ERROR = 108;

	public abstract void createPlugin();
	public abstract void register(string ecode, int platform, ISpiderCallback spiderCallback, string jsonString, object callbackParam);
	public abstract void canInputIcode(string ecode);
	public abstract void skipIcode(string ecode);
	public abstract void inputIcode(string ecode, string icode);
	public abstract void inviteFriend(string ecode, int friend_platform, string friendsJsonString);
	public abstract void requestReward(string ecode);
	public abstract void confirmReward(string ecode, string itemJsonString);

	public abstract void useTestServer();
	public abstract void setLogged(bool isEnable);
	
}

/// <summary>
/// Repeats the constants with the same values, so a received int can be cast to this enum for
/// readable comparisons.
/// </summary>
public enum SpiderErrorCode {
	SPIDER_E_SUCCESS = 0,
	SPIDER_E_ERROR = -1,

	// unity plugin.
	SPIDER_E_NETWORK_CONNECTION_ERROR = -100,
	SPIDER_E_SERVER_RESPONSE_ERROR = -101,
	PIDER_E_NOT_REGISTERED = -102,
	SPIDER_E_INVALID_JSON = -103,
	
	// common, from spiderApi
	SPIDER_E_UNKNOWN = 1,
	SPIDER_E_DB_CONNECT_FAIL = 100,
	SPIDER_E_INVALID_REQUEST = 101,
	SPIDER_E_AUTH_FAIL = 102,
	SPIDER_E_INVALID_EVENT = 103,
	SPIDER_E_INVALID_ICODE = 104,
	SPIDER_E_INVALID_USER = 105,
	SPIDER_E_INVALID_DEVICE = 106,
	SPIDER_E_UNREGISTERED_APPINFO = 107,
	SPIDER_E_SYSTEM_ERROR = 108,
}
