using UnityEngine;
using gs;
using System.Collections.Generic;


using DRATADEXHub2Plugin;


public class HUB2 : MonoBehaviour
{
    public const string KEY_GUESTUID = "guestuid";
    public const string KEY_BINDUID = "binduid";
    public const string KEY_ACQUID = "acquid";

    public const string KEY_PLAYFIRST = "playfirst";

    public static string	ms_strIP		= string.Empty;
	public static string	ms_strPort		= string.Empty;
	public static string	username		= string.Empty;
    public static int       ms_iMessageCount = 1;

    //----------------------
    static bool m_bInit = false;
    public static bool m_bCheckGuest = false;
    static string m_strGuestID = string.Empty;

    public static string ms_InviteFBuid = string.Empty;

    private static Gui2ImgBtn ms_InviteBtn = null;
    private static string ms_strFBFeed = string.Empty;

    private static TexInfo m_DefaultUserText = null;

    public const long MIN_HUB_GUEST_UID = 90000000000;

    private System.Action m_FBLoginCallback = null;

    public static void ActiveCam(bool bShow)
    {
        Singleton<BGUIMgr>.Instance.ActiveCam(bShow);
        GuiManager.Instance.ActiveCam(bShow);
        CameraManager.Instance.ActiveMainCam(bShow);
    }


    void FBFriendListCallback(string strJSON)
    {
        Singleton<LogManager>.Instance.Log("[HUB_2_1] FBFriendListCallback");
        JSONObject obj = new JSONObject(strJSON);

        Singleton<LogManager>.Instance.LogUnity(obj.ToString());

        JSONObject userlist = obj.GetField("users");
        if ((null != userlist) && (null != userlist.list))
        {
            if (Singleton<LoginData>.Instance.fbuid == 0)
                DRATADEXHub.plugin.SocialRequest(SocialService.Facebook, SocialRequestType.RequestUserProfile, null, gameObject, "GetUserProfileWithRegisterCallback");
            else
                Singleton<CNetwork>.Instance.GAME_REQ_FACEBOOK_INVITE_REGIST(Singleton<LoginData>.Instance.fbuid);

            string msg = BuildInfo.GetInviteFriendMsg();
            string param = "{\"message\":\"" + msg + "\"}";
            DRATADEXHub.plugin.SocialRequest(SocialService.Facebook, SocialRequestType.InviteDialog, param, gameObject, "FriendInviteMessageCallback");
        }
    }

    void FriendListOpenActiveSesseionCallback(string strJSON)
    {
        Singleton<LogManager>.Instance.Log(strJSON);

        JSONObject obj = new JSONObject(strJSON);
        if (!obj.HasField("access_token") || string.IsNullOrEmpty(obj.GetField("access_token").str))
        {
            Singleton<LogManager>.Instance.LogError("FriendListOpenActiveSesseionCallback access_token null");
            return;            
        } 

        Singleton<LogManager>.Instance.Log("[HUB_2_1] FriendListOpenActiveSesseionCallback");
        int iRetCode = DRATADEXHub.plugin.SocialRequest(SocialService.Facebook, SocialRequestType.InvitationList, null, gameObject, "FBFriendListCallback");


    }

    void InviteFBFriendCallback(string strJSON)
    {
        JSONObject obj = new JSONObject(strJSON);

        if (obj.HasField("error_code") 
            && 0 == obj.GetField("error_code").n 
            && (null != obj.GetField("receivers"))
            && (null != obj.GetField("receivers").list)
            && 0 != obj.GetField("receivers").list.Count 
            && "NULL" != obj.GetField("receivers").list[0].ToString().ToUpper())
        {
            FriendHubData data = Singleton<FriendManager>.Instance.GetFBFriend(ms_InviteFBuid);
            Singleton<FriendManager>.Instance.SetHubFrinedReInviteTime(data);

            long lInviteUID = 0;
            if (!long.TryParse(obj.GetField("receivers").list[0].str, out lInviteUID))
                lInviteUID = 0;

            Singleton<CNetwork>.Instance.GAME_REQ_FACEBOOK_INVITE(lInviteUID);
            Singleton<CNetwork>.Instance.GAME_REQ_FRIENDS_INVITE_INFO();
            ms_InviteBtn.Enable = false;
            if (Singleton<FriendUIManager>.Instance.RootControl != null)
            {
                // 친구 관리 화면, 친구 추천 리스트 최신 상황을 반영한다.
                Singleton<FriendUIManager>.Instance.RootControl.Refresh();
            }
        }
        else
        {
            ms_InviteBtn.Enable = true;
        }
        ms_InviteBtn = null;
    }

    void FBFeedCallback(string strJSON)
    {
        JSONObject obj = new JSONObject(strJSON);
        Singleton<LogManager>.Instance.Log("FBFeedCallback: " + obj.print(false));
    }

    public static void RequestFBUserProfile()
    {
        Singleton<LogManager>.Instance.Log("RequestFBUserProfile");

        //----------------------
        GameObject obj = GameObject.Find("Hub2");

        //----------------------
        int iRetCode = DRATADEXHub.plugin.SocialRequest(SocialService.Facebook, SocialRequestType.RequestUserProfile, null, obj, "GetUserProfileCallback");
    }

