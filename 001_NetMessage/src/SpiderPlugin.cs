/*
 * Static front end to the Spider invite and reward plugin. Start creates the plugin, keeps this
 * component in ms_spiderPlugin and sets the platform code; each static request method forwards to
 * that instance. Replies come back through SpiderCallback.onSpiderResponse, which dispatches by
 * request type. The callbacks chain requests: an allowed code input submits the stored invite
 * code, and a successful input or invite requests rewards. The reward reply is split into sender
 * and receiver id lists for CNetwork.GAME_REQ_SPIDER_REWARD.
 */
using UnityEngine;
using System.Collections.Generic;

public class SpiderPlugin : DRATADEXSpiderPlugin
{
    private static string ms_myInviteCode = string.Empty;
 
	/// <summary>
	/// This is the code the player enters. CanInputIcodeCallBack submits it through InputIcode, so
	/// it must be set before CanInputIcode is called. It is separate from MyInviteCode, the
	/// player's own code.
	/// </summary>
	public static string InviteCode
	{
		get{return m_InviteCode;}
		set{m_InviteCode = value;}
	}
	
	/// <summary>
	/// RegisterCallback writes ms_myInviteCode directly, so that update skips this setter's log
	/// line.
	/// </summary>
	public static string MyInviteCode
	{
		get{return ms_myInviteCode;}
		set{ 
			Singleton<LogManager>.Instance.Log("Set MyInviteCode : " + value);
			ms_myInviteCode = value; 
		}
	}

    /// <summary>
    /// Start sets this to the component and resets it to null if initialization throws. Every
    /// static request method dereferences it, so they throw NullReferenceException if Start has not
    /// run or failed.
    /// </summary>
    private static SpiderPlugin ms_spiderPlugin = null;
    private static ISpiderCallback ms_spiderCallback;
    /// <summary>
    /// Platform code passed with every register call; SetPlatform sets it.
    /// </summary>
    private static int ms_platform = 0;
	private static string m_InviteCode = string.Empty;

	public static byte BYTE_SENDER = 1;
	public static byte BYTE_RECEIVER = 2;
	public static string STR_SENDER = "sender";

    /// <summary>
    /// Per-event reward id lists: SetRewardList fills them from request-reward replies and
    /// GetRewardList reads them back.
    /// </summary>
    public static DicRewardIdLists m_dicRewarIdList = new DicRewardIdLists();

    public static bool m_bReg = false;

    void Awake()
    {
        GameObject.DontDestroyOnLoad(this);
    }

    void Start()
    {
        try
        {
            Singleton<LogManager>.Instance.LogUnity("[les] SpiderPlugin init #1");
            createPlugin();
            setLogged(false);
 
            ms_spiderCallback = new SpiderCallback();
 
            // The instance is assigned only after the plugin and callback object are created, and
            // the catch clears it again. A failure part-way therefore leaves the static methods
            // without an instance.
            ms_spiderPlugin = this;
           
            SetPlatform();
        }
        catch(System.Exception e)
        {
            Singleton<LogManager>.Instance.LogError("[les] SpiderPlugin init error : " + e.ToString());
            ms_spiderPlugin = null;
        }
        Singleton<LogManager>.Instance.LogUnity("[les] SpiderPlugin init end");
    }

	/// platform type 설정 (reg, invite etc.)
	public static void SetPlatform()
	{
		// Hub maps to 1, Kakao to 2 and Facebook to 3, and anything else logs and falls back to 1.
		// BuildInfo.GetPlatformType returns only Hub or Max, so the code ends up 1 either way.
		switch(BuildInfo.GetPlatformType())
		{
        case ePlatformType.Hub: ms_platform = 1; break;
		case ePlatformType.Kakao: ms_platform = 2; break;
        case ePlatformType.Facebook: ms_platform = 3; break;
        default: Singleton<LogManager>.Instance.LogError( "SetPlatform >> unknown build type" ); ms_platform = 1; break;
        }
    
	}

