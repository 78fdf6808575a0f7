using System.Collections;
using UnityEngine;
using static ConstEHeader;
using gs;

/// <summary>
/// The program's engine, on the "Engine" object of the GameTitle scene. It loads the data scripts
/// (m_LoadingProgress counts up to MAX_DATA_CNT), then builds the scenes, and each frame pumps the
/// network, gestures and keys, the current scene and the old GUI. It also keeps the state of the
/// round being played: course, hole, loading screen, screen fade and gauge capture.
/// </summary>
public class CEngine : MonoBehaviour
{
    private static CEngine mInstance = null;
    public static CEngine Instance
    {
        get { return mInstance; }
    }

    // Camera depths
    public const int GS_UICAMERA_WINDINFO = 5;
    public const int GS_UICAMERA_DEPTH = 10;
    public const int GS_NGUICAMERA_DEPTH = 20;
    public const int GS_UICAMERA_POPUP = 30;

    // Text drawing can be switched off as a whole.
    public static bool DrawFont = true;
    public static string debugmsg = string.Empty;

    public eGAMESTATE GAMESTATE = eGAMESTATE.GAMESTATE_NONE;

    public bool DrawFPS = false;
    public bool CHEATMODE = false;
    public bool m_bTestLog = false;

    #region Data loading
    public int m_LoadingProgress = 0;
    public int MAX_DATA_CNT
    {
        get { return DATA_SCRIPTS; }
    }
    private const int DATA_SCRIPTS = 30;
    #endregion

    public float m_fDeltaTime = 0f;
    private float m_fLastRealTime = 0f;
    private float m_fRealTimeDelta = 0f;

    /// <summary>
    /// Real seconds since the last frame, whatever the time scale.
    /// </summary>
    public float RealTimeSinceGameStartDelta
    {
        get { return m_fRealTimeDelta; }
    }

    #region Round
    private enum eHOLE_STATE
    {
        NONE,
        LOADING,
        PLAY,
        TEE_OFF,
    }
    private eHOLE_STATE m_eHoleState = eHOLE_STATE.NONE;

    public CCourseDataEntity m_CourseData = null;
    public string m_tSceneName = string.Empty;
    // 1 for the first hole of a course; the course is built only then.
    public int m_nStageIndex = 0;
    public int m_nHoleNumber = 0;

    public CLightSetting m_CLightSetting = new CLightSetting();
    public bool m_bUseProjectShadow = false;
    public bool m_bUseDynamicLoading = false;
    // 0: the scene keeps drawing while the gauge runs; otherwise a capture of it is shown
    // (1: without the player unless putting, 3: everything).
    public int m_nDrawingTypeOnGauge = 0;
    public bool m_bShotSkipOn = false;
    public bool m_bLeaderBoardSkip = false;
    public float m_IntroBallSpeed = 1f;

    private bool m_bHoleCeremony = true;
    private bool m_bEarlyLoadingScreen = true;
    private bool m_bGaugeRun = false;
    private bool m_bLoadingScreen = false;

    public float m_fScreenFadeRemainTime = 0f;
    public bool m_bScreenFadeBlack = false;
    private Texture m_kScreenFadeTexture = null;
    private bool m_bScreenFadeUnderUI = false;

    // Ball flight tuning
    public bool testFly = false;
    public float testFlyRate = 1f;
    public bool testRoll = false;
    public float testRollRate = 1f;
    public float testFixed = 1f;
    public float effrate = 1f;
    public float powrate = 1f;
    public float HOLE_DIFFICULTY_HIGHSPEED = CConst.HOLE_DIFFICULTY_HIGHSPEED;
    public float HOLE_DIFFICULTY_LOWSPEED = CConst.HOLE_DIFFICULTY_LOWSPEED;
    #endregion

    void Awake()
    {
        mInstance = this;
        DontDestroyOnLoad(gameObject);
        Singleton<LogManager>.Instance.Log("CEngine : Awake");
    }

    void Start()
    {
        m_fLastRealTime = Time.realtimeSinceStartup;
        StartCoroutine(LoadData());
    }

