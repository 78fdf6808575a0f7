/*
 * Drives the login screen. Entry either changes resolution for a known device model or schedules
 * LoginProc, which opens the first notice or raises EH_POPUP_LOGIN. UI events then chain through
 * device check, HUB2 login, account binding and game-server connection. Network callbacks either
 * send the next login request or show a message box whose event header leads back into onUIEvent.
 * m_kLoginBtn holds the one login button instance between those steps.
 */
using Ionic.Zlib;
using UnityEngine;
using static ConstEHeader;
using gs;
using NetMessage;

public class SceneLogin : SceneBase
{


    public SceneLogin() { sceneName = "Login"; }

    protected override void SceneUpdateTime(float deltatime)
    {
        base.SceneUpdateTime(deltatime);
    }

    /// <summary>
    /// If a first notice is due, it opens only when no notice box already exists, so a second call
    /// does nothing. Otherwise it raises EH_POPUP_LOGIN, which this scene handles by starting the
    /// login script.
    /// </summary>
    public static void LoginProc()
    {
        if (Singleton<NoticeManager>.Instance.FirstNotice == true)
        {
            if (Singleton<NoticeManager>.Instance.UINoticeMsgBox == null)
            {
                Singleton<NoticeManager>.Instance.OpenNotice(NoticeStruct.NOTICE_CATEGORY.eNOTICE_CATEGORY_FIRST);
            }
        }
        else
        {
            CSceneMgr.Instance.UIEvent(EHTYPE.EH_POPUP_LOGIN, string.Empty);
        }
    }

    protected override void OnEnter(SceneBase oldScene)
    {
		stModel modelInfo = Singleton<DeviceModelMgr>.Instance.getModelInfo(); 
		// With model info present, LoginProc is not scheduled here, so the login flow must be
		// started elsewhere.
		if (modelInfo != null) {
			CEngine.Instance.ChangeResolution(modelInfo.Width,modelInfo.Height);
		}else {
			Singleton<ScheduleMgr>.Instance.AddFunc(LoginProc,1,false);
		}
        base.OnEnter(oldScene);
        Singleton<LogManager>.Instance.LogUnity("SceneLogin : OnEnter");

        Singleton<BGMManager>.Instance.PlayMainBgmRandom(5);

        BGImgMgr.Instance.SetBackgroundMode(gs.BGCAMERAMODE.BGCAMERAMODE_NONE_MATCH_ASPECT);
        Singleton<BGUIMgr>.Instance.SetBG(TaiManager.Instance.GetInfo("ui_main_intro960x640"), -4);
        Singleton<BGUIMgr>.Instance.SetUsingRating(true);
        // Nothing is cleared by the main camera, so the background set just above stays visible
        // under the login UI.
        UnityEngine.Camera.main.clearFlags = UnityEngine.CameraClearFlags.Nothing;
		Singleton<LowMemoryMgr>.Instance.CheckAvailMem();
    }