    /// register
    public static void Register(string ecode, string jsonString, object callbackParam)
    {
        Singleton<LogManager>.Instance.LogUnity("SpiderPlugin >> Register");
        
        Singleton<LogManager>.Instance.LogUnity("ecode : " + ecode);
        Singleton<LogManager>.Instance.LogUnity("ms_platform : " + ms_platform);
        // Sends the ms_platform value set in Start and the shared SpiderCallback. The reply
        // arrives in onSpiderResponse as request type SPIDER_REGISTER.
        ms_spiderPlugin.register(ecode, ms_platform, ms_spiderCallback, jsonString, callbackParam);
    }


    /// can input icode
    public static void CanInputIcode(string ecode)
    {
        Singleton<LogManager>.Instance.LogUnity("SpiderPlugin >> CanInputIcode");
        Singleton<LogManager>.Instance.LogUnity("ecode : " + ecode);
        ms_spiderPlugin.canInputIcode(ecode);
    }

    /// skip icode
    public static void SkipIcode(string ecode)
    {
        Singleton<LogManager>.Instance.LogUnity("SpiderPlugin >> SkipIcode");
        ms_spiderPlugin.skipIcode(ecode);
    }

    /// input icode
    public static void InputIcode(string ecode, string icode)
    {
        Singleton<LogManager>.Instance.LogUnity("SpiderPlugin >> InputIcode");
        ms_spiderPlugin.inputIcode(ecode, icode);
    }

    /// invite
    public static void InviteFriend(string ecode, int friend_platform, string friendsJsonString)
    {
        Singleton<LogManager>.Instance.LogUnity("SpiderPlugin >> InviteFriend");
        ms_spiderPlugin.inviteFriend(ecode, friend_platform, friendsJsonString);
    }

    /// request reward
    public static void RequestReward(string ecode)
    {
        Singleton<LogManager>.Instance.LogUnity("SpiderPlugin >> RequestReward");
        ms_spiderPlugin.requestReward(ecode);
    }

    /// confirm reward
    public static void ConfirmReward(string ecode, string itemJsonString)
    {
        Singleton<LogManager>.Instance.LogUnity("SpiderPlugin >> ConfirmReward");
        Singleton<LogManager>.Instance.LogUnity("SpiderPlugin >> itemJsonString : " + itemJsonString);
        ms_spiderPlugin.confirmReward(ecode, itemJsonString);
    }



    public static string GetRegisterJsonString(string hub_uid, string hub_did, string fb_uid, string access_token)
    {
        // Null or empty inputs become empty strings and values are concatenated as they are. For
        // example, ("7", "d", null, "k") gives
        // {"hub_uid":"7","hub_did":"d","fb_uid":"","access_token":"k"}.
        if (string.IsNullOrEmpty(hub_uid)) hub_uid = string.Empty;
        if (string.IsNullOrEmpty(hub_did)) hub_did = string.Empty;
        if (string.IsNullOrEmpty(fb_uid)) fb_uid = string.Empty;
        if (string.IsNullOrEmpty(access_token)) access_token = string.Empty;
        return "{\"hub_uid\":\"" + hub_uid + "\",\"hub_did\":\"" + hub_did + "\",\"fb_uid\":\"" + fb_uid + "\",\"access_token\":\"" + access_token + "\"}";
    }

    public static string GetInviteJsonString(string hub_uid)
    {
        if (string.IsNullOrEmpty(hub_uid)) hub_uid = string.Empty;
        // Builds a one-element JSON array; a null id gives [""].
        return "[\"" + hub_uid.ToString() + "\"]";
    }

    public static string GetConfirmJsonString(List<string> ids)
    {
        // A null or empty list yields the literal none rather than an empty array.
        if (ids == null || ids.Count == 0) return "none";
        string str = "[";
        foreach (string id in ids)
        {
            str += "\"" + id + "\",";
        }
        // Drops the comma the loop leaves after the last id: for ids a and b, ["a","b", becomes
        // ["a","b"].
        str = str.Substring(0, str.Length - 1) + "]";
        Singleton<LogManager>.Instance.LogUnity("GetConfirmJsonString >> str : " + str);
        return str;
    }


    public static bool B_Reg
    { 
        get { return m_bReg;}
        set { m_bReg = value; }
    }