    public static void RequestFBFeed(string strFeed)
    {
        Singleton<LogManager>.Instance.Log("RequestFBFeed[" + strFeed + "]");

        if (!Singleton<LoginData>.Instance.IsFacebookLogin()) return;

        ErrorCode eError = ErrorCode.HUB_UNKNOWN_ERROR;

        GameObject obj = GameObject.Find("Hub2");
        if (null != obj)
        {
            Singleton<LogManager>.Instance.Log("RequestFBFeed");

            Dictionary<string, string> temp_Dict = new Dictionary<string, string>();
            temp_Dict.Add("name", Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_268"));
            temp_Dict.Add("description", strFeed);

            temp_Dict.Add("link", Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_665"));
            temp_Dict.Add("text", Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_639"));
            temp_Dict.Add("picture", Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_1259"));

            JSONObject temp_JsonObj = new JSONObject(temp_Dict);
            eError = (ErrorCode)DRATADEXHub.plugin.SocialRequest(SocialService.Facebook, SocialRequestType.Share, temp_JsonObj.ToString(), obj, "FBFeedCallback");
        }
        else
        {
            Singleton<LogManager>.Instance.LogError("RequestFBFeed Error[null]");
        }

        if (eError != ErrorCode.HUB_SUCCESS)
        {
            Singleton<LogManager>.Instance.LogError("RequestFBFeed Error[" + eError.ToString() + "]");
        }
        else
        {    
            ms_strFBFeed = strFeed;
        }
    }

    public static void RequestFBFriend()
    {
        Singleton<LogManager>.Instance.Log("[HUB_2_1] RequestFBFriend");

        ErrorCode eError = ErrorCode.HUB_UNKNOWN_ERROR;

        GameObject obj = GameObject.Find("Hub2");
        if (null != obj)
        {
            Singleton<LogManager>.Instance.Log("RequestFBFriend");

            //----------------------
            if (Singleton<LoginData>.Instance.fbuid == 0)
            {
                DRATADEXHub.plugin.SocialRequest(SocialService.Facebook, SocialRequestType.RequestUserProfile, null, obj, "GetUserProfileWithRegisterCallback");
            }
            else
            {
                Singleton<CNetwork>.Instance.GAME_REQ_FACEBOOK_INVITE_REGIST(Singleton<LoginData>.Instance.fbuid);

                string msg = BuildInfo.GetInviteFriendMsg();
                string param = "{\"message\":\"" + msg + "\"}";

                eError = (ErrorCode)DRATADEXHub.plugin.SocialRequest(SocialService.Facebook, SocialRequestType.InviteDialog, param, obj, "FriendInviteMessageCallback");
            }

        }
        else
        {
            Singleton<LogManager>.Instance.LogError("RequestFBFriend Error[null]");
        }
    }

    public static void FBIsAuthorize()
    {
        GameObject obj = GameObject.Find("Hub2");

        if ((null != obj) && (!Singleton<LoginData>.Instance.IsFacebookAuthrize()))
        {
            DRATADEXHub.plugin.SocialRequest(SocialService.Facebook, SocialRequestType.IsAuthorized, null, obj, "IsFacebookAuthorize");
        }
    }

    void IsFacebookAuthorize(string strJSON)
    {
        JSONObject obj = new JSONObject(strJSON);
        Singleton<LogManager>.Instance.Log(obj.print());

        ErrorCode eError = ErrorCode.HUB_PARAMETER_ERROR;
        if (obj.HasField("error_code"))
        {
            eError = (ErrorCode)(int)obj.GetField("error_code").n;

            if (eError == ErrorCode.HUB_SUCCESS)
            {
                if (obj.HasField("is_authorized"))
                {
                    float setValue = obj.GetField("is_authorized").n;
                    if (setValue != 0)
                        DRATADEXHub.plugin.SocialRequest(SocialService.Facebook, SocialRequestType.RequestUserProfile, null, gameObject, "FBLoginCallBack");
                }

                UIManager.Instance.OnReflesh();
            }
        }        
    }

    public static void FBLogin(System.Action fbLoginCallback)
    {
        ErrorCode eError = ErrorCode.HUB_UNKNOWN_ERROR;

        GameObject obj = GameObject.Find("Hub2");

        if (null != obj)
        {
            var hub2 = obj.GetComponent<HUB2>();
            hub2.m_FBLoginCallback = fbLoginCallback;

            if (!Singleton<LoginData>.Instance.IsFacebookAuthrize())
            {
                DRATADEXHub.plugin.SocialRequest(SocialService.Facebook, SocialRequestType.RequestUserProfile, null, obj, "FBLoginCallBack");
            }
        }
    }

    public static void FBLogOut()
    {
        ErrorCode eError = ErrorCode.HUB_UNKNOWN_ERROR;

        GameObject obj = GameObject.Find("Hub2");
        if ((null != obj) && Singleton<LoginData>.Instance.IsFacebookAuthrize())
        {
            DRATADEXHub.plugin.SocialRequest(SocialService.Facebook, SocialRequestType.LogOut, null, obj, "FBLogOutCallBack");
        }        
    }

    void FBLogOutCallBack(string strJSON)
    {
        JSONObject obj = new JSONObject(strJSON);
        Singleton<LogManager>.Instance.Log(obj.print());        

        ErrorCode eError = ErrorCode.HUB_PARAMETER_ERROR;
        if (obj.HasField("error_code"))
        {
            eError = (ErrorCode)(int)obj.GetField("error_code").n;

            if (eError == ErrorCode.HUB_SUCCESS)
            {
                if (obj.HasField("result"))
                {
                    int result = (int)obj.GetField("result").n;

                    if (result == 1)
                    {
                        Singleton<LoginData>.Instance.fbuid = 0;
                    }
                }

                UIManager.Instance.OnReflesh();
            }            
        }
    }

    void FBLoginCallBack(string strJSON)
    {
        JSONObject obj = new JSONObject(strJSON);
        Singleton<LogManager>.Instance.Log("GetUserProfileWithRegister Callback : " + obj.print());

        ErrorCode eError = ErrorCode.HUB_SUCCESS;
        if (obj.HasField("error_code"))
        {
            eError = (ErrorCode)(int)obj.GetField("error_code").n;
        }

        if (eError != ErrorCode.HUB_SUCCESS)
        {
            return; 
        }

        if (obj.HasField("uid"))
        {
            Singleton<LoginData>.Instance.fbuid = long.Parse(obj.GetField("uid").str);
            UIManager.Instance.OnReflesh();
        }

        if (m_FBLoginCallback != null)
        {
            m_FBLoginCallback();
            m_FBLoginCallback = null;
        }        
    }

    public static void FBFriendInvite()
    {
        if (!Singleton<LoginData>.Instance.IsFacebookAuthrize())
        {
            return;
        }
        GameObject obj = GameObject.Find("Hub2");

        string msg = BuildInfo.GetInviteFriendMsg();
        string param = "{\"message\":\"" + msg + "\"}";

        DRATADEXHub.plugin.SocialRequest(SocialService.Facebook, SocialRequestType.InviteDialog, param, obj, "FriendInviteMessageCallback");
    }

    public static void FBSocialShare()
    {
        if ( !Singleton<LoginData>.Instance.IsFacebookAuthrize() )
            return;

        GameObject obj = GameObject.Find("Hub2");

        #region 소셜 포스팅 메시지
        JSONObject jsonObj = new JSONObject();

        jsonObj.AddField("name", "GolfStar");
        jsonObj.AddField("text", "GolfStar");
        jsonObj.AddField("description", "GolfStar");
        jsonObj.AddField("picture", "http://image.example/golfstarm/icon/FACEBOOK/FACEBOOK_FEED_1.png");

        string link = string.Empty;
        link = "http://m.link.example/r?c=9817";

        jsonObj.AddField("link", link);
        #endregion

        DRATADEXHub.plugin.SocialRequest(SocialService.Facebook, SocialRequestType.Share, jsonObj.ToString(), obj, "FBSocialShareCallBack");
    }

    public void FBSocialShareCallBack(string strJSON)
    {
        JSONObject obj = new JSONObject(strJSON);
        Singleton<LogManager>.Instance.Log(obj.print());

        ErrorCode eError = ErrorCode.HUB_PARAMETER_ERROR;
        Debug.LogError("SocialShareCallBack" + obj.ToString());
        if (obj.HasField("error_code"))
        {
            eError = (ErrorCode)(int)obj.GetField("error_code").n;
        }

        if (eError == ErrorCode.HUB_SUCCESS)
        {
            bool result = obj.GetField("result").b;
            if (result)
                Debug.LogError("SocialShareCallBack Result True");
        }
    }

    public static void RequestFBFriendInvite(string uid, Gui2ImgBtn Btn)
    {
        if (!Singleton<LoginData>.Instance.IsFacebookLogin()) return;

        ErrorCode eError = ErrorCode.HUB_UNKNOWN_ERROR;

        GameObject obj = GameObject.Find("Hub2");
        if (null != obj)
        {
            Singleton<LogManager>.Instance.Log("[HUB_2_1] RequestFBFriendInvite uid : " + uid);

            JSONObject jsonObj = new JSONObject(new Dictionary<string, string>()
            {
                { "to", uid.ToString() },
                { "message", string.Format( BuildInfo.GetInviteFriendMsg(), Singleton<RoomManager>.Instance.MyPlayer.m_strNick ) }
            });

            Singleton<LogManager>.Instance.Log("[HUB_2_1]jsonObject : " + jsonObj.print());

            eError = (ErrorCode)DRATADEXHub.plugin.SocialRequest(SocialService.Facebook, SocialRequestType.AppInvitation, jsonObj.ToString(), obj, "InviteFBFriendCallback");
        }
        else
        {
            Singleton<LogManager>.Instance.LogError("RequestFBFriendInvite Error[null]");
        }

        if (eError != ErrorCode.HUB_SUCCESS)
        {
            Singleton<LogManager>.Instance.LogError("RequestFBFriendInvite Error[" + eError.ToString() + "]");
        }
        else
        {
            ms_InviteFBuid = uid;
            ms_InviteBtn = Btn;
        }
    }

	
	//-----------------------------------------------




    public static void SaveGuestID()
    {
        PlayerPrefs.SetString(KEY_GUESTUID, m_strGuestID);
        PlayerPrefs.Save();
    }

    public static bool Init()
    {
        if (m_bInit) return true;

        Singleton<LogManager>.Instance.Log("Hub Init try");
        int iRetCode = DRATADEXHub.plugin.Initialize();
        Singleton<LogManager>.Instance.Log("Hub Init try2");
        if (iRetCode != (int)ErrorCode.HUB_SUCCESS)
        {
            if (iRetCode == (int)ErrorCode.HUB_E_INUSE)
            {
                Singleton<LogManager>.Instance.LogError("Init >> ErrorCode.HUB_E_INUSE!!");
            }
            else
            {
                Singleton<LogManager>.Instance.LogError("Hub Init Error: " + iRetCode);
                CUtil.Instance.CreateMessageBoxOK("Hub Init Error", ConstEHeader.EHTYPE.FORCE_DISCONNECT, null);
            }

            return false;
        }

        m_bInit = true;
        Singleton<LogManager>.Instance.Log("Hub Init Finish");

        return true;
    }

    public static void Logout()
    {
        ErrorCode eError = ErrorCode.HUB_UNKNOWN_ERROR;

        GameObject obj = GameObject.Find("Hub2");
        if ((null != obj) && (!Singleton<LoginData>.Instance.IsGuestLogin()))
        {
            int ret = DRATADEXHub.plugin.Logout(obj, string.Empty);
            if (ret != (int)ErrorCode.HUB_SUCCESS)
            {
                Singleton<LogManager>.Instance.LogError("Logout Error [" + ret.ToString() + "]");
            }            
        }
    }

    public static ErrorCode Request(string strType, string strCallBack, string strParam, ConstEHeader.EHTYPE eErrorEvent = ConstEHeader.EHTYPE.LOGIN_UI)
    {
        ErrorCode eError = ErrorCode.HUB_UNKNOWN_ERROR;

        GameObject obj = GameObject.Find("Hub2");
        if (null != obj)
        {
            Singleton<LogManager>.Instance.Log("Request[" + strType + " param:" + strParam + "]");
            eError = (ErrorCode)DRATADEXHub.plugin.AsyncRequest( strType, strParam, obj, strCallBack);
        }

        if (eError != ErrorCode.HUB_SUCCESS)
        {
            Singleton<LogManager>.Instance.LogError("Request Error [" + strType + " ErrorCode:" + eError.ToString()+"]");

            ShowErrorBox(eError, eErrorEvent);
			return eError;
        }

		return eError;
    }

    public static ErrorCode Request(string strType, string strCallBack, ConstEHeader.EHTYPE eErrorEvent = ConstEHeader.EHTYPE.LOGIN_UI)
    {
		return Request(strType, strCallBack, string.Empty, eErrorEvent);

    }

    // user/profile 를 호출합니다. 친구리스트, 게스트 유저등 아는 정보를 나타낼때 사용하도록 합니다.
    public static void RequestHUBUserProfile(List<long> kList, string strCallback)
    {
        bool bHasHUBUserList = false;
        foreach (long v in kList)
        {
            if (v < MIN_HUB_GUEST_UID)
            {
                bHasHUBUserList = true;
                break;
            }
        }
        
        if (kList.Count == 0 && bHasHUBUserList)
            return;

        string strParam = "{";

        if (Singleton<LoginData>.Instance.IsGuestLogin())
        {
            strParam += "\"guest_uid\":\"" + Singleton<LoginData>.Instance.uid + "\", \"did\":\"" + Singleton<LoginData>.Instance.did + "\",";
        }
        strParam += "\"uid_list\":[";
        bool bFirst = true;
        foreach (long v in kList)
        {
            if (v >= MIN_HUB_GUEST_UID) continue;

            if (bFirst)
                bFirst = false;
            else
                strParam += ",";

            strParam += "\"";
            strParam += v.ToString();
            strParam += "\"";
        }
        strParam += "]}";

        Singleton<LogMgrEX>.Instance.AddLog(string.Format("strCallBack : {0}", strCallback), "blocklist");
        Singleton<LogMgrEX>.Instance.AddLog(string.Format("strParam : {0}", strParam), "blocklist");

        HUB2.Request("users", strCallback, strParam);
    }

    public static void RequestShowDialog(string strURL)
    {
        if ( Singleton<LoginData>.Instance.IsGuestLogin() ) return;

        ErrorCode eError = ErrorCode.HUB_UNKNOWN_ERROR;

        GameObject obj = GameObject.Find("Hub2");
        if (null != obj)
        {
            eError = (ErrorCode)DRATADEXHub.plugin.ShowDialog(strURL, obj, "HubShowDialogCallback");
        }

        if (eError != ErrorCode.HUB_SUCCESS)
        {
            Singleton<LogManager>.Instance.LogError("RequestShowDialog Error [" + strURL + "]");
            ShowErrorBox(eError, ConstEHeader.EHTYPE.LOGIN_UI);
            return;
        }

        ActiveCam(false);

        ms_iMessageCount = 0;
        if (!Singleton<LoginData>.Instance.IsGuestLogin())		
            Request("user/me/notifications", "NotificationCallback", ConstEHeader.EHTYPE.LOGIN_UI);
    }

    void Start()
    {

    }

    public static void Update()
    {

    }

    void Awake()
    {
        Object.DontDestroyOnLoad(this);
    }

    public static bool TestAcquireUID()
    {
        //----------------- test
        string strAcqUID = PlayerPrefs.GetString(KEY_ACQUID, string.Empty);
        if (!string.IsNullOrEmpty(strAcqUID) && long.TryParse(strAcqUID, out Singleton<LoginData>.Instance.m_lNewAcqUID))
        {
            return true;
        }
        else
        {
            PlayerPrefs.SetString(KEY_ACQUID, string.Empty);
            return false;
        }
    }

    bool TryBind()
    {
        m_strGuestID = PlayerPrefs.GetString(KEY_GUESTUID, string.Empty);        
        Singleton<LoginData>.Instance.strAcqUID = PlayerPrefs.GetString(KEY_BINDUID, string.Empty);

        long lGuestUID = 0;
        long lAcqUID   = 0;
        if (long.TryParse(m_strGuestID, out lGuestUID) && long.TryParse(Singleton<LoginData>.Instance.strAcqUID, out lAcqUID))
        {
            CUtil.Instance.CreateMessageBoxWait(Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_355"));
            GuestBind(Singleton<LoginData>.Instance.strAcqUID, m_strGuestID);
            return true;
        }

        //----------------- test
        string strAcqUID = PlayerPrefs.GetString(KEY_ACQUID, string.Empty);
        if (!string.IsNullOrEmpty(strAcqUID) && long.TryParse(strAcqUID, out Singleton<LoginData>.Instance.m_lNewAcqUID))
        {
        }
        else
        {
            PlayerPrefs.SetString(KEY_ACQUID, string.Empty);
        }
        return false;
    }

    void DeviceRegisterdCallback(string strJSON)
    {
        JSONObject obj = new JSONObject(strJSON);
        Singleton<LogManager>.Instance.Log(obj.print());

        ErrorCode eError = ErrorCode.HUB_PARAMETER_ERROR;

        if (obj.HasField("error_code"))
        {
            eError = (ErrorCode)(int)obj.GetField("error_code").n;
        }

        if (eError == ErrorCode.HUB_SUCCESS)
        {
            m_strGuestID = PlayerPrefs.GetString(KEY_GUESTUID, string.Empty);
            //-------------------
            //it's for p2w
            if (obj.HasField("is_registered") && obj.GetField("is_registered").b)
            {
                Singleton<LoginProcManager>.Instance.AddMessage("LOGIN");
                eError = (ErrorCode)DRATADEXHub.plugin.Auth(this.gameObject, "LoginCallback");
                if (eError != ErrorCode.HUB_SUCCESS)
                {
                    Singleton<LogManager>.Instance.Log("HUB Login Fail");
                    Singleton<LoginProcManager>.Instance.AddMessage("LOGIN_FAIL");
                    ShowErrorBox(eError, ConstEHeader.EHTYPE.FORCE_DISCONNECT, (obj.HasField("error_msg") ? obj.GetField("error_msg").str : string.Empty) );
                }
                else
                {
                    ActiveCam(false);
                }
                return;
            }

            if (TryBind())
            {
                return;
            }

            //it's for other country
            if (string.IsNullOrEmpty(m_strGuestID))
            {
                long ui;

                string countryCode = Singleton<ConnectMgr>.Instance.GetCountryCode();
                string liveCountry = TIME_ZONE_CODE.PEOPLES_REPUBLIC_OF_CHINA;
                bool isLiveCountry = countryCode.Equals(liveCountry);
                if (isLiveCountry)
                {
                    // 게스트 생성
                    Singleton<LoginProcManager>.Instance.AddMessage("LOGIN");
                    eError = (ErrorCode)DRATADEXHub.plugin.Auth(this.gameObject, "LoginCallback");
                    if (eError != ErrorCode.HUB_SUCCESS)
                    {
                        Singleton<LogManager>.Instance.Log("HUB Login Fail");
                        Singleton<LoginProcManager>.Instance.AddMessage("LOGIN_FAIL");
                        ShowErrorBox(eError, ConstEHeader.EHTYPE.FORCE_DISCONNECT, (obj.HasField("error_msg") ? obj.GetField("error_msg").str : string.Empty));
                    }
                    else
                    {
                        ActiveCam(false);
                    }
                    return;
                }
                else
                {
                    // 게스트 생성
                    PlayerPrefs.SetString(KEY_GUESTUID, string.Empty);
                    Singleton<LogManager>.Instance.Log("APP_ID[" + DRATADEXHub.APP_ID + " INDEX:" + DRATADEXHub.GAME_INDEX + " TEST:" + DRATADEXHub.USE_TEST_SERVER + "]");
                    HUB2.Request("guest/create", "GuestCreateCallback", ConstEHeader.EHTYPE.FORCE_DISCONNECT);
                    Singleton<LoginProcManager>.Instance.AddMessage("GUEST_CREATE");
                }
            }
            else
            {                
                long ui;
                if (!long.TryParse(m_strGuestID, out ui))
                {
                    new UI_MessageBoxGuestError("uid parsing failed");
                    return;
                }

                // 게스트 로그인
                {
                    Singleton<LogManager>.Instance.Log("guest/auth[" + m_strGuestID + "]");
                    HUB2.Request("guest/auth", "GuestLoginCallback", "{\"guest_uid\":" + m_strGuestID + "}", ConstEHeader.EHTYPE.FORCE_DISCONNECT);
                    Singleton<LoginProcManager>.Instance.AddMessage("GUEST_AUTH");
                }
            }
        }
        else
        {	
			if (obj.HasField("error_msg")) Singleton<LogManager>.Instance.Log(obj.GetField("error_msg").str);
            Singleton<LoginProcManager>.Instance.AddMessage("DEVICE_CHECK_FAIL");
			ShowErrorBox(eError, ConstEHeader.EHTYPE.FORCE_DISCONNECT, (obj.HasField("error_msg") ? obj.GetField("error_msg").str : string.Empty) );
			return;
        }
        
    }

    void RequestCallback(string strJSON)
    {
        JSONObject obj = new JSONObject(strJSON);
        Singleton<LogManager>.Instance.Log(obj.print());
    }

    void LoginCallback(string strJSON)
    {
        Singleton<LogManager>.Instance.Log("LoginCallback Enter[" + strJSON + "]");

        ActiveCam(true);

        JSONObject obj = new JSONObject(strJSON);
        Singleton<LogManager>.Instance.Log(obj.print());

        ErrorCode eError = ErrorCode.HUB_PARAMETER_ERROR;
        if (obj.HasField("error_code"))
        {
            eError = (ErrorCode)(int)obj.GetField("error_code").n;
        }

        if (eError == ErrorCode.HUB_SUCCESS)
        {
            if (!obj.HasField("uid") || !obj.HasField("did") || !obj.HasField("sessionkey"))
            {
                Singleton<LogManager>.Instance.Log("Login JSON Error");
                new UI_MessageBoxGuestError("Login JSON Error");

                Singleton<LoginProcManager>.Instance.AddMessage("LOGIN_FAIL");
                return;
            }            

            Singleton<LoginProcManager>.Instance.AddMessage("LOGIN_COMPETE");

            Singleton<LoginData>.Instance.SetID(obj.GetField("uid").str, obj.GetField("did").str, obj.GetField("sessionkey").str);
            // the hub's own sign-in is a member's, whoever was signed in before
            Singleton<LoginData>.Instance.guestlogin = 0;
            Singleton<CNetwork>.Instance.ReconnectServer(CNetwork.SERVER_TYPE_AUTH);
            TuneScript.SetUserID(Singleton<LoginData>.Instance.did.ToString());
            SingularScript.SetUserID(Singleton<LoginData>.Instance.uid.ToString());

            MercuryPlugin.Show(Singleton<LoginData>.Instance.uid, (int)MercuryPlugin.MercuryView.Position.IGNRORE, string.Empty);
            MercuryPlugin.SetUserID(obj.GetField("uid").str);
            Singleton<LogManager>.Instance.Log( "LoginCallback >> uid : " + obj.GetField("uid").str );
            DRATADEXOfferwallScripts.Init(obj.GetField("uid").str);
            Singleton<AdwaysMgr>.Instance.SetConfigure( Partytrack.ClientID, obj.GetField( "uid" ).str );
		}
        else
        {
            if (obj.HasField("error_msg")) Singleton<LogManager>.Instance.Log(obj.GetField("error_msg").str);

            switch ( eError )
            {
                case ErrorCode.HUB_NOT_AUTHORIZED:
                {
					CSceneMgr.Instance.UIEvent(ConstEHeader.EHTYPE.FORCE_DISCONNECT, string.Empty);
                }
                break;
				default:
				{
					ShowErrorBox(eError, ConstEHeader.EHTYPE.FORCE_DISCONNECT, (obj.HasField("error_msg") ? obj.GetField("error_msg").str : string.Empty) );
				}
				break;
            }
            Singleton<LoginProcManager>.Instance.AddMessage("LOGIN_FAIL");
			return;
        }

    }

    void UserMeCallback(string strJSON)
    {
        JSONObject obj = new JSONObject(strJSON);
        Singleton<LogManager>.Instance.Log(obj.print());
        Debug.Log("UserMeCallback");

        ErrorCode eError = ErrorCode.HUB_PARAMETER_ERROR;
        if (obj.HasField("error_code"))
        {
            eError = (ErrorCode)(int)obj.GetField("error_code").n;
        }

        if (eError != ErrorCode.HUB_SUCCESS)
        {
            Singleton<LogManager>.Instance.LogError(eError.ToString());
            return;
        }

        //----------------------------- set national
        if (obj.HasField("country"))
        {
            Singleton<RoomManager>.Instance.MyPlayer.m_strNatinalCode = obj.GetField("country").str;
        }

        //----------------------------- facebook friend
        bool bFacebookUser = Singleton<LoginData>.Instance.IsFacebookLogin();

        Singleton<LoginData>.Instance.fbid = 0;
        if (obj.HasField("fbid"))
        {            
            long.TryParse(obj.GetField("fbid").str, out Singleton<LoginData>.Instance.fbid);
            if (Singleton<LoginData>.Instance.fbid != 0) RequestFBUserProfile();
        }

        Debug.Log("UserMeCallback LoginData.Instance.IsGuestLogin() : " + (Singleton<LoginData>.Instance.IsGuestLogin() ? "true" : "false" ));
        Debug.Log("UserMeCallback CSceneMgr.Instance.CurrentScene.SceneResourceName : " + CSceneMgr.Instance.CurrentScene.SceneResourceName );
        if ( !Singleton<LoginData>.Instance.IsGuestLogin() && CSceneMgr.Instance.CurrentScene.SceneResourceName != "Login")
        {
            //------------------------------ 게임서버에 친구 로그인 여부 확인
            Debug.Log("UserMeCallback bFacebookUser : " + (bFacebookUser ? "true" : "false" ));
            Debug.Log("UserMeCallback IsFacebookLogin : " + (Singleton<LoginData>.Instance.IsFacebookLogin() ? "true" : "false" ));
            if (bFacebookUser != Singleton<LoginData>.Instance.IsFacebookLogin())
            {
                Singleton<LogManager>.Instance.Log("HUB Call back checked : UserMeCallback, request friend info to game server[SceneName:"
                                                    + CSceneMgr.Instance.CurrentScene.SceneResourceName+"]");
                Singleton<CNetwork>.Instance.GAME_REQ_FRIENDS_INFO();
            }
        }

        UIManager.Instance.OnReflesh();
    }    

    void NotificationCallback(string strJSON)
    {
        JSONObject obj = new JSONObject(strJSON);
        Singleton<LogManager>.Instance.Log(obj.print());

        ErrorCode eError = ErrorCode.HUB_PARAMETER_ERROR;
        if (obj.HasField("error_code"))
        {
            eError = (ErrorCode)(int)obj.GetField("error_code").n;
        }

        if (eError != ErrorCode.HUB_SUCCESS)
        {
            Singleton<LogManager>.Instance.LogError(eError.ToString());
            return;
        }

        int iCount = 0;
        if (obj.HasField("new_messages"))
        {
            iCount += (int)obj.GetField("new_messages").n;
        }

        if (obj.HasField("new_friend_count"))
        {
            iCount += (int)obj.GetField("new_friend_count").n;
        }

        if (obj.HasField("new_friend_request"))
        {
            iCount += (int)obj.GetField("new_friend_request").n;
        }
        ms_iMessageCount = iCount;
    }

    void HubShowDialogCallback(string strJSON)
    {
        JSONObject obj = new JSONObject(strJSON);

        ActiveCam(true);

        if (!Singleton<LoginData>.Instance.IsGuestLogin())
        {
            HUB2.Request("user/me", "UserMeCallback");		//hubBtn
        }
    }

    void HubFriendListCallback(string strJSON)
    {
        Singleton<LogMgrEX>.Instance.AddLog(string.Format("[HUBFRIEND]==========================="), "HUBFRIEND");
        Singleton<LogMgrEX>.Instance.AddLog(strJSON, "HUBFRIEND");
        Singleton<LogMgrEX>.Instance.AddLog(string.Format("======================================"), "HUBFRIEND");

        JSONObject obj = new JSONObject(strJSON);
        Singleton<LogManager>.Instance.Log(obj.print());

        ErrorCode eError = ErrorCode.HUB_PARAMETER_ERROR;
        if (obj.HasField("error_code"))
        {
            eError = (ErrorCode)(int)obj.GetField("error_code").n;
        }

        if (eError != ErrorCode.HUB_SUCCESS)
        {
			ShowErrorBox(eError, ConstEHeader.EHTYPE.LOGIN_UI, (obj.HasField("error_msg") ? obj.GetField("error_msg").str : string.Empty) );
            return;
        }

        FriendHubData friendData = null;
        // 기 친구정보 삭제
        Singleton<FriendManager>.Instance.ClearHUBList(FriendHubData.TYPE_FRIEND.FRIEND_TYPE_HUB);

        JSONObject friendList = obj.GetField("friend_list");
        if ((null != friendList) && (null != friendList.list))
        {
            int nFriendCount = 0;
            foreach (JSONObject json in friendList.list)
            {
                long lUID = 0;
                if (!(json.HasField("uid") && long.TryParse(json.GetField("uid").str, out lUID)))
                    continue;

                if (json.HasField("country"))
                {
                    Singleton<FriendManager>.Instance.SetFriendProf(lUID, json.GetField("country").str);
                }

                friendData = new FriendHubData(lUID, json, FriendHubData.TYPE_FRIEND.FRIEND_TYPE_HUB);                
                Singleton<FriendManager>.Instance.AddHUBFriend(friendData);

                if (2500 <= ++nFriendCount)
                    break;
            }
        }
    }

    public void HUBTourUserListProfCallback(string strJSON)
    {
        JSONObject obj = new JSONObject(strJSON);
        Singleton<LogManager>.Instance.Log(obj.print());

        ErrorCode eError = ErrorCode.HUB_PARAMETER_ERROR;
        if (obj.HasField("error_code"))
        {
            eError = (ErrorCode)(int)obj.GetField("error_code").n;
        }

        if (eError != ErrorCode.HUB_SUCCESS)
        {
            return;
        }

        JSONObject user_list = obj.GetField("user_list");
        if ((null != user_list) && (null != user_list.list))
        {
            foreach (JSONObject json in user_list.list)
            {
                long lUID = 0;
                if (!(json.HasField("uid") && long.TryParse(json.GetField("uid").str, out lUID)))
                    continue;

                if (json.HasField("country"))
                {
                    Singleton<TourManager>.Instance.SetTourPlayerProfil(lUID, json.GetField("country").str);
                }

                if (json.HasField("picture"))
                {
                    Singleton<HubProfileTexMgr>.Instance.ResetUrl(lUID, json.GetField("picture").str);
                    TaiManager.Instance.LoadHubImg(lUID);
                }				                
            }
        }
		
    }

    public void HUBWorldRankUserListProfCallback(string strJSON)
    {
		JSONObject obj = new JSONObject(strJSON);
		Singleton<LogManager>.Instance.Log(obj.print());
	
		ErrorCode eError = ErrorCode.HUB_PARAMETER_ERROR;
		if (obj.HasField("error_code"))
		{
			eError = (ErrorCode)(int)obj.GetField("error_code").n;
		}
	
		if (eError != ErrorCode.HUB_SUCCESS)
		{
			return;
		}
	
		JSONObject user_list = obj.GetField("user_list");
		if ((null != user_list) && (null != user_list.list))
		{
			foreach (JSONObject json in user_list.list)
			{
                long lUID = 0;
                if (!(json.HasField("uid") && long.TryParse(json.GetField("uid").str, out lUID)))
                    continue;

				if (json.HasField("country"))
				{
					Singleton<WorldRankManager>.Instance.SetWorldRankPlayerProfile(lUID, json.GetField("country").str);
				}
	
				if (json.HasField("picture"))
				{
					Singleton<HubProfileTexMgr>.Instance.ResetUrl(lUID, json.GetField("picture").str);
					TaiManager.Instance.LoadHubImg(lUID);
				}				   
			}
		}
    }

    public void HUBFriendListProfCallback(string strJSON)
    {
        Singleton<LogManager>.Instance.Log("HUBFriendListProfCallback:" + strJSON);

        JSONObject obj = new JSONObject(strJSON);
        Singleton<LogManager>.Instance.Log(obj.print());

        ErrorCode eError = ErrorCode.HUB_PARAMETER_ERROR;
        if (obj.HasField("error_code"))
        {
            eError = (ErrorCode)(int)obj.GetField("error_code").n;
        }

        if (eError != ErrorCode.HUB_SUCCESS)
        {
            return;
        }

        JSONObject user_list = obj.GetField("user_list");
        if ((null != user_list) && (null != user_list.list))
        {
            foreach (JSONObject json in user_list.list)
            {
                long lUID = 0;
                if (!(json.HasField("uid") && long.TryParse(json.GetField("uid").str, out lUID)))
                    continue;

                if (json.HasField("country"))
                {
                    Singleton<FriendManager>.Instance.SetFriendProf(lUID, json.GetField("country").str);
                }

                if (json.HasField("picture"))
                {
                    Singleton<HubProfileTexMgr>.Instance.ResetUrl(lUID, json.GetField("picture").str);
                    TaiManager.Instance.LoadHubImg(lUID);
                }
            }
        }
    }

    public void HubUpdateCallback(string json)
    {
        Singleton<LogMgrEX>.Instance.AddLog(string.Format("HubUpdateCallback<json> : {0}", json), "blocklist");
        JSONObject obj = new JSONObject(json);
        ErrorCode eError = ErrorCode.HUB_PARAMETER_ERROR;
        Singleton<LogMgrEX>.Instance.AddLog(string.Format("HubUpdateCallback <0>"), "blocklist");
        if (obj.HasField("error_code"))
        {
            eError = (ErrorCode)(int)obj.GetField("error_code").n;
        }

        if (eError != ErrorCode.HUB_SUCCESS)
        {
            return;
        }
        Singleton<LogMgrEX>.Instance.AddLog(string.Format("HubUpdateCallback <1>"), "blocklist");
        JSONObject user_list = obj.GetField("user_list");
        if ((null != user_list) && (null != user_list.list))
        {
            long lUID = 0;
            List<long> uids = new List<long>();
            foreach (JSONObject jsonItem in user_list.list)
            {
                lUID = 0;
                Singleton<LogMgrEX>.Instance.AddLog(string.Format("start foreach"), "default");
                if (null == jsonItem) continue;

                if (!(jsonItem.HasField("uid") && jsonItem.HasField("id")))
                {
                    Singleton<LogManager>.Instance.LogError("data error : " + jsonItem.print());
                    Singleton<LogMgrEX>.Instance.AddLog(string.Format("foreach AAA : {0}", jsonItem.print()), "default");
                    continue;
                }

                if (string.IsNullOrEmpty(jsonItem.GetField("uid").str))
                {
                    Singleton<LogMgrEX>.Instance.AddLog(string.Format("foreach uid is NullOrEmpty"), "default");
                    continue;
                }

                if (long.TryParse(jsonItem.GetField("uid").str, out lUID))
                {
                    Singleton<HubProfileTexMgr>.Instance.ResetID(lUID, jsonItem.GetField("id").str);
                    Singleton<LogMgrEX>.Instance.AddLog(string.Format("foreach uid ok : {0}", lUID), "default");
                }                  
                else
                {
                    Singleton<LogManager>.Instance.LogError("uid parse error : " + jsonItem.print());
                    Singleton<LogMgrEX>.Instance.AddLog(string.Format("foreach uid error : {0}", jsonItem.print()), "default");
                    continue;
                }
                if (jsonItem.HasField("country"))
                {
                    Singleton<HubProfileTexMgr>.Instance.ResetCountry(lUID, jsonItem.GetField("country").str);
                }
                if (jsonItem.HasField("picture"))
                {
                    Singleton<HubProfileTexMgr>.Instance.ResetUrl(lUID, jsonItem.GetField("picture").str);
                    TaiManager.Instance.LoadHubImg(lUID);
                }
                Singleton<LogMgrEX>.Instance.AddLog(string.Format("foreach end uid : {0}", lUID), "default");
                uids.Add(lUID);
            }
            Singleton<LogMgrEX>.Instance.AddLog(string.Format("HubUpdateCallback<uids.Count> : {0}", uids.Count), "blocklist");
            for (int i = 0; i < uids.Count; ++i)
            {
                Singleton<LogMgrEX>.Instance.AddLog(string.Format("HubUpdateCallback <uid> : {0}", uids[i]), "blocklist");
            }
            if (uids.Count > 0)
            {
                // HUB Info(photo, ID)를 다 모은 후 On으로 설정해 준다.
                Singleton<HubProfileTexMgr>.Instance.RcvHubProfile(uids);
            }            
            Singleton<LogMgrEX>.Instance.AddLog(string.Format("HubUpdateCallback End <XXXX>"), "blocklist");
        }
        Singleton<LogMgrEX>.Instance.AddLog(string.Format("HubUpdateCallback End <UUUUU>"), "blocklist");
    }

    public void HUBDeletedFriendListProfCallback(string strJSON)
    {
        JSONObject obj = new JSONObject(strJSON);

        ErrorCode eError = ErrorCode.HUB_PARAMETER_ERROR;
        if (obj.HasField("error_code"))
        {
            eError = (ErrorCode)(int)obj.GetField("error_code").n;
        }

        if (eError != ErrorCode.HUB_SUCCESS)
        {
            return;
        }

        JSONObject user_list = obj.GetField("user_list");
        if ((null != user_list) && (null != user_list.list))
        {
            long lUID = 0;
            string UserID = string.Empty;

            foreach (JSONObject json in user_list.list)
            {
                Singleton<LogManager>.Instance.LogUnity("-------------------------------------------------------------------");
                lUID = 0;
                UserID = string.Empty;

                if (!(json.HasField("uid") && json.HasField("id")))
                {
                    Singleton<LogManager>.Instance.LogError("data error : " + json.print());
                    continue;
                }

                long.TryParse(json.GetField("uid").str, out lUID);
                UserID = json.GetField("id").str;

                //---------- Deleted 리스트를 만든다.
                FriendData friendInfo = new FriendData();
                friendInfo.uid = lUID;
                friendInfo.strUserNick = UserID;

                Singleton<DeletedFriendMgr>.Instance.SetDeletedFriendInfo(friendInfo);

                Singleton<LogManager>.Instance.LogUnity("uid : " + lUID);
                Singleton<LogManager>.Instance.LogUnity("id : " + UserID);

                if (json.HasField("picture"))
                {
                    Singleton<HubProfileTexMgr>.Instance.ResetUrl(lUID, json.GetField("picture").str);
                    TaiManager.Instance.LoadHubImg(lUID);
                }
            }
        }
    }

    public void HUBImgUrlUpdataCallback(string strJSON)
    {
        JSONObject obj = new JSONObject(strJSON);
        Singleton<LogManager>.Instance.Log(obj.print());

        ErrorCode eError = ErrorCode.HUB_PARAMETER_ERROR;
        if (obj.HasField("error_code"))
        {
            eError = (ErrorCode)(int)obj.GetField("error_code").n;
        }

        if (eError != ErrorCode.HUB_SUCCESS)
        {
            return;
        }
        
        long lUID = 0;
        if (!(obj.HasField("uid") && long.TryParse(obj.GetField("uid").str, out lUID)))
            return;

        if (obj.HasField("picture"))
        {
            Singleton<HubProfileTexMgr>.Instance.ResetUrl(lUID, obj.GetField("picture").str);
            TaiManager.Instance.LoadHubImg(lUID);
        }
    }

    public void HUBWorldRankingListCallback(string strJSON)
    {
        JSONObject obj = new JSONObject(strJSON);

        ErrorCode eError = ErrorCode.HUB_PARAMETER_ERROR;
        if (obj.HasField("error_code"))
        {
            eError = (ErrorCode)(int)obj.GetField("error_code").n;
        }

        if (eError != ErrorCode.HUB_SUCCESS)
        {
            return;
        }

        JSONObject user_list = obj.GetField("user_list");
        if ((null != user_list) && (null != user_list.list))
        {
            foreach (JSONObject json in user_list.list)
            {
                long lUID = 0;
                if (!(json.HasField("uid") && long.TryParse(json.GetField("uid").str, out lUID)))
                    continue;

                if (json.HasField("country"))
                {
                    Singleton<PvPRankMgr>.Instance.SetNational(lUID, json.GetField("country").str);
                }
            }
        }
    }

    public void HUBGuildMemberListProfCallback(string strJSON)
    {
        JSONObject obj = new JSONObject(strJSON);

        ErrorCode eError = ErrorCode.HUB_PARAMETER_ERROR;
        if (obj.HasField("error_code"))
        {
            eError = (ErrorCode)(int)obj.GetField("error_code").n;
        }

        if (eError != ErrorCode.HUB_SUCCESS)
        {
            return;
        }

        JSONObject user_list = obj.GetField("user_list");
        if ((null != user_list) && (null != user_list.list))
        {
            foreach (JSONObject json in user_list.list)
            {
                long lUID = 0;
                if (!(json.HasField("uid") && long.TryParse(json.GetField("uid").str, out lUID)))
                    continue;

                if (json.HasField("country"))
                {
                    Singleton<GuildManager>.Instance.SetNational(lUID, json.GetField("country").str);
                }
            }
        }
    }

    public void HUBFriendProfCallback(string strJSON)
    {
        JSONObject obj = new JSONObject(strJSON);
        Singleton<LogManager>.Instance.Log(obj.print());

        ErrorCode eError = ErrorCode.HUB_PARAMETER_ERROR;
        if (obj.HasField("error_code"))
        {
            eError = (ErrorCode)(int)obj.GetField("error_code").n;
        }

        if (eError != ErrorCode.HUB_SUCCESS)
        {
            return;
        }

        long lUID = 0;
        if (!(obj.HasField("uid") && long.TryParse(obj.GetField("uid").str, out lUID)))
            return;

        if (obj.HasField("country"))
        {
            Singleton<FriendManager>.Instance.SetFriendProf(lUID, obj.GetField("country").str);
        }
    }

    public void HUBServerAlarmCallback(string strJSON)
    {
        JSONObject obj = new JSONObject(strJSON);
        Singleton<LogManager>.Instance.Log(obj.print());

        ErrorCode eError = ErrorCode.HUB_PARAMETER_ERROR;
        if (obj.HasField("error_code"))
        {
            eError = (ErrorCode)(int)obj.GetField("error_code").n;
        }

        if (eError != ErrorCode.HUB_SUCCESS)
        {
			ShowErrorBox(eError, ConstEHeader.EHTYPE.LOGIN_UI, (obj.HasField("error_msg") ? obj.GetField("error_msg").str : string.Empty) );
            return;
        }

        if (obj.HasField("country"))
        {
            Singleton<ServerAlarmMgr>.Instance.SetUserInfo(obj.GetField("country").str);
        }
    }

    public void HUBRoomProfCallback(string strJSON)
    {
        JSONObject obj = new JSONObject(strJSON);
        Singleton<LogManager>.Instance.Log(obj.print());

        ErrorCode eError = ErrorCode.HUB_PARAMETER_ERROR;
        if (obj.HasField("error_code"))
        {
            eError = (ErrorCode)(int)obj.GetField("error_code").n;
        }

        if (eError != ErrorCode.HUB_SUCCESS)
        {
            return;
        }

        if (!(obj.HasField("id") && obj.HasField("country"))) return;
        
        NetPlayerBase pNetPlayer = Singleton<RoomManager>.Instance.GetPlayerByLoginId(obj.GetField("id").str);
        if (null != pNetPlayer)
        {
            pNetPlayer.m_strNatinalCode = obj.GetField("country").str;		
        }

        pNetPlayer = Singleton<CustomConpetitionRoomManager>.Instance.GetPlayerByLoginId(obj.GetField("id").str);
        if (null != pNetPlayer)
        {
            pNetPlayer.m_strNatinalCode = obj.GetField("country").str;		
        }

    }

	public void HUBRoomGalleryProfCallback(string strJSON)
	{
		JSONObject obj = new JSONObject(strJSON);
		Singleton<LogManager>.Instance.Log(obj.print());

		ErrorCode eError = ErrorCode.HUB_PARAMETER_ERROR;
		if (obj.HasField("error_code"))
		{
			eError = (ErrorCode)(int)obj.GetField("error_code").n;
		}

		if (eError != ErrorCode.HUB_SUCCESS)
		{
			return;
		}

		if (!(obj.HasField("id") && obj.HasField("country"))) return;

		NetPlayerBase pNetPlayer = Singleton<RealRoomManager>.Instance.GetGalleryByLoginId(obj.GetField("id").str);
		if (null != pNetPlayer)
		{
			pNetPlayer.m_strNatinalCode = obj.GetField("country").str;		
		}

		pNetPlayer = Singleton<CustomConpetitionRoomManager>.Instance.GetGalleryByLoginId(obj.GetField("id").str);
		if (null != pNetPlayer)
		{
			pNetPlayer.m_strNatinalCode = obj.GetField("country").str;		
		}
	}

    public void GetUserProfileCallback(string strJSON)
    {
        JSONObject json = new JSONObject(strJSON);
        Singleton<LogManager>.Instance.Log("GetUserProfile Callback : " + json.print());

        ErrorCode eError = ErrorCode.HUB_SUCCESS;
        if (json.HasField("error_code"))
        {
            eError = (ErrorCode)(int)json.GetField("error_code").n;
        }

        if (eError != ErrorCode.HUB_SUCCESS)
        {
            return;
        }

        if (json.HasField("uid"))
        {
            Singleton<LoginData>.Instance.fbuid = long.Parse(json.GetField("uid").str);

            //새로 추가 될수 있으므로 hub 리스트 전체 다시 받아오자
            HUB2.Request("friends", "HubFriendListCallback");

            if (!string.IsNullOrEmpty(BuildInfo.s_Instance.MyloginID))
            {
            }
        }
    }

    public void GetUserProfileWithRegisterCallback(string strJSON)
    {
        JSONObject json = new JSONObject(strJSON);
        Singleton<LogManager>.Instance.Log("GetUserProfileWithRegister Callback : " + json.print());

        ErrorCode eError = ErrorCode.HUB_SUCCESS;
        if (json.HasField("error_code"))
        {
            eError = (ErrorCode)(int)json.GetField("error_code").n;
        }

        if (eError != ErrorCode.HUB_SUCCESS)
        {
            return;
        }

        if (json.HasField("uid"))
        {
            Singleton<LoginData>.Instance.fbuid = long.Parse(json.GetField("uid").str);
        }
    }

    public void FriendInviteMessageCallback(string strJSON)
    {
        JSONObject json = new JSONObject(strJSON);
        Singleton<LogManager>.Instance.Log("FriendInviteMessage Callback : " + json.print());

        ErrorCode eError = ErrorCode.HUB_PARAMETER_ERROR;
        if (json.HasField("error_code"))
        {
            eError = (ErrorCode)(int)json.GetField("error_code").n;
        }

        if (eError != ErrorCode.HUB_SUCCESS)
        {
            return;
        }

        for (int i = 0; i < json.GetField("receivers").list.Count; ++i)
        {
            Singleton<CNetwork>.Instance.GAME_REQ_FACEBOOK_INVITE(long.Parse(json.GetField("receivers").list[i].str));
        }

        long lUID = 0;
        if (!(json.HasField("uid") && long.TryParse(json.GetField("uid").str, out lUID)))
            return;
    }

    public void MessageCallback(string strJSON)
    {
        JSONObject obj = new JSONObject(strJSON);
        Singleton<LogManager>.Instance.Log("Message Callback : " + obj.print());

        ErrorCode eError = ErrorCode.HUB_PARAMETER_ERROR;
        if (obj.HasField("error_code"))
        {
            eError = (ErrorCode)(int)obj.GetField("error_code").n;
        }

        if (eError != ErrorCode.HUB_SUCCESS)
        {
			ShowErrorBox(eError, ConstEHeader.EHTYPE.LOGIN_UI, (obj.HasField("error_msg") ? obj.GetField("error_msg").str : string.Empty) );
            return;
        }

        // 받는 사람에게 알려줌
        long lUID = 0;
        if (!(obj.HasField("uid") && long.TryParse(obj.GetField("uid").str, out lUID)))
            return;

        Singleton<CNetwork>.Instance.GAME_REQ_HIVE_INVITE(lUID);
    }    

    public static void TestLoginData(string _username)
	{
		#if(UNITY_IPHONE || UNITY_ANDROID)
		return ;
		#endif
		
		Singleton<LoginData>.Instance.SetLoginID( _username );
		Singleton<LoginData>.Instance.uid = _username.GetHashCode();
		if (Singleton<LoginData>.Instance.uid < 0) Singleton<LoginData>.Instance.uid = Singleton<LoginData>.Instance.uid * -1;

		Singleton<LoginData>.Instance.did = 5321;
        Singleton<LoginData>.Instance.guestlogin = 0;
		Singleton<LoginData>.Instance.MakeDummyKey();
		Singleton<RoomManager>.Instance.MyPlayer.SetNick(_username);

 		PlayerPrefs.SetString("TestLoginID", _username);
 		PlayerPrefs.Save();
	}

    static public string MakeUserImageURL(string uid, FriendHubData.TYPE_FRIEND eType)
    {
        if (eType == FriendHubData.TYPE_FRIEND.FRIEND_TYPE_HUB)
        {
            if (null == Singleton<FriendManager>.Instance.GetHUBFriend(long.Parse(uid))) return string.Empty;

            return Singleton<FriendManager>.Instance.GetHUBFriend(long.Parse(uid)).strProImgURL;
        }
        else
        {
            if (null == Singleton<FriendManager>.Instance.GetFBFriend(uid)) return string.Empty;

            return Singleton<FriendManager>.Instance.GetFBFriend(uid).strProImgURL;
        }
    }

    static public TexInfo GetUserInfoFromWWW(long uid)
    {
        return GetUserInfoFromWWW(uid, string.Empty, FriendHubData.TYPE_FRIEND.FRIEND_TYPE_HUB);
    }

    static public TexInfo GetUserInfoFromWWW(long uid, string fbid, FriendHubData.TYPE_FRIEND eType)
    {
		SetDefaultTexInfo();

        if (eType == FriendHubData.TYPE_FRIEND.FRIEND_TYPE_HUB)
        {
            TexInfo info = TaiManager.Instance.GetHubInfoFromWWW(uid, null);
            return info;
        }
        else
        {
            string url = MakeUserImageURL(fbid, eType);
            TexInfo info1 = TaiManager.Instance.GetInfoFromWWW(url, null);
            return info1;
        }


    }

    public static void SetDefaultTexInfo()
    {
        if (m_DefaultUserText == null)
        {
            m_DefaultUserText = TaiManager.Instance.GetTexInfo("ios_default_user");
        }
    }

    public static void RequestFriendInvite(FriendHubData hubData, Gui2ImgBtn btn)
    {
        if (hubData.eFriendType == FriendHubData.TYPE_FRIEND.FRIEND_TYPE_HUB)
        {
            var fHubData = Singleton<FriendManager>.Instance.GetHUBFriend(hubData.uid);
            string sMessage = BuildInfo.GetInviteFriendMsg();
            string quote = "\"";
            string t = quote + string.Format(sMessage, Singleton<RoomManager>.Instance.MyPlayer.m_strNick) + quote;

            string param = "{\"uid\":\"" + fHubData.uid.ToString() + "\",\"invite\":true,\"text\":" + t + "}";
            HUB2.Request("message/write", "MessageCallback", param);
        }
        else
        {
            var info = Singleton<SNSRewardScriptMgr>.Instance.GetFBInviteInfo();
            if (info != null)
            {
                Singleton<LogManager>.Instance.Log("info.EventCode : " + info.EventCode);
                Singleton<LogManager>.Instance.Log("hubData.uid : " + hubData.uid);
            }
            HUB2.RequestFBFriendInvite(hubData.strFBuid, btn);
        }
        Singleton<CNetwork>.Instance.GAME_REQ_FRIENDS_INVITE_INFO();
    }

    public static void ShowErrorBox(ErrorCode eError, ConstEHeader.EHTYPE eType)
    {
        if (eError == ErrorCode.HUB_E_INUSE)
        { 
            Singleton<LogManager>.Instance.LogError("ShowErrorBox >> eError : " + eError.ToString());
			return;
		}

        ShowErrorBox(eError, eType, string.Empty);
    }

    public static void ShowErrorBox(ErrorCode eError, ConstEHeader.EHTYPE eType, string strErrorMsg)
    {
		if (eError == ErrorCode.HUB_E_INUSE)
		{
			Singleton<LogManager>.Instance.LogError("ShowErrorBox >> eError : " + eError.ToString());
			return;			
		}
		string strMsg = string.Empty;
		if (!string.IsNullOrEmpty(strErrorMsg)) strMsg = "#$#$ [ " + strErrorMsg+"]";

		Singleton<LogManager>.Instance.LogError(Singleton<LogManager>.Instance.MakeLog(Singleton<LocalizedMgr>.Instance.GetLocalText(eError.ToString())+strMsg));
        CUtil.Instance.CreateMessageBoxOK(Singleton<LogManager>.Instance.MakeLog(Singleton<LocalizedMgr>.Instance.GetLocalText(eError.ToString())), eType, null);
    }

    public static bool CheckBind()
    {
        if (!m_bCheckGuest) 
        {
            m_bCheckGuest = true;
            return false;
        }
        return true;
    }

    public static void GuestAcquire()
    {
        ErrorCode eError = ErrorCode.HUB_UNKNOWN_ERROR;

        GameObject obj = GameObject.Find("Hub2");
        Singleton<CNetwork>.Instance.DisconnetServer(10000);
        if (null != obj)
        {
            Singleton<LogManager>.Instance.Log("GuestAcquire");

            eError = (ErrorCode)DRATADEXHub.plugin.GuestAcquireUid(obj, "GuestAcquireCallback");
        }

        if (eError != ErrorCode.HUB_SUCCESS)
        {
            Singleton<LogManager>.Instance.LogError("GuestAcquire Error");
            CUtil.Instance.CreateMessageBoxOK(Singleton<LogManager>.Instance.MakeLog(Singleton<LocalizedMgr>.Instance.GetLocalText(eError.ToString())), ConstEHeader.EHTYPE.FORCE_DISCONNECT, null);
        }
        else
        {
            ActiveCam(false);
        }

    }

    public static void GuestBind(string strAcqUID, string strGuestUID)
    {
        ErrorCode eError = ErrorCode.HUB_UNKNOWN_ERROR;

        GameObject obj = GameObject.Find("Hub2");
        if (null != obj)
        {
            Singleton<LogManager>.Instance.Log("GuestBind");

            eError = (ErrorCode)DRATADEXHub.plugin.GuestBind(strGuestUID, strAcqUID, obj, "GuestBindCallback");
        }

        if (eError != ErrorCode.HUB_SUCCESS)
        {
            Singleton<LogManager>.Instance.LogError("GuestBind Error");
            CUtil.Instance.CreateMessageBoxOK(Singleton<LogManager>.Instance.MakeLog(Singleton<LocalizedMgr>.Instance.GetLocalText(eError.ToString())), ConstEHeader.EHTYPE.FORCE_DISCONNECT, null);
        }
    }
    
    void GuestCreateCallback(string strJSON)
    {
        JSONObject obj = new JSONObject(strJSON);
        Singleton<LogManager>.Instance.Log(obj.print());

        ErrorCode eError = ErrorCode.HUB_PARAMETER_ERROR;
        if (obj.HasField("error_code"))
        {
            eError = (ErrorCode)(int)obj.GetField("error_code").n;
        }

        if (eError == ErrorCode.HUB_SUCCESS)
        {
            if (obj.HasField("guest_uid"))
            {
                m_strGuestID = obj.GetField("guest_uid").str;
            }
            Singleton<LoginProcManager>.Instance.AddMessage("GUEST_CREATE_COMPLETE");
            // 게스트 로그인
            HUB2.Request("guest/auth", "GuestLoginCallback", "{\"guest_uid\":" + m_strGuestID + "}", ConstEHeader.EHTYPE.FORCE_DISCONNECT);
        }
        else
        {
			if (obj.HasField("error_msg")) Singleton<LogManager>.Instance.Log(obj.GetField("error_msg").str);
            Singleton<LoginProcManager>.Instance.AddMessage("GUEST_CREATE_FAIL");
			ShowErrorBox(eError, ConstEHeader.EHTYPE.FORCE_DISCONNECT, (obj.HasField("error_msg") ? obj.GetField("error_msg").str : string.Empty) );
			return;
        }
    }

    void GuestLoginCallback(string strJSON)
    {
        JSONObject obj = new JSONObject(strJSON);
        Singleton<LogManager>.Instance.Log(obj.print());

        ErrorCode eError = ErrorCode.HUB_PARAMETER_ERROR;
        if (obj.HasField("error_code"))
        {
            eError = (ErrorCode)(int)obj.GetField("error_code").n;
        }

        if (eError == ErrorCode.HUB_SUCCESS)
        {
            if ((obj.HasField("is_auth")) && (obj.GetField("is_auth").b))
            {
                if (long.TryParse(m_strGuestID, out Singleton<LoginData>.Instance.uid) && obj.HasField("did") && long.TryParse(obj.GetField("did").str, out Singleton<LoginData>.Instance.did))
                {
                    Singleton<LoginData>.Instance.guestlogin = 1;
                    Singleton<LoginProcManager>.Instance.AddMessage("GUEST_AUTH_COMPLETE");


					SaveGuestID();
					Singleton<CNetwork>.Instance.ReconnectServer(CNetwork.SERVER_TYPE_AUTH);

                    MercuryPlugin.Show(Singleton<LoginData>.Instance.uid, (int)MercuryPlugin.MercuryView.Position.IGNRORE, string.Empty);
                    MercuryPlugin.SetUserID(m_strGuestID);
                    Singleton<LogManager>.Instance.Log( "GuestLoginCallback >> uid : " + m_strGuestID );
                    DRATADEXOfferwallScripts.Init(m_strGuestID);
					Singleton<AdwaysMgr>.Instance.SetConfigure( Partytrack.ClientID, m_strGuestID );

                    m_bCheckGuest = true;
                }
                else
                {
                    Singleton<LoginProcManager>.Instance.AddMessage("GUEST_AUTH_FAIL");
                    Singleton<LogManager>.Instance.Log("Guest Login JSON Error");
                    new UI_MessageBoxGuestError("Guest Login JSON Error : " + m_strGuestID);
                }

            }
            else
            {
                Singleton<LogManager>.Instance.LogError("GuestLogin Fail");
                Singleton<LoginProcManager>.Instance.AddMessage("GUEST_AUTH_FAIL");
                new UI_MessageBoxGuestError("GuestLogin Fail : (" + obj.HasField("is_auth") + ") && (" + (obj.HasField("is_auth") && obj.GetField("is_auth").b) + ")");
            }
        }
        else
        {
            Singleton<LoginProcManager>.Instance.AddMessage("GUEST_AUTH_FAIL");
			ShowErrorBox(eError, ConstEHeader.EHTYPE.FORCE_DISCONNECT, (obj.HasField("error_msg") ? obj.GetField("error_msg").str : string.Empty) );
			return;
        }
    }

    void GuestAcquireCallback(string strJSON)
    {
        JSONObject obj = new JSONObject(strJSON);
        Singleton<LogManager>.Instance.Log(obj.print());

		ActiveCam(true);

        ErrorCode eError = ErrorCode.HUB_PARAMETER_ERROR;
        if (obj.HasField("error_code"))
        {
            eError = (ErrorCode)(int)obj.GetField("error_code").n;
        }

        if (eError == ErrorCode.HUB_SUCCESS)
        {
			if (obj.HasField("uid") && long.TryParse(obj.GetField("uid").str, out Singleton<LoginData>.Instance.m_lNewAcqUID))
            {
                Singleton<LogManager>.Instance.Log("Guest Acquire start");
                PlayerPrefs.SetString(KEY_ACQUID, obj.GetField("uid").str);

                MercuryPlugin.Show(Singleton<LoginData>.Instance.m_lNewAcqUID, (int)MercuryPlugin.MercuryView.Position.IGNRORE, string.Empty);
            }
            else
            {
                Singleton<LogManager>.Instance.Log("Guest Acquire JSON Error");
                new UI_MessageBoxGuestError("Guest Acquire JSON Error");
            }
        }
        else if (eError == ErrorCode.HUB_NOT_AUTHORIZED)
        {
			Singleton<CNetwork>.Instance.ConnectServer(Singleton<LoginData>.Instance.gameserverDNS, Singleton<LoginData>.Instance.gameserverPort, 20000);
        }
        else
        {
			ShowErrorBox(eError, ConstEHeader.EHTYPE.FORCE_DISCONNECT, (obj.HasField("error_msg") ? obj.GetField("error_msg").str : string.Empty) );
			return;
        }
    }

    void GuestBindCallback(string strJSON)
    {
        JSONObject obj = new JSONObject(strJSON);
        Singleton<LogManager>.Instance.Log(obj.print());

        ErrorCode eError = ErrorCode.HUB_PARAMETER_ERROR;

        CUtil.Instance.RemoveWaitState();
        if (obj.HasField("error_code"))
        {
            eError = (ErrorCode)(int)obj.GetField("error_code").n;
        }

        if (eError == ErrorCode.HUB_SUCCESS)
        {
            PlayerPrefs.SetString(KEY_GUESTUID, string.Empty);
            PlayerPrefs.SetString(KEY_BINDUID, string.Empty);
            PlayerPrefs.SetString(KEY_ACQUID, string.Empty);

            Singleton<CNetwork>.Instance.DisconnetServer(10000);

            CUtil.Instance.CreateMessageBoxOK(Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_628"), ConstEHeader.EHTYPE.FORCE_DISCONNECT_NEW, null);

        }
        else
        {
			Singleton<CNetwork>.Instance.DisconnetServer(10000);
			CUtil.Instance.CreateMessageBoxOK(Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_629"), ConstEHeader.EHTYPE.FORCE_DISCONNECT, null);
			return;
        }
    }
}