    /// <summary>
    /// One data script a frame, so the loading gauge moves; then the scenes are added and the
    /// first one, SceneLogin, is entered.
    /// </summary>
    IEnumerator LoadData()
    {
        for (m_LoadingProgress = 0; m_LoadingProgress < MAX_DATA_CNT; )
        {
            LoadDataScript(m_LoadingProgress);
            m_LoadingProgress++;
            yield return null;
        }

        Singleton<LogManager>.Instance.Log("CEngine : data loaded (" + MAX_DATA_CNT + ")");

        // The GUI finds the "UICamera" object of this scene when it is made.
        _ = GuiManager.Instance;
        _ = GestureMgr.Instance;

        CSceneMgr.Instance.AddState(new SceneLogin());
        CSceneMgr.Instance.AddState(new SceneLoading());
        CSceneMgr.Instance.AddState(new SceneMainMenu());
        CSceneMgr.Instance.AddState(new SceneTutorialMainMenu());
        CSceneMgr.Instance.AddState(new SceneMainGame());
        CSceneMgr.Instance.AddState(new SceneGameResult());
        CSceneMgr.Instance.AddState(new ScenePreGameResult());

        m_LoadingProgress++;
    }

    /// <summary>
    /// The managers read their scripts when they are made.
    /// </summary>
    private void LoadDataScript(int index)
    {
        switch (index)
        {
            case 0: Singleton<NoticeManager>.Instance.Parse("GAMEDATA/NoticeScript"); break;
            case 1: _ = Singleton<DeviceModelMgr>.Instance; break;
            case 2: _ = Singleton<LowMemoryMgr>.Instance; break;
            case 3: _ = Singleton<CBgmScript>.Instance; break;
            case 4: _ = Singleton<LobbyScriptMgr>.Instance; break;
            case 5: _ = Singleton<LoadingTipMgr>.Instance; break;
            case 6: _ = Singleton<ServerAlarmMgr>.Instance; break;
            case 7: Singleton<GuildManager>.Instance.Parse("GAMEDATA/GuildScript"); break;
            case 8: Singleton<GuildWarMgr>.Instance.Parse("GAMEDATA/GuildWarScript"); break;
            case 9: Singleton<TutorialManager>.Instance.Parse(); break;
            // The modes: the tournaments add themselves to their divisions, the quest sheet and the tour's sets name tournaments.
            case 10: Singleton<DivisionManager>.Instance.Parse("GAMEDATA/DivisionScript"); break;
            case 11: Singleton<DivisionManager>.Instance.m_kTournamentManager.Parse("GAMEDATA/TournamentScript"); Singleton<DivisionManager>.Instance.m_kTournamentManager.ParseQuestCsv("GAMEDATA/QuestScript"); break;
            case 12: _ = Singleton<GameModeInfoManager>.Instance; break;
            case 13: _ = Singleton<GambleMatchManager>.Instance; break;
            case 14: _ = Singleton<PVPStreakInfoManager>.Instance; break;
            case 15: Singleton<TourManager>.Instance.Load("GAMEDATA/TourScript"); break;
            case 16: Singleton<GrandChampionShipManager>.Instance.Parse("GAMEDATA/GrandChampionShipScript"); break;
            case 17: Singleton<TeamEventManager>.Instance.Parse("GAMEDATA/TeamEventScript"); break;
            case 18: Singleton<WorldCareerManager>.Instance.Parse("GAMEDATA/WorldCareerScript"); break;
            case 19: Singleton<WorldRankManager>.Instance.Parse(); break;
            case 20: ItemDataLoader.LoadAll(); break;
            case 21: TextureMgr.Instance.CommonTextureLoad(); break;
            case 22: Singleton<EventMatchManager>.Instance.Parse(); break;
            case 23: Singleton<FriendlyMatchRemakeMgr>.Instance.Init(); break;
            // Practice: its courses and the levels that open them.
            case 24: Singleton<FreeRounding>.Instance.Parse("GAMEDATA/FreeRoundingScript"); Singleton<FreeRounding>.Instance.ParseOpenScript("GAMEDATA/FreeRoundingOpenScript"); break;
            // The custom competitions' tables (a round's result screen looks its tournament up there).
            case 25: Singleton<CustomConpetitionMgr>.Instance.Init(); break;
            // The ping bands a room's player slots show their network grade from.
            case 26: Singleton<NetworkStatusManager>.Instance.ParseXml("GAMEDATA/NetworkStatusScript"); break;
            // The lobby's attendance and play-time bonuses, and the sponsors the sponsor answer names.
            case 27: Singleton<PlayBonusManager>.Instance.Parse("GAMEDATA/PlayBonusScript"); break;
            case 28: Singleton<SponsorManager>.Instance.Parse("GAMEDATA/SponsorScript"); break;
            // The lobby's banner strip.
            case 29: Singleton<LobbyBannerMgr>.Instance.Parse("GAMEDATA/MainBannerScript"); break;
        }
    }