    public override bool onUIEvent(EHTYPE EventHeader, string args)
    {
        Singleton<LogManager>.Instance.LogUnity("SceneLogin" + EventHeader);

        if (EventHeader == EHTYPE.EH_DEVICE_CHECK)
        {
            PopupLogin();
        }
        else if (EventHeader == EHTYPE.EH_DEVICE_OFF)
        {
            ShowLoginButton();
        }
        else if (EventHeader == EHTYPE.EH_RETRY_LOGIN_AUTH)
        {
            // Disconnect comes first so the reconnect starts a fresh auth connection; a successful
            // connect then sends AUTH_REQ_CONNECT in onNetworkConnected.
            Singleton<CNetwork>.Instance.DisconnetServer(CNetwork.SERVER_TYPE_AUTH);
            Singleton<CNetwork>.Instance.ReconnectServer(CNetwork.SERVER_TYPE_AUTH);
        }
        else if (EventHeader == EHTYPE.EH_EXIT)
        {
            HUB2.Logout();
            Application.Quit();
        }
        else if (EventHeader == EHTYPE.EH_GOTO_MARKET)
        {
            Application.OpenURL(BuildInfo.GetDownloadLink());
        }
        else if (EventHeader == EHTYPE.EH_CONNECT_SERVER)
        {
            // Uses the DNS and port held in LoginData; a successful connect sends
            // GAME_REQ_LOGIN_AUTH.
            Singleton<CNetwork>.Instance.ConnectServer(Singleton<LoginData>.Instance.gameserverDNS, Singleton<LoginData>.Instance.gameserverPort, CNetwork.SERVER_TYPE_GAME);
        }
        else if (EventHeader == EHTYPE.EH_LOGIN_NEW_TEMPORARY)
        {
            HUB2.GuestAcquire();
        }
        else if (EventHeader == EHTYPE.EH_LOGIN_CHOICE_ACQUIRE)
        {
            new UI_MessageBoxChoiceAcquireUID();
        }
        else if (EventHeader == EHTYPE.EH_REQ_ACQUIRE)
        {
            // OK/Cancel box with the stored old name, carrying EH_ACQUIRE_OLD and
            // EH_LOGIN_CHOICE_ACQUIRE, so the second header reopens the choice box.
            new UI_MessageBoxOKCancel(string.Format(Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_713", false), UI_MessageBoxChoiceAcquireUID.ms_strOldName),
										  EHTYPE.EH_ACQUIRE_OLD, EHTYPE.EH_LOGIN_CHOICE_ACQUIRE);
        }
        else if (EventHeader == EHTYPE.EH_REQ_ACQUIRE_2)
        {
            new UI_MessageBoxOKCancel(string.Format(Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_713", false), Singleton<LoginData>.Instance.GetLoginID()),
										  EHTYPE.EH_ACQUIRE_CURRENT, EHTYPE.EH_LOGIN_CHOICE_ACQUIRE);
        }
        else if (EventHeader == EHTYPE.EH_ACQUIRE_OLD)
        {
			// Old and current binds differ only in the acquired UID field and the eBIND_CHOICE
			// value sent.
			Singleton<CNetwork>.Instance.AUTH_REQ_BIND_ACCOUNT_INFO(Singleton<LoginData>.Instance.m_lOldAcqUID, Singleton<LoginData>.Instance.uid, Singleton<LoginData>.Instance.did, eBIND_CHOICE.eBIND_CHOICE_OLD);
        }
        else if (EventHeader == EHTYPE.EH_ACQUIRE_CURRENT)
        {
            Singleton<CNetwork>.Instance.AUTH_REQ_BIND_ACCOUNT_INFO(Singleton<LoginData>.Instance.m_lNewAcqUID, Singleton<LoginData>.Instance.uid, Singleton<LoginData>.Instance.did, eBIND_CHOICE.eBIND_CHOICE_NEW);
        }
        else if (EventHeader == EHTYPE.EH_CUSTOMER_CENTER)
        {
            Application.OpenURL("http://m.galrarex.com/info/customer_service");
        }
        else if (EventHeader == EHTYPE.EH_EXIT_OFFICIAL_SDK)
        {
            HUB2.Logout();
            Application.Quit();
        }
        else if (EventHeader == EHTYPE.EH_POPUP_LOGIN)
        {
			// The login script is parsed and HUB2 initialised before the device check, which
			// PopupLogin reports to LoginProcManager.
			Singleton<LoginProcManager>.Instance.Parse("GAMEDATA/login_script");
            HUB2.Init();
            CSceneMgr.Instance.UIEvent(EHTYPE.EH_DEVICE_CHECK, string.Empty);
            new UI_LoginProc(GuiManager.Instance.Canvas);
        }
		else if (EventHeader == EHTYPE.EH_LOGOUT)
		{
			CEngine.Instance.TryLogout(false);
		}
		else if (EventHeader == EHTYPE.EH_CUSTOMER_CENTER2)
		{
			HUB2.RequestShowDialog("info/customer_service");
		}
        else if (EventHeader == EHTYPE.EH_DEVICE_OFF_HUB)
        {
            HUB2.Logout();
            ShowLoginButton();
        }
        // Every header returns true, including ones not listed.
        return true;
    }

    protected override void OnExit(SceneBase newScene)
    {
        base.OnExit(newScene);
        // Two SDK inits and the CP_9_LOGIN_BTN checkpoint run on any exit from this scene.
        CEngine.Instance.ChartboostInit();
        Singleton<FirstRunMgr>.Instance.SetFirstRun(FirstRunMgr.eCheckPoint.CP_9_LOGIN_BTN, false);
        CEngine.Instance.AcraInit();
    }

    public override void onNetworkEvent(int iMessageID, NetMessage.CPacketWrapper packet)
    {
    }

    public override void onNetworkClose(int iServerType)
    {
        if (iServerType == CNetwork.SERVER_TYPE_GAME)
        {
            // The box carries EH_DEVICE_OFF, which onUIEvent handles by rebuilding the login
            // button.
            CUtil.Instance.CreateMessageBoxOK(Singleton<LocalizedMgr>.Instance.GetLocalText("CONNECT_GOLFSTAR_FAIL", false),
                                              EHTYPE.EH_DEVICE_OFF, null);
        }
        else if (iServerType == CNetwork.SERVER_TYPE_AUTH)
        {
			// With the join-hub benefit box open, an auth close shows nothing.
			if(LobbyActionMgr.Instance.mUIJoinHubBenefitMsgBox == null)
			{
				CUtil.Instance.CreateMessageBoxOK(Singleton<LocalizedMgr>.Instance.GetLocalText("CONNECT_AUTH_FAIL", false),
				                                  EHTYPE.EH_DEVICE_OFF, null);
			}
			else
			{
				
			}
        }
        else
        {
            Singleton<LogManager>.Instance.LogError("Invalid Server NetworkClose[ServerType:" + iServerType + "]");
            ShowLoginButton();
        }
    }

    public override void onNetworkConnected(int iServerType, bool bSuccess)
    {
        Singleton<LogManager>.Instance.Log("SceneLogin Connected Check [SeverType:" + iServerType + " Success:" + bSuccess + "]");
        if (bSuccess == true)
        {
            if (iServerType == CNetwork.SERVER_TYPE_GAME)
            {
                Singleton<LogManager>.Instance.Log("SceneLogin Connected GAME_REQ_LOGIN_AUTH");
                Singleton<CNetwork>.Instance.GAME_REQ_LOGIN_AUTH();
            }
            else if (iServerType == CNetwork.SERVER_TYPE_AUTH)
            {
                Singleton<LogManager>.Instance.Log("SceneLogin Connected AUTH_REQ_CONNECT");
                Singleton<CNetwork>.Instance.AUTH_REQ_CONNECT();
            }
        }
        else
        {
            // Any failed connect, game or auth, shows a box carrying EH_EXIT, which logs out of
            // HUB2 and quits, and tears down LoginProcManager.
            CUtil.Instance.CreateMessageBoxOK(Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_326", false),
                                              EHTYPE.EH_EXIT, null);
            Singleton<LoginProcManager>.Instance.Destory();
        }
    }

    public override void onTouchUp_1(Vector2 position)
    {
    }

    public override void onTap_1(Vector2 position)
    {
    }


    public override void onTap_2(Vector2 position, Vector2 position2)
    {
    }

    public override void onTap_3(Vector2 position)
    {
    }

    #region Login State

    /// <summary>
    /// Removes the login button before the device registration request; EH_DEVICE_OFF is passed to
    /// HUB2.Request alongside the callback name.
    /// </summary>
    private void PopupLogin()
    {
        if ( m_kLoginBtn != null ) {
            m_kLoginBtn.Destroy(false);
        }
        
        HUB2.m_bCheckGuest = false;

        HUB2.Request("device/registered", "DeviceRegisterdCallback", EHTYPE.EH_DEVICE_OFF);


        Singleton<LoginProcManager>.Instance.AddMessage("DEVICE_CHECK");
    }

    /// <summary>
    /// Destroys any previous button before creating a new one, so m_kLoginBtn refers to at most one
    /// button.
    /// </summary>
    public void ShowLoginButton()
    {
        Singleton<LogManager>.Instance.LogUnity("Show Login Button");
        if ( m_kLoginBtn != null ) {
            m_kLoginBtn.Destroy(true);
        }
        m_kLoginBtn = new UI_LoginMainCloseBtnSet(GuiManager.Instance.Canvas);
    }

    private UI_LoginMainCloseBtnSet m_kLoginBtn;
    #endregion

    private float _fCheckCurTime = 0f;
    private const float _fMaxTimeOutTime = 50f;

    static ReserveFunc wb = null;

}