    public static void RegisterAll()
    {
        // The JSON is built once from LoginData's ids and session key, and every event is
        // registered with it.
        string json = GetRegisterJsonString(
            Singleton<LoginData>.Instance.uid.ToString(),
            Singleton<LoginData>.Instance.did.ToString(),
            Singleton<LoginData>.Instance.fbid.ToString(),
            Singleton<LoginData>.Instance.m_strSessionKey );

        List<SNSRewardInfo> infoList = Singleton<SNSRewardScriptMgr>.Instance.GetValidRewardInfoList();

        foreach (SNSRewardInfo info in infoList)
        {
            // Events with no code, or with the code None, are skipped; the rest are registered
            // with an empty callback parameter.
            if (string.IsNullOrEmpty(info.EventCode) || info.EventCode == "None") continue;
            Register(info.EventCode, json, string.Empty);
        }

    }

    public static void SetRewardList(string eCode, string param)
    {
        m_dicRewarIdList.SetRewardList(eCode, param);
    }

    public static List<string> GetRewardList(string eCode, byte type)
    {
        Singleton<LogManager>.Instance.LogUnity("GetRewardList >> eCode : " + eCode + " , type : " + type);
        // GetRList is called again for the size log and again for the result, each time with the
        // same arguments.
        if (m_dicRewarIdList.GetRList(eCode, type) != null)
        {
            Singleton<LogManager>.Instance.LogUnity("List size : " + m_dicRewarIdList.GetRList(eCode, type).Count);
        }
        return m_dicRewarIdList.GetRList(eCode, type);
    }

    #region class SpiderCallback
    class SpiderCallback : ISpiderCallback
    {
        #region interface ISpiderCallback
        public void onSpiderResponse(string paramString, int paramInt, int paramRequestAPI, object param, object callbackParam)
        {
            Singleton<LogManager>.Instance.Log("paramString(ecode) : " + paramString);
            Singleton<LogManager>.Instance.Log("paramInt(errorCode) : " + paramInt); 
            Singleton<LogManager>.Instance.Log("paramRequestAPI : " + paramRequestAPI); 
            Singleton<LogManager>.Instance.Log("param : " + param);
            Singleton<LogManager>.Instance.Log("callbackParam : " + callbackParam);

            // Unrecognised request types only show an error popup, and only when the error code is
            // nonzero.
            switch(paramRequestAPI)
            {
                case (int)SpiderAPIValue.SPIDER_REGISTER: // 0
                    RegisterCallback(paramString, paramInt, param, callbackParam);
                    break;
                 case (int)SpiderAPIValue.SPIDER_CAN_INPUT_I_CODE: // 1
                    CanInputIcodeCallBack(paramString, paramInt, param, callbackParam);
                    break;
				 case (int)SpiderAPIValue.SPIDER_SKIP_I_CODE: // 2
                    SkipIcodeCallback(paramString, paramInt, param, callbackParam);
                    break;
				case (int)SpiderAPIValue.SPIDER_INPUT_I_CODE: // 3
                    InputIcodeCallback(paramString, paramInt, param, callbackParam);
                    break;
				case (int)SpiderAPIValue.SPIDER_INVITE_FRIEND: // 4
                    InviteFriendCallback(paramString, paramInt, param, callbackParam);
                    break;
				case (int)SpiderAPIValue.SPIDER_REQUEST_REWARD: // 5
                    RequestRewardCallback(paramString, paramInt, param, callbackParam);
                    break;
				case (int)SpiderAPIValue.SPIDER_CONFIRM_REWARD: // 6
                    ConfirmRewardCallback(paramString, paramInt, param, callbackParam);
                    break;
                default:
                    ShowErrorPopup(paramInt);
                    break;
            }

        }
        #endregion