    private bool IsDataLoaded()
    {
        return m_LoadingProgress > MAX_DATA_CNT;
    }

    void Update()
    {
        m_fDeltaTime = Time.deltaTime;
        float realTime = Time.realtimeSinceStartup;
        m_fRealTimeDelta = realTime - m_fLastRealTime;
        m_fLastRealTime = realTime;

        Singleton<CNetwork>.Instance.UpdateNetwork();

        if (IsDataLoaded() == false)
            return;

        // The touches of this frame (the mouse comes in OnGUI); GestureMgr also hands this
        // frame's keys to KeyEventManager.
        GestureMgr.Instance.HelperUpdate();
        GestureMgr.Instance.Update();
        CSceneMgr.Instance.UpdateTime(m_fDeltaTime);
        GuiManager.Instance.Update((int)(m_fDeltaTime * 1000f));

        UpdateScreenFade(m_fDeltaTime);
    }

    void LateUpdate()
    {
        if (IsDataLoaded() == false)
            return;

        CSceneMgr.Instance.LateUpdateTime(m_fDeltaTime);
    }

    void OnGUI()
    {
        if (IsDataLoaded())
        {
            GestureMgr.Instance.HelperUpdateOnGUI();
        }

        if (m_kScreenFadeTexture != null && m_fScreenFadeRemainTime > 0f)
        {
            float alpha = m_bScreenFadeBlack ? 1f : m_fScreenFadeRemainTime / CConst.CAMERA_FADE_TIME;
            GUI.color = new Color(1f, 1f, 1f, alpha);
            GUI.depth = m_bScreenFadeUnderUI ? 1 : 0;
            GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), m_kScreenFadeTexture);
            GUI.color = Color.white;
        }
    }

    #region Start and end
    /// <summary>
    /// Sets the screen to the size listed for this device model and then goes on with the login.
    /// </summary>
    public void ChangeResolution(int width, int height)
    {
        Screen.SetResolution(width, height, true);
        GuiManager.Instance.SetResolution(width, height);
        Singleton<ScheduleMgr>.Instance.AddFunc(SceneLogin.LoginProc, 1, false);
    }

    public void ChartboostInit()
    {
        if (GameObject.Find("DRATADEXChartBoost") != null)
            return;

        GameObject obj = new GameObject("DRATADEXChartBoost");
        DontDestroyOnLoad(obj);
        obj.AddComponent<DRATADEXChartboostScript>();
    }

    /// <summary>
    /// Crash reporting is a native Android library; there is none to start here.
    /// </summary>
    public void AcraInit()
    {
    }

    /// <summary>
    /// Asks first when bAsk is set; otherwise logs out at once.
    /// </summary>
    public void TryLogout(bool bAsk)
    {
        if (bAsk)
        {
            CUtil.Instance.CreateMessageBoxOkCloseEX(Singleton<LocalizedMgr>.Instance.GetLocalText("LOGOUT_CONFIRM", false),
                Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_72", false), EHTYPE.EH_LOGIN_EXIT_YES, EHTYPE.EH_QUIT_MESSAGEBOX_NO);
        }
        else
        {
            Logout(true);
        }
    }

    /// <summary>
    /// Closes the server connections and goes back to the login scene, which signs in again.
    /// </summary>
    public void Logout(bool bToLogin)
    {
        Singleton<LogManager>.Instance.Log("CEngine : Logout");

        Singleton<CNetwork>.Instance.DisconnetServer(CNetwork.SERVER_TYPE_GAME);
        Singleton<CNetwork>.Instance.DisconnetServer(CNetwork.SERVER_TYPE_AUTH);

        EndLoadingTip();
        EndLoadingScreen();
        EndScreenFade();
        GuiManager.Instance.Canvas.DestroyAll();

        m_eHoleState = eHOLE_STATE.NONE;
        GAMESTATE = eGAMESTATE.LOGIN_INIT;

        if (bToLogin)
        {
            CSceneMgr.Instance.ChangeState("SceneLogin");
        }
    }
    #endregion

    #region Loading screen
    public void StartLoadingScreen()
    {
        m_bLoadingScreen = true;
        Singleton<BGUIMgr>.Instance.SetBG(TaiManager.Instance.GetInfo("ui_main_intro960x640"), -4);
    }

    // The loading screen's background goes with it; a scene that has a background sets its own.
    public void EndLoadingScreen()
    {
        m_bLoadingScreen = false;
        Singleton<BGUIMgr>.Instance.ActiveCam(false);
    }

    public void StartLoadingTip(bool earlyloadingscreen)
    {
        if (UI_LoadingTip.Instance != null)
            return;

        new UI_LoadingTip(GuiManager.Instance.Canvas, Singleton<LoadingTipMgr>.Instance.GetLoadingTipText(), earlyloadingscreen);
    }

    public void EndLoadingTip()
    {
        if (UI_LoadingTip.Instance == null)
            return;

        UI_LoadingTip.Instance.Destroy(false);
        UI_LoadingTip.Instance = null;
    }

    public bool IsHoleProceedingEarlyLoadingScreen()
    {
        return m_bEarlyLoadingScreen && m_bLoadingScreen == false;
    }
    #endregion

    #region Round
    public bool IsInGameState()
    {
        return CSceneMgr.IsInstance() && CSceneMgr.Instance.IsSceneMainGame();
    }

    /// <summary>
    /// Takes the course of the given preset; its scene is the one SceneMainGame loads.
    /// </summary>
    public void StartCourse(int presetID)
    {
        m_CourseData = CCourseData.Instance.GetCourseData(presetID);
        if (m_CourseData == null)
        {
            Singleton<LogManager>.Instance.LogError("StartCourse : no course for preset " + presetID);
            return;
        }

        m_tSceneName = string.Format("C{0:000}", m_CourseData.m_nCourseIndex);
        m_nStageIndex = 1;
        m_nHoleNumber = 1;
        m_eHoleState = eHOLE_STATE.NONE;
    }

    /// <summary>
    /// The single round's guarded values were tampered with (MemoryEncryption.CheckSingleGameHacking,
    /// by SendMessage to this object): the server gets the hacking log, and the result page warns
    /// the player.
    /// </summary>
    public void SendHackingLogResultPage()
    {
        Singleton<CNetwork>.Instance.GAME_REQ_LOG_HACKING();
        ResultData.Instance.m_bCheatUser = true;
    }

    /// <summary>
    /// The server started the room's round: the first hole of the course is loaded.
    /// </summary>
    public void OnGameNotRoomStart()
    {
        m_nStageIndex = 1;
        if (m_nHoleNumber <= 0)
            m_nHoleNumber = 1;
        m_eHoleState = eHOLE_STATE.LOADING;
        GAMESTATE = eGAMESTATE.GAMESTATE_INGAME;
        Singleton<RoomManager>.Instance.MakeHoleLoadInfo();

        StartLoadingScreen();
        StartLoadingTip(false);
        CSceneMgr.Instance.LoadScene("SceneMainGame", string.Empty);
    }

    public void OnGameNotGameHoleLoadingInfo()
    {
        m_eHoleState = eHOLE_STATE.LOADING;
    }

    public void StartHole()
    {
        m_eHoleState = eHOLE_STATE.PLAY;
    }

    public void StartHoleTeeOff()
    {
        m_eHoleState = eHOLE_STATE.TEE_OFF;
    }

    public bool IsHoleStart()
    {
        return m_eHoleState == eHOLE_STATE.PLAY || m_eHoleState == eHOLE_STATE.TEE_OFF;
    }

    public bool IsHoleTeeStart()
    {
        return m_eHoleState == eHOLE_STATE.TEE_OFF;
    }

    public bool IsHoleProceedingCeremony()
    {
        return m_bHoleCeremony;
    }

    /// <summary>
    /// Goes on to the next hole of the course, or plays the given hole again (its loading info kept).
    /// </summary>
    public void SetNextHole(int holeNumber = -1)
    {
        int lastHole = m_nHoleNumber;
        m_nHoleNumber = (holeNumber < 0) ? m_nHoleNumber + 1 : holeNumber;
        if (m_nHoleNumber != lastHole)
            Singleton<RoomManager>.Instance.MakeHoleLoadInfo();
        Singleton<GameHistoryManager>.Instance.SetCurrentHole(m_nHoleNumber);
        m_nStageIndex++;
        m_eHoleState = eHOLE_STATE.LOADING;

        StartLoadingScreen();
        StartLoadingTip(false);
        CSceneMgr.Instance.LoadScene("SceneMainGame", string.Empty);
    }

    /// <summary>
    /// The round is over: on to the result board.
    /// </summary>
    public void EndGame()
    {
        m_eHoleState = eHOLE_STATE.NONE;
        EndScreenFade();
        CSceneMgr.Instance.LoadScene("SceneGameResult", string.Empty);
    }

    /// <summary>
    /// Leaves the round for the lobby.
    /// </summary>
    public void ExitRoom()
    {
        m_eHoleState = eHOLE_STATE.NONE;
        EndScreenFade();
        CSceneMgr.Instance.LoadScene("SceneMainMenu", string.Empty);
    }

    /// <summary>
    /// Leaves the round for the lobby, keeping the course so the round can be continued.
    /// </summary>
    public void ExitRoomForContinue()
    {
        m_eHoleState = eHOLE_STATE.NONE;
        EndScreenFade();
        CSceneMgr.Instance.LoadScene("SceneMainMenu", string.Empty);
    }
    #endregion

    #region Gauge capture and screen fade
    public bool IsGaugeRunState()
    {
        return m_bGaugeRun;
    }

    /// <summary>
    /// While the gauge runs the scene is shown as a capture of itself.
    /// </summary>
    public void StartScreenCapture()
    {
        SceneMainGame scene = CSceneMgr.Instance.CurrentScene as SceneMainGame;
        if (scene == null)
            return;

        m_bGaugeRun = true;
        scene.ScreenCaptureBackround();
    }

    public void EndScreenCapture()
    {
        if (m_bGaugeRun == false)
            return;

        m_bGaugeRun = false;
        SceneMainGame scene = CSceneMgr.Instance.CurrentScene as SceneMainGame;
        if (scene != null)
        {
            scene.ResetRenderBackground();
        }
    }

    /// <summary>
    /// Shows the captured frame over the screen and fades it out; fadeblack holds it until
    /// EndScreenFade, movetoend skips the fade.
    /// </summary>
    public void StartScreenFade(Texture texture, bool fadeblack, bool underui, bool movetoend)
    {
        m_kScreenFadeTexture = texture;
        m_bScreenFadeBlack = fadeblack;
        m_bScreenFadeUnderUI = underui;
        m_fScreenFadeRemainTime = movetoend ? 0f : CConst.CAMERA_FADE_TIME;
    }

    public void EndScreenFade()
    {
        m_kScreenFadeTexture = null;
        m_bScreenFadeBlack = false;
        m_fScreenFadeRemainTime = 0f;
    }

    private void UpdateScreenFade(float deltatime)
    {
        if (m_fScreenFadeRemainTime <= 0f || m_bScreenFadeBlack)
            return;

        m_fScreenFadeRemainTime -= deltatime;
        if (m_fScreenFadeRemainTime <= 0f)
        {
            EndScreenFade();
        }
    }
    #endregion
}