        void ShowErrorPopup(int paramInt)
        {
            // Zero is the success code and never shows a popup; every per-request callback also
            // checks for nonzero before calling here.
            if (paramInt == 0) return;

            switch (paramInt)
            {
                case (int)SpiderAPIValue.SPIDER_E_UNKNOWN:
                     new UI_PopupMessageBox(Singleton<LocalizedMgr>.Instance.GetLocalText("SPIDER_E_UNKNOWN")); break;
                case (int)SpiderAPIValue.SPIDER_E_DB_CONNECT_FAIL:
                     new UI_PopupMessageBox(Singleton<LocalizedMgr>.Instance.GetLocalText("SPIDER_E_DB_CONNECT_FAIL")); break;
                case (int)SpiderAPIValue.SPIDER_E_INVALID_REQUEST:
                     new UI_PopupMessageBox(Singleton<LocalizedMgr>.Instance.GetLocalText("SPIDER_E_INVALID_REQUEST")); break;
                case (int)SpiderAPIValue.SPIDER_E_AUTH_FAIL:
                     new UI_PopupMessageBox(Singleton<LocalizedMgr>.Instance.GetLocalText("SPIDER_E_AUTH_FAIL")); break;
                // This error uses a different localization key, while the others are looked up by
                // their own constant name.
                case (int)SpiderAPIValue.SPIDER_E_SERVER_REWARD_LIMIT:
                     new UI_PopupMessageBox(Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_996")); break;
                case (int)SpiderAPIValue.SPIDER_E_INVALID_USER:
                     new UI_PopupMessageBox(Singleton<LocalizedMgr>.Instance.GetLocalText("SPIDER_E_INVALID_USER")); break;
                case (int)SpiderAPIValue.SPIDER_E_UNREGISTERED_APPINFO:
                     new UI_PopupMessageBox(Singleton<LocalizedMgr>.Instance.GetLocalText("SPIDER_E_UNREGISTERED_APPINFO")); break;
                case (int)SpiderAPIValue.SPIDER_E_SYSTEM_ERROR:
                     new UI_PopupMessageBox(Singleton<LocalizedMgr>.Instance.GetLocalText("SPIDER_E_SYSTEM_ERROR")); break;
                case (int)SpiderAPIValue.SPIDER_E_INVALID_DEVICE:
                     new UI_PopupMessageBox(Singleton<LocalizedMgr>.Instance.GetLocalText("SPIDER_E_INVALID_DEVICE")); break;
                default:
                     // Unlisted codes show the raw number in the popup and are logged as errors.
                     new UI_PopupMessageBox("Spider : errorCode : " + paramInt);
                     Singleton<LogManager>.Instance.LogError("Undefined paramInt : " + paramInt);
                     break;
            }
        }

        void RegisterCallback(string paramString, int paramInt, object param, object callbackParam)
        {
            if (paramInt != 0) // error
            {
                ShowErrorPopup(paramInt);
                Singleton<LogManager>.Instance.LogError("RegisterCallback >> error code : " + paramInt);
            }
            else  // succeed            
            {
                SNSRewardInfo snsInfo = Singleton<SNSRewardScriptMgr>.Instance.GetSNSInviteInfo();
                
                // Only the invite event's register response carries this player's own invite code,
                // and a literal "null" from the native side is ignored. snsInfo is
                // null-checked here, as in CanInputIcodeCallBack.
                if (snsInfo != null && snsInfo.EventCode == paramString)
                {
                    if (param != null && param.ToString().ToUpper() != "null".ToUpper() && !string.IsNullOrEmpty(param.ToString()))
                    {
                        SpiderPlugin.ms_myInviteCode = param.ToString();
                        Singleton<LogManager>.Instance.LogUnity("Set myInviteCode : " + SpiderPlugin.ms_myInviteCode);
                    }
                }
            }
        }

        void CanInputIcodeCallBack(string paramString, int paramInt, object param, object callbackParam)
        {
            if (paramInt != 0) // error
            {
                ShowErrorPopup(paramInt);
                Singleton<LogManager>.Instance.LogError("CanInputIcodeCallBack >> error code : " + paramInt);
            }
            else
            {
                SNSRewardInfo snsInfo = Singleton<SNSRewardScriptMgr>.Instance.GetSNSInviteInfo();
                if (snsInfo != null)
                {
                    // Once the server allows input, the code stored in InviteCode is submitted for
                    // the invite event, and the reply lands in InputIcodeCallback.
                    SpiderPlugin.InputIcode(snsInfo.EventCode, SpiderPlugin.InviteCode);
                }
                else
                {
                    Singleton<LogManager>.Instance.LogError("null == SNSRewardScriptMgr.Instance.GetFBInviteInfo");
                }
            }
        }

        void SkipIcodeCallback(string paramString, int paramInt, object param, object callbackParam)
        {
            if (paramInt != 0) // error
            {
                ShowErrorPopup(paramInt);
                Singleton<LogManager>.Instance.LogError("SkipIcodeCallback >> error code : " + paramInt);
            }
        }

        void InputIcodeCallback(string paramString, int paramInt, object param, object callbackParam)
        {
            if (paramInt != 0) // error
            {
                ShowErrorPopup(paramInt);
                Singleton<LogManager>.Instance.LogError("InputIcodeCallback >> error code : " + paramInt);
            }
            else
            {
                // A successful code input leads to a reward request for the same event code, and
                // its reply goes to RequestRewardCallback.
                SpiderPlugin.RequestReward(paramString);
            }
        }

        void InviteFriendCallback(string paramString, int paramInt, object param, object callbackParam)
        {
            if (paramInt != 0) // error
            {
                ShowErrorPopup(paramInt);
                Singleton<LogManager>.Instance.LogError("InviteFriendCallback >> error code : " + paramInt);
            }
            else
            {
                // A successful friend invite also triggers a reward request for that event.
                SpiderPlugin.RequestReward(paramString);
            }
        }

        void RequestRewardCallback(string eCode, int errorCode, object jsonObject, object callbackParam)
        {
            if (errorCode != 0) // error
            {
                ShowErrorPopup(errorCode);
                Singleton<LogManager>.Instance.LogError("RequestRewardCallback >> error code : " + errorCode);
            }
            else
            {
                bool reward_count_exist = false;
                // The reply object is cast to string, so a non-string reply throws
                // InvalidCastException. It is stored first, and the sender and receiver lists are
                // then read back from it.
                SpiderPlugin.SetRewardList(eCode, (string)jsonObject);
                
                List<string> rRewardList = SpiderPlugin.GetRewardList(eCode, SpiderPlugin.BYTE_SENDER);
                List<string> rReceiverRewardList = SpiderPlugin.GetRewardList(eCode, SpiderPlugin.BYTE_RECEIVER);
                // Sender and receiver lists go out as separate requests, each only when non-empty.
                // For example, one sender id and no receiver ids sends only the BYTE_SENDER
                // request.
                if (rRewardList != null && rRewardList.Count != 0)
                {
                    reward_count_exist = true;
                    Singleton<LogManager>.Instance.Log("CNetwork.Instance.GAME_REQ_SPIDER_REWARD(SpiderPlugin.BYTE_SENDER, eCode, rRewardList)");
                    Singleton<CNetwork>.Instance.GAME_REQ_SPIDER_REWARD(SpiderPlugin.BYTE_SENDER, eCode, rRewardList);
                }
                if (rReceiverRewardList != null && rReceiverRewardList.Count != 0)
                {
                    reward_count_exist = true;
                    Singleton<LogManager>.Instance.Log("CNetwork.Instance.GAME_REQ_SPIDER_REWARD(SpiderPlugin.BYTE_RECEIVER, eCode, rRewardList)");
                    Singleton<CNetwork>.Instance.GAME_REQ_SPIDER_REWARD(SpiderPlugin.BYTE_RECEIVER, eCode, rReceiverRewardList);
                }
                
                // Neither list had ids, so nothing was sent to CNetwork.
                if (!reward_count_exist)
                {
                    Singleton<LogManager>.Instance.LogError("reward count is null or empty.");
                }
            }
        }

        void ConfirmRewardCallback(string paramString, int paramInt, object param, object callbackParam)
        {
            if (paramInt != 0) // error
            {
                ShowErrorPopup(paramInt);
                Singleton<LogManager>.Instance.LogError("ConfirmRewardCallback >> error code : " + paramInt);
            }
            else
            {
                // A successful confirmation only shows an OK message box; no reward state changes
                // here.
                CUtil.Instance.CreateMessageBoxOK(Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_995"), ConstEHeader.EHTYPE.EH_UNKNOWN);
            }
        }
    }
    #endregion
}
