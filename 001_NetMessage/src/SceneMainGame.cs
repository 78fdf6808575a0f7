using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

using NetMessage;




public class SceneMainGame : SceneBase
{
    /// <summary>
    /// Cached from CEngine.Instance in OnEnter. StartScreenFade and ScreenCaptureBackround use it,
    /// so neither may be called before the scene has been entered.
    /// </summary>
    private CEngine m_pEngine;

    /// <summary>
    /// Set in OnEnter. InitHole reads hole, tee-shot and landing positions and the par number from
    /// it.
    /// </summary>
    private CTerrain m_pTerrain;

    //RenderTexture.
    private RenderTexture m_sRenderTexture;

    /// <summary>
    /// Component of the gauge prefab that OnEnter instantiates, found by its type name as a string.
    /// </summary>
    private CGauge m_CGauge;
    /// <summary>
    /// Green-point component from the prefab that OnEnter instantiates. InitHole resets it,
    /// ScreenCaptureBackround hides it and ResetRenderBackground shows it again.
    /// </summary>
    private CGreenPoints m_pGreenPoints;

    /// <summary>
    /// Scene object named "Sound_box", kept only when OnEnter finds it. SetSoundBox switches it on
    /// or off to match the effect-sound mute setting.
    /// </summary>
    private GameObject m_pSoundBox;
    
    //Hole Timer.
    private DateTime m_fHoleStartTime;
    /// <summary>
    /// Seconds of play on the current hole. InitHole zeroes it, and it grows only on frames where
    /// the hole has started and the tee shot has begun.
    /// </summary>
    private float m_fHoleCurTime;
    /// <summary>
    /// Time limit for the hole in seconds, set in InitHole from the per-par time table.
    /// </summary>
    private float m_fHoleTotalTime;
    /// <summary>
    /// Seconds left before the hole limit runs out, clamped to zero. It is recomputed every frame
    /// while the hole is started.
    /// </summary>
    private float m_fHoleRemainTime;

    //FirstView player.
    private CPlayer m_kFirstViewPlayer;
    /// <summary>
    /// Created as the last step of OnEnter, after the canvas has been cleared.
    /// ScreenCaptureBackround switches its render type so that the gauge is left out of the
    /// captured image.
    /// </summary>
    public UI_InGameMain m_pMainUI;

    //NEXT홀 대기.
    public static AudioSource m_kNextHoleWaitSound = null;

    /// <summary>
    /// Guards the one-time course and hole initialisation in SceneUpdateTime. OnExit sets it back
    /// to true, so entering the scene again repeats that setup.
    /// </summary>
    bool m_bFirstUpdate = true;

    List<GameObject> m_lstOnGaugeGameObject = new List<GameObject>();
    List<GameObject> m_lstOnGaugeHideGameObject = new List<GameObject>();

    /// <summary>
    /// Winner ceremony popup shown by CheckCeremony or CheckCeremonyForMatch. AfterCeremony
    /// destroys it and sets it to null on the PvP and leaderboard paths.
    /// </summary>
    UI_CeremonyWinner m_pCeremonyWinnerUI = null;
    UI_LeaderBoard mUI_LeaderBoard = null;

    public SceneMainGame()
    {
        sceneName = "MainGame";
    }

    /// <summary>
    /// Native Or Unity entire.
    /// </summary>
    public override string SceneResourceName
    {
        // The scene's resources are named by CEngine.Instance.m_tSceneName rather than by
        // sceneName, so the two names can differ.
        get
        {
            return CEngine.Instance.m_tSceneName;
        }
    }

    /// <summary>
    /// Lets other code reach the in-game UI without holding the scene. It returns null when the
    /// current scene is some other type.
    /// </summary>
    public static UI_InGameMain GetInGameMainUI()
    {
        SceneMainGame pInstance = CSceneMgr.Instance.CurrentScene as SceneMainGame;
        if (null == pInstance)
        {
            return null;
        }
        return pInstance.m_pMainUI;
    }

    /// <summary>
    /// Per-frame driver. It waits for players to load, runs first-time setup once, updates the hole
    /// timer, and then ticks the gameplay systems. Most of those systems are skipped while the
    /// gauge is running.
    /// </summary>
    protected override void SceneUpdateTime(float deltatime)
    {
        base.SceneUpdateTime(deltatime);

        // While the gauge runs, the load check below is skipped entirely, so the frame goes
        // straight on to the timer and the always-on updates.
        bool bGaugeRunState = CEngine.Instance.IsGaugeRunState();
        if (!bGaugeRunState)
        {
            // All room players must report loaded before anything else runs this frame. One
            // unloaded player delays setup and every update below, including the archive save.
            IDictionaryEnumerator kEnum = CPlayerManager.GetRoomPlayerEnumerator();

            while (kEnum.MoveNext())
            {
                CPlayer pInstance = (CPlayer)kEnum.Entry.Value;
                if (false == pInstance.IsLoaded())
                {
                    // Leaves the whole update, not just the loop, so InitHole can never run while
                    // a player is still loading.
                    return;
                }
            }
        }

        // First-time setup waits for both conditions: every player loaded (checked above) and the
        // additional download finished.
        if (m_bFirstUpdate && Singleton<AdditionalDownloadMgr>.Instance.IsDone)
        {
            // Cleared before the init calls, so a failure inside them is not retried on the next
            // frame.
            m_bFirstUpdate = false;

            // The course is set up only on stage 1 or for an observer. On later stages only the
            // hole is set up again.
            if ((1 == CEngine.Instance.m_nStageIndex) || Singleton<RoomManager>.Instance.IsMyPlayerObserver())
            {
                InitCourse();
            }

            InitHole();

            if (Singleton<FreeRoundingMgr>.Instance.IsNewVer())
            {
                Singleton<FreeRoundingMgr>.Instance.ResourceInit();
            }

            // The movie plays only on stage 1 of a single game, and only when the room has a movie
            // set.
            if (1 == CEngine.Instance.m_nStageIndex &&
                Singleton<RoomManager>.Instance.IsSingleGame() &&
                Singleton<RoomManager>.Instance.PlayMovie != null)
            {
                Handheld.PlayFullScreenMovie( Singleton<RoomManager>.Instance.PlayMovie, Color.black, FullScreenMovieControlMode.CancelOnInput, FullScreenMovieScalingMode.AspectFill );
            }

            // Games that are not multiplayer start the hole locally at once. Multiplayer games
            // wait for the server's hole-play notification.
            if (!Singleton<RoomManager>.Instance.IsMultiGame())
            {
                GAME_NOT_GAME_HOLE_PLAY();
            }
        }
        // Hole timer. The elapsed counter runs only after the tee shot starts, but the remaining
        // time is taken from the wall clock, so it keeps falling before that too.
        if (CEngine.Instance.IsHoleStart())
        {
            //Hole 시작하고 게임 시작 후 부터 PlayGimeTime 재기.
            if (CEngine.Instance.IsHoleTeeStart())
            {
                m_fHoleCurTime += deltatime;
            }

            // Remaining time is start time plus the limit, minus the current time from
            // TimeManager, truncated to whole seconds and clamped at zero. Example: a 300 s limit
            // with 200 s passed since the start gives 100; with 350 s passed it gives 0.
            m_fHoleRemainTime = Mathf.Max(0f, (int)(m_fHoleStartTime
                + new TimeSpan(0, 0, (int)m_fHoleTotalTime)
                - Singleton<TimeManager>.Instance.GetCurrentTime()).TotalSeconds);

            // The continue-play flag is handled once and cleared, so the AI-change request is sent
            // at most once per time the flag is set.
            if( Singleton<RoomManager>.Instance.m_bReadyForContinuePlay )
            {
                Singleton<RoomManager>.Instance.m_bReadyForContinuePlay = false;

                // Logs the remaining time as minutes and seconds. Example: 125 s logs "02 : 05".
                Debug.LogWarning(string.Format("{0:00} : {1:00}", (int)m_fHoleRemainTime / 60, (int)m_fHoleRemainTime % 60));

                // The AI-change request is sent only when more than 3 seconds are left. With 3 or
                // fewer, the flag is simply dropped.
                if (m_fHoleRemainTime > 3)
                {
                    Singleton<CNetwork>.Instance.GAME_REQ_AI_CHANGE();
                }
            }
        }
        //1프레임은 실행하기
        if (!bGaugeRunState && Singleton<AdditionalDownloadMgr>.Instance.IsDone)
        {
            // The room manager ticks only when the gauge is idle and downloads are done. Because
            // the load gate above has passed, this also runs on the same frame as the first-time
            // setup.
            Singleton<RoomManager>.Instance.Update(deltatime);
        }
        // Player data advances every frame that passes the load gate, gauge or not. It uses the
        // engine's real-time delta instead of the scene's deltatime.
        CPlayerManager.UpdateTime(CEngine.Instance.RealTimeSinceGameStartDelta); //CPlayer Data Update.

        // Ball simulation, guides, camera, green points and effects are frozen while the gauge
        // runs, which matches the captured background that ScreenCaptureBackround shows during the
        // gauge.
        if (!bGaugeRunState && Singleton<AdditionalDownloadMgr>.Instance.IsDone)
        {
            if (CSimBall.Instance != null)
            {
                CSimBall.Instance.UpdateTime(deltatime);
            }
            if (CSimBallGuide.Instance != null)
            {
                CSimBallGuide.Instance.UpdateTime(deltatime);
            }
            if (CSimBallGuideItem.Instance != null)
            {
                CSimBallGuideItem.Instance.UpdateTime(deltatime);
            }

            if (CBasicShotGuide.Instance != null)
            {
                CBasicShotGuide.Instance.UpdateTime(deltatime);
            }
            if (CMuligunLine.Instance != null)
            {
                CMuligunLine.Instance.UpdateTime(deltatime);
            }
            
            // Unlike the five calls above, these four are made without a null check, so their
            // instances must already exist. The putting grid and green points come from prefabs
            // that OnEnter instantiates.
            CPuttingGridLine.Instance.UpdateTime(deltatime);

            CameraManager.Instance.Update();
            
            CGreenPoints.Instance.Update();
            
            UIInfoBallCamera.Instance.UpdateTime(deltatime);

            Singleton<CEffectManager>.Instance.UpdateTime(deltatime);

            Singleton<InGameCelebrateMgr>.Instance.Update(deltatime);

            // The money-action animation is ticked only in free-rounding rooms.
            if (Singleton<RoomManager>.Instance.IsFreeRounding())
            {
                Singleton<MoneyActionMgr>.Instance.Update(deltatime);
            }
        }

        // The local archive save ticks on every frame that passes the load gate, including frames
        // when the gauge is running.
        Singleton<ArchiveManager>.Instance.UpdateForLocalSave(deltatime);
    }

    /// <summary>
    /// Late update runs only for the first-view player chosen in InitHole, and only once that
    /// player is loaded. Before InitHole has run, the field is null and nothing happens.
    /// </summary>
    protected override void SceneLateUpdateTime(float deltatime)
    {
        base.SceneUpdateTime(deltatime);

        if (null == m_kFirstViewPlayer || false == m_kFirstViewPlayer.IsLoaded())
        {
            return;
        }

        m_kFirstViewPlayer.LateUpdateTime(deltatime);
    }

    protected override void OnEnter(SceneBase oldScene)
    {
        // Screen-sized render target with a 24-bit depth buffer and the RGB565 format.
        // StartScreenFade and ScreenCaptureBackround draw into it, and it is created again on
        // every entry.
        m_sRenderTexture = new RenderTexture(Screen.width, Screen.height, 24, RenderTextureFormat.RGB565);

        base.OnEnter(oldScene);
        
        Singleton<LogManager>.Instance.LogUnity("SceneMainGame : OnEnter : ");

        m_pEngine = CEngine.Instance;
        
        // The loading tip is ended before the heavy prefab loading below.
        CEngine.Instance.EndLoadingTip();

        //Gauge Prefab.
        GameObject pGaugeObject = ResourceLoader.Load("prefabs/Gauge/Gauge Prefab") as GameObject;
        // The component is looked up by its type name as a string and cast with "as", so a prefab
        // without that component leaves the field null.
        GameObject pNewUIObject = (GameObject)GameObject.Instantiate(pGaugeObject);
        m_CGauge = pNewUIObject.GetComponent("CGauge") as CGauge;

        //Putting Gridprefab.
        GameObject pPuttingGridObject = ResourceLoader.Load("prefabs/PuttingGridLine Prefab") as GameObject;
        // Most of these instances are kept only in local variables. Later code reaches them
        // through their static Instance accessors (CSimBall.Instance, CPuttingGridLine.Instance,
        // Target.Instance and others), so instantiating the prefabs here is what makes those
        // accessors usable.
        GameObject pPuttingGridUIObject = (GameObject)GameObject.Instantiate(pPuttingGridObject);

        GameObject pGreenPointsObject = ResourceLoader.Load("prefabs/GreenPoints Prefab") as GameObject;
        GameObject pGreenPointsUIObject = (GameObject)GameObject.Instantiate(pGreenPointsObject);
        m_pGreenPoints = pGreenPointsUIObject.GetComponent("CGreenPoints") as CGreenPoints;

        GameObject pSimBallObject = ResourceLoader.Load("prefabs/SimBallNew Prefab") as GameObject;
        GameObject pSimBallUIObject = (GameObject)GameObject.Instantiate(pSimBallObject);

        GameObject pSimBallGuideObject = ResourceLoader.Load("prefabs/SimBallGuide Prefab") as GameObject;
        GameObject pSimBallGuideUIObject = (GameObject)GameObject.Instantiate(pSimBallGuideObject);
        GameObject pSimBallGuideItemObject = ResourceLoader.Load("prefabs/SimBallGuideItem Prefab") as GameObject;
        GameObject pSimBallGuideItemlUIObject = (GameObject)GameObject.Instantiate(pSimBallGuideItemObject);

        GameObject pBasicShotGuideObject = ResourceLoader.Load("prefabs/BasicShot Prefab") as GameObject;
        GameObject pBasicShotGuideUIObject = (GameObject)GameObject.Instantiate(pBasicShotGuideObject);
        GameObject pMuligunLineObject = ResourceLoader.Load("prefabs/Muligun Prefab") as GameObject;
        GameObject pMuligunLineGuideUIObject = (GameObject)GameObject.Instantiate(pMuligunLineObject);

        GameObject pTargetObject = ResourceLoader.Load("prefabs/Target Prefab") as GameObject;
        GameObject pTargetUIObject = (GameObject)GameObject.Instantiate(pTargetObject);

        // Caches the terrain singleton for the position and par queries in InitHole.
        m_pTerrain = CTerrain.Instance();
        
        // Turns off the GUI black frame for the game. OnExit turns it back on.
        GuiManager.Instance.UseBlackFrame = false;


        // First pass: makes sure every player in the room list has an in-game CPlayer, and creates
        // the missing ones.
        IDictionaryEnumerator kEnum = Singleton<RoomManager>.Instance.GetPlayerEnumerator();

        while (kEnum.MoveNext())
        {
            NetPlayerBase pNetPlayer = (NetPlayerBase)kEnum.Entry.Value;

            // In intro mode each in-game player is deleted first, so the lookup below finds
            // nothing and the player is generated fresh.
            if (Singleton<IntroTutorialMgr>.Instance.IsIntroMode())
            {
                CPlayerManager.DeleteInGamePlayer(pNetPlayer.UniqueID);
            }

            CPlayer pRoomPlayer = CPlayerManager.GetRoomPlayerByUniqueId(pNetPlayer.UniqueID);

            if (null == pRoomPlayer)
            {
                // The flag passed to GenerateInGamePlayer is true only for the local player under
                // dynamic loading. Under static loading it is also true for everyone in a
                // multiplayer game.
                if (CEngine.Instance.m_bUseDynamicLoading)
                {
                    CPlayerManager.GenerateInGamePlayer(null, pNetPlayer, (pNetPlayer.UniqueID == Singleton<RoomManager>.Instance.MyPlayer.UniqueID));        // Dynamic loading.
                }
                else
                {
                    CPlayerManager.GenerateInGamePlayer(null, pNetPlayer, (pNetPlayer.UniqueID == Singleton<RoomManager>.Instance.MyPlayer.UniqueID || Singleton<RoomManager>.Instance.IsMultiGame()));      // Static loading.
                }
            }
        }

        //list에는 인게임이지만 room list에 없는 사람들 전부삭제
        kEnum = CPlayerManager.GetRoomPlayerEnumerator();

        // Second pass: removes in-game players that no longer appear in the room list.
        while (kEnum.MoveNext())
        {
            CPlayer pRoomPlayer = (CPlayer)kEnum.Entry.Value;
            NetPlayerBase pNetPlayer = Singleton<RoomManager>.Instance.GetPlayerByUniqueId(pRoomPlayer.GetUniqueId());

            if (null == pNetPlayer)
            {
                CPlayerManager.DeleteInGamePlayer(pRoomPlayer.GetUniqueId());
                // After a deletion the walk starts over with a fresh enumerator, so the loop never
                // goes on over a collection it has just changed. The loop ends when a full pass
                // deletes nothing.
                kEnum = CPlayerManager.GetRoomPlayerEnumerator();
            }
        }

        //Light.
        GameObject pLightMain = GameObject.Find("Light_main");
        // The main light must exist, because it is used without a null check. It is limited to the
        // Player, Ball and Flag layers by OR-ing one bit for each layer.
        pLightMain.GetComponent<Light>().enabled = true;
        pLightMain.GetComponent<Light>().cullingMask =
            (1 << LayerMask.NameToLayer("Player")) |
            (1 << LayerMask.NameToLayer("Ball")) |
            (1 << LayerMask.NameToLayer("Flag"));

        // The optional back light covers the same layers as the main light plus the 3DUI layer.
        GameObject pLightBack = GameObject.Find("Light_back");
        if(null != pLightBack)
        {
            pLightBack.GetComponent<Light>().enabled = true;
            pLightBack.GetComponent<Light>().cullingMask =
                (1 << LayerMask.NameToLayer("Player")) |
                (1 << LayerMask.NameToLayer("Ball")) |
                (1 << LayerMask.NameToLayer("Flag")) |
                (1 << LayerMask.NameToLayer("3DUI"));
        }

        GameObject pLightUI = GameObject.Find("UILight");
        if( null != pLightUI )
        {
            // The UI light copies the main light's rotation, colour and intensity, so UI models
            // are lit like the course.
            pLightUI.transform.localRotation = pLightMain.transform.localRotation;
            pLightUI.GetComponent<Light>().color = pLightMain.GetComponent<Light>().color;
            pLightUI.GetComponent<Light>().intensity = pLightMain.GetComponent<Light>().intensity;
        }
        GameObject pLightSub = GameObject.Find("Light_sub");
        if( null != pLightSub )
        {
            // These optional lights and the sub camera are switched off together with all of their
            // children.
            pLightSub.SetActiveRecursively(false);
        }
        GameObject pLightRenderMain = GameObject.Find("Light_render_main");
        if( null != pLightRenderMain )
        {
            pLightRenderMain.SetActiveRecursively(false);
        }
        GameObject pLightRenderBack = GameObject.Find("Light_render_back");
        if( null != pLightRenderBack )
        {
            pLightRenderBack.SetActiveRecursively(false);
        }
        GameObject pSubCam = GameObject.Find("Sub Camera");
        if( null != pSubCam )
        {
            pSubCam.SetActiveRecursively(false);
        }

        // An empty string puts the camera manager into its default state.
        CameraManager.Instance.ChangeState(string.Empty);
        // The main camera draws every layer except Background and 3DUI. ResetRenderBackground
        // restores this same mask.
        Camera.main.cullingMask = ~( 1 << LayerMask.NameToLayer("Background") | 1 << LayerMask.NameToLayer("3DUI") );

        //SoundBox.
        GameObject pSoundBox = GameObject.Find("Sound_box");
        // Volume and mute are applied only when the sound box exists. Otherwise the missing object
        // is logged, and SetSoundBox will log again if it is called later.
        if (null != pSoundBox)
        {
            m_pSoundBox = pSoundBox;
            SetSoundBox();
        }
        else
        {
            Singleton<LogManager>.Instance.Log("SoundBox null");
        }


        CTerrainWeatherInfo pTerrainWeatherInfo = CTerrainWeatherInfo.Instance;

        // Drink alarms are set up, any running tutorial is destroyed, and all canvas controls are
        // released before the main UI is built.
        Singleton<DrinkManager>.Instance.InitReceiveAlarm();

        Singleton<TutorialManager>.Instance.DestroyTutorial();

        GuiManager.Instance.Canvas.ReleaseAll();

        //Tournament
        if( Singleton<RoomManager>.Instance.CurTournament != null )
        {
            // Tournament games load NPC talk data and quests for the tournament's ID, and apply
            // the temporary tutorial skill to the local player. OnExit resets that skill.
            Singleton<NpcTalkManager>.Instance.Parse(Singleton<RoomManager>.Instance.CurTournament.ID);

            Singleton<QuestManager>.Instance.InitQuest();
            Singleton<QuestManager>.Instance.SetTutorialTempSkill( Singleton<RoomManager>.Instance.CurTournament.ID, Singleton<RoomManager>.Instance.MyPlayer );
        }

        // Built last, after ReleaseAll, so the canvas clear above does not remove it.
        m_pMainUI = new UI_InGameMain(GuiManager.Instance.Canvas);
    }


    /// <summary>
    /// Undoes the OnEnter state: the first-update flag, the camera state, the black frame, the
    /// tournament skill, the NPC talk data and the UI stack.
    /// </summary>
    protected override void OnExit(SceneBase newScene)
    {
        base.OnExit(newScene);

        Singleton<LogManager>.Instance.LogUnity("SceneMainGame : OnExit : ");

        // Reset so that the next entry runs InitCourse and InitHole again.
        m_bFirstUpdate = true;

        CameraManager.Instance.ChangeState(string.Empty);

        GuiManager.Instance.UseBlackFrame = true;

        //Tournament.
        if( Singleton<RoomManager>.Instance.CurTournament != null )
        {
            Singleton<QuestManager>.Instance.ResetSkill( Singleton<RoomManager>.Instance.CurTournament.ID, Singleton<RoomManager>.Instance.MyPlayer );
        }

        Singleton<NpcTalkManager>.Instance.DestoryData();

        UIManager.Instance.Clear(true);
    }

    /// <summary>
    /// The room manager's current game type takes precedence. The real-room manager's game type is
    /// used only when the first one is null, and if both are null the event is dropped.
    /// </summary>
    public override void onNetworkClose(int iServerType)
    {
        if (Singleton<RoomManager>.Instance.CurGameType != null)
            Singleton<RoomManager>.Instance.CurGameType.onNetworkClose(iServerType);
        else if (Singleton<RealRoomManager>.Instance.CurGameType != null)
            Singleton<RealRoomManager>.Instance.CurGameType.onNetworkClose(iServerType);
    }

    public override void onNetworkConnected(int iServerType, bool bSuccess)
    {
        if (Singleton<RoomManager>.Instance.CurGameType != null)
            Singleton<RoomManager>.Instance.CurGameType.onNetworkConnected(iServerType, bSuccess);
        else if (Singleton<RealRoomManager>.Instance.CurGameType != null)
            Singleton<RealRoomManager>.Instance.CurGameType.onNetworkConnected(iServerType, bSuccess);
    }

    /// <summary>
    /// Room-leave answers are handled here first. After that every message, including a room leave,
    /// is forwarded to the current game type as well.
    /// </summary>
    public override void onNetworkEvent(int iMessageID, NetMessage.CPacketWrapper packet)
    {
        switch (iMessageID)
        {
            case (int)PROTOCOL.GAME_ANS_ROOM_LEAVE:
                {
                    // The answer is parsed from the packet bytes. An err of 0 means success and
                    // exits the room; any other value only logs the packet error message.
                    sGAME_ANS_ROOM_LEAVE rev = new sGAME_ANS_ROOM_LEAVE(null);
                    rev.ParseByteStream(ref packet.data);

                    if (rev.err == 0)
                    {
                        CEngine.Instance.ExitRoom();
                    }
                    else
                    {
                        Singleton<LogManager>.Instance.LogError(Singleton<CNetwork>.Instance.Make_PacketErrorMessage(rev, rev.err));
                    }
                }
                break;
        }

        // Same precedence as onNetworkClose: the room game type first, then the real-room game
        // type.
        if (Singleton<RoomManager>.Instance.CurGameType != null)
            Singleton<RoomManager>.Instance.CurGameType.onNetworkEvent(iMessageID, packet);
        else if (Singleton<RealRoomManager>.Instance.CurGameType != null)
            Singleton<RealRoomManager>.Instance.CurGameType.onNetworkEvent(iMessageID, packet);
    }

    /// <summary>
    /// Touch input is ignored while a level is loading. Otherwise it goes to the camera manager.
    /// </summary>
    public override void onTouchUp_1(Vector2 position)
    {
        //LoadingWaiteString 상태에서는 어떤 입력값도 들어가지않게 해야됨.
        if (Application.isLoadingLevel)
        {
            return;
        }
        
        CameraManager.Instance.onTouchUp_1(position);
    }

    public override void onTouchUp_2(Vector2 position)
    {
        //LoadingWaiteString 상태에서는 어떤 입력값도 들어가지않게 해야됨.
        if (Application.isLoadingLevel)
        {
            return;
        }

        CameraManager.Instance.onTouchUp_2(position);
    }

    public override void onTap_1(Vector2 position)
    {
        //LoadingWaiteString 상태에서는 어떤 입력값도 들어가지않게 해야됨.
        if (Application.isLoadingLevel)
        {
            return;
        }

        CameraManager.Instance.onTap_1(position);
        // Tap 1 is the only gesture that also reaches the base scene handler after the camera has
        // handled it.
        base.onTap_1(position);
    }

    public override void onTap_2(Vector2 position, Vector2 position2)
    {
        //LoadingWaiteString 상태에서는 어떤 입력값도 들어가지않게 해야됨.
        if (Application.isLoadingLevel)
        {
            return;
        }
		
        CameraManager.Instance.onTap_2(position, position2);
    }

    public override void onDrag_1(Gesture_1drag h)
    {
        //LoadingWaiteString 상태에서는 어떤 입력값도 들어가지않게 해야됨.
        if (Application.isLoadingLevel)
        {
            return;
        }

        // Drags move the camera only when there is a current player and that player accepts input.
        // Otherwise they are dropped.
        if (CPlayerManager.CurPlayerInstance() && true == CPlayerManager.CurPlayerInstance().IsAllowInput())
        {
            CameraManager.Instance.onDrag_1(h);
        }
    }

    public override void onDrag_2(Gesture_2drag h)
    {
        //LoadingWaiteString 상태에서는 어떤 입력값도 들어가지않게 해야됨.
        if (Application.isLoadingLevel)
        {
            return;
        }

        if (CPlayerManager.CurPlayerInstance() && true == CPlayerManager.CurPlayerInstance().IsAllowInput())
        {
            CameraManager.Instance.onDrag_2(h);
        }
    }


    //////////////////////////////////////////Scene Function/////////////////////////////////////////////////
    public void InitCourse()
    {
        // Loads the course by the preset ID from the engine's course data, then lets the player
        // manager set up its course state.
        CTerrain.Instance().InitCourse(CEngine.Instance.m_CourseData.m_nPresetID);

        CPlayerManager.InitCourse();
    }
    /// <summary>
    /// Per-hole setup, run once per entry from the first update. The order matters: room pre-init,
    /// terrain and players, then the guides, then room init, then the first-view player, target and
    /// physics, then the timer, and room post-init at the end.
    /// </summary>
    public void InitHole()
    {
        Singleton<LogManager>.Instance.Log("InitHole");

        // Called before anything reads HoleLoadInfo, which the terrain call below uses for wind
        // and cup position.
        Singleton<RoomManager>.Instance.OnPreInitHole();

        // Long-putting and near-pin rules pick their random point IDs before the hole is built.
        if (Singleton<RoomManager>.Instance.IsLongPuttingOrNearPinRule())
        {
            Singleton<SpecialGameRule>.Instance.GenerateRandomPointIDs();
        }

        NetMessage.sGAME_NOT_GAME_HOLE_LOADING_INFO holeLoadInfo = Singleton<RoomManager>.Instance.HoleLoadInfo;

        Singleton<BGMManager>.Instance.Stop(true);

        CameraManager.Instance.InitHole();

        // The terrain takes the hole number, wind power and direction, the room's tee position and
        // the hole-cup index.
        CTerrain.Instance().InitHole(CEngine.Instance.m_nHoleNumber, holeLoadInfo.envWindPower, holeLoadInfo.envWindDirection, Singleton<RoomManager>.Instance.RoomInfo.teePosition, holeLoadInfo.envHolecupIndex);


        Singleton<CEffectManager>.Instance.InitHole();

        CPlayerManager.InitHole();

        CSimBall.Instance.InitHole();
        CBasicShotGuide.Instance.InitHole();
        CSimBallGuide.Instance.InitHole();
        CSimBallGuideItem.Instance.InitHole();
        CMuligunLine.Instance.InitHole();

        // The room manager's hole init runs after players and guides are reset, and before the
        // first-view player is looked up.
        Singleton<RoomManager>.Instance.OnInitHole();

        // If no first-view player exists, the error is logged and the rest of setup is skipped.
        // That includes the target, physics, the hole timer and OnPostInitHole.
        m_kFirstViewPlayer = CPlayerManager.GetFirstViewPlayer();
        if (null == m_kFirstViewPlayer)
        {
            Singleton<LogManager>.Instance.LogUnityError("No First View Player");
            return;
        }

        // The name card shows the first-view player's login ID when the main UI exists.
        if (UI_InGameMain.Instance != null)
        {
            UI_InGameMain.Instance.ChangeNameCard(m_kFirstViewPlayer.GetNetPlayer().LoginID);
        }

        CPlayerManager.SetActive(m_kFirstViewPlayer, true);

        // The target defaults to the hole position. When a local player exists, it moves to the
        // landing point of a tee shot from that player's tee with the player's 1W club distance.
        Vector3 targetPos = m_pTerrain.GetHolePos();
        CPlayer myPlayer = CPlayerManager.MyPlayerInstance();
        if (myPlayer != null)
        {
            Vector3 TShotPos = m_pTerrain.GetTShotPos(myPlayer.GetTeeNumber());
            float fDisatance = myPlayer.GetClubDist(gs.CLUBTYPE.CT_1W);
            targetPos = m_pTerrain.GetIPPos(TShotPos, fDisatance, myPlayer.GetTeeNumber());
        }

        Target.Instance.InitHole(targetPos);
        CPhysics.Instance.InitHole(m_kFirstViewPlayer);

        m_pGreenPoints.InitHole();

        //Hole Timer.
        m_fHoleCurTime = 0;

        // In PvP and gamble matches the limit is one table entry. Otherwise it is multiplied by
        // par. Example: an entry of 60 with par 4 gives 240 s, while a PvP match keeps 60 s.
        if( Singleton<PvpMatchMgr>.Instance.IsPvpMatch()
            || Singleton<RoomManager>.Instance.IsGambleMatchMode()
            )
        {
            m_fHoleTotalTime = gs.CConst.HOLETIMEPERPAR[(int)Singleton<RoomManager>.Instance.RoomInfo.limitTime];
        }
        else
        {
            m_fHoleTotalTime = gs.CConst.HOLETIMEPERPAR[(int)Singleton<RoomManager>.Instance.RoomInfo.limitTime] * m_pTerrain.GetParNumber();
        }

        // Remaining time starts at the full limit. From the first frame of the started hole it is
        // recomputed from the start time.
        m_fHoleRemainTime = m_fHoleTotalTime;


        // Background rendering returns to the GUI-image mode with no texture, as
        // ResetRenderBackground also does.
        BGImgMgr.Instance.SetBackgroundMode( gs.BGCAMERAMODE.BGCAMERAMODE_GUIIMAGE, null, false );

        Singleton<RoomManager>.Instance.OnPostInitHole();

        if (null != CPlayerManager.MyPlayerInstance())
        {
            // Help objects on the terrain are hidden according to the local player's current shot
            // count.
            CTerrain.Instance().HideHelpObject(CPlayerManager.MyPlayerInstance().GetShotCount());
        }

        // shot data for ai
        if (GetActiveAIShotPlayerCount() > 0)
        {
            // AI shot data is loaded only when the AI-shot function is active, using the course
            // index, hole number and hole-cup index.
            CShotDataScript.Instance.InitHole(CEngine.Instance.m_CourseData.m_nCourseIndex, CEngine.Instance.m_nHoleNumber,
                (int)holeLoadInfo.envHolecupIndex);
        }
    }
    /// <summary>
    /// Applies the effect-sound settings to the sound box. Mute deactivates the whole object;
    /// otherwise it is activated and its AudioSource volume is set to the effect volume, if an
    /// AudioSource is attached.
    /// </summary>
    public void SetSoundBox()
    {
        if (null != m_pSoundBox)
        {
            if (true == Singleton<EffectSoundManager>.Instance.Mute)
            {
                m_pSoundBox.SetActive(false);

                Singleton<LogManager>.Instance.Log("SetSoundBox, SoundBox Mute");
            }
            else
            {
                m_pSoundBox.SetActive(true);

                AudioSource pAudioSource = m_pSoundBox.GetComponent<AudioSource>();
                if (null != pAudioSource)
                {
                    pAudioSource.volume = Singleton<EffectSoundManager>.Instance.Volume;

                    Singleton<LogManager>.Instance.Log("SetSoundBox, SoundBox Volume : " + pAudioSource.volume.ToString());
                }
                else
                {
                    Singleton<LogManager>.Instance.Log("SetSoundBox, AudioSource null");
                }
            }
        }
        else
        {
            Singleton<LogManager>.Instance.Log("SetSoundBox, SoundBox null");
        }
    }
    /// <summary>
    /// Chooses a function key by game type: single, guild war or tour single. It returns 0 when
    /// CFunctionScript reports that key inactive for the local player's level, and otherwise the
    /// key's configured value truncated to an int.
    /// </summary>
    public int GetActiveAIShotPlayerCount()
    {
        string name = string.Empty;

        if (Singleton<RoomManager>.Instance.IsSingleGame())
        {
            name = "AI_Shot_Single";
        }
        else if (Singleton<RoomManager>.Instance.IsGuildWarGame())
        {
            name = "AI_Shot_Friend";
        }
        else if (Singleton<RoomManager>.Instance.IsTourSingleGame())
        {
            name = "AI_Shot_Tour";
        }

        if (CFunctionScript.Instance.GetActive(name, (int)Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo.level) == false)
            return 0;

        return (int)(CFunctionScript.Instance.GetValue(name));
    }
    /// <summary>
    /// Draws one frame of the main camera into the scene's render texture, passes that texture to
    /// the engine's fade, then sets targetTexture back to null so the camera renders to the screen
    /// again.
    /// </summary>
    public void StartScreenFade(bool fadeblack, bool underui = false, bool movetoend = false)
    {
        Camera.main.targetTexture = m_sRenderTexture;
        Camera.main.Render();

        m_pEngine.StartScreenFade(Camera.main.targetTexture, fadeblack, underui, movetoend);

        Camera.main.targetTexture = null;
    }
    /// <summary>
    /// Freezes the current view into the scene render texture for use as the gauge background, then
    /// limits the main camera to what must still draw live on top of it. ResetRenderBackground
    /// undoes all of this.
    /// </summary>
    public void ScreenCaptureBackround()
    {
        bool overRourndScreenCapture = false;
        // Drawing type 3 is the run-state capture. It keeps the Player layer in the image, and
        // afterwards the main camera draws nothing live.
        if (m_pEngine.m_nDrawingTypeOnGauge == 3) // RunState
        {
            overRourndScreenCapture = true;
        }

        bool puttingScreenCapture = false;
        // Drawing type 1 counts as a putting capture only when the current player is not putting.
        // In that case Player and Shadow are left out of the image so that they can be drawn live.
        if ((m_pEngine.m_nDrawingTypeOnGauge == 1) && (CPlayerManager.CurPlayerInstance().IsPutting() == false))
        {
            puttingScreenCapture = true;
        }

        // Any running fade is ended first, so it does not end up in the captured image.
        m_pEngine.EndScreenFade();

        // The putting line is hidden only for the capture and shown again right after the extra
        // cameras have rendered.
        CPuttingLine.Instance.EnableRender(false); // last putting line

        if (true == puttingScreenCapture)
        {
            // Putting capture leaves out Background, 3DUI, Player and Shadow. The middle case
            // leaves out Background and Player, and run-state capture leaves out only Background.
            Camera.main.cullingMask = ~( 1 << LayerMask.NameToLayer("Background") | 1 << LayerMask.NameToLayer("3DUI") | 1 << LayerMask.NameToLayer("Player") | 1 << LayerMask.NameToLayer("Shadow") );
        }
        else if (overRourndScreenCapture == false)
        {
            Camera.main.cullingMask = ~( 1 << LayerMask.NameToLayer("Background") | 1 << LayerMask.NameToLayer("Player") );
        }
        else
        {
            Camera.main.cullingMask = ~( 1 << LayerMask.NameToLayer("Background") );
        }

        // Renders the main camera once into the render texture. The extra cameras below draw on
        // top of this same texture.
        Camera.main.targetTexture = m_sRenderTexture;
        Camera.main.Render();
        
        // 평소에 숨겨진 카메라들을 찾아서 건너 뛴것들부터 한번씩 그려줍니다.
        GameObject pWindInfoCamera = GameObject.Find("UI_WindInfo_cam");
        // For each extra camera, its own target texture is saved, it renders once into the shared
        // texture, and the saved target is put back. Each camera is optional.
        if (null != pWindInfoCamera)
        {
            RenderTexture sRenderTexture = pWindInfoCamera.GetComponent<Camera>().targetTexture;
            pWindInfoCamera.GetComponent<Camera>().targetTexture = m_sRenderTexture;
            pWindInfoCamera.GetComponent<Camera>().Render();
            pWindInfoCamera.GetComponent<Camera>().targetTexture = sRenderTexture;
        }
            
        pWindInfoCamera = GameObject.Find("UIInfoBallCamera Prefab(Clone)");
        if (null != pWindInfoCamera)
        {
            RenderTexture sRenderTexture = pWindInfoCamera.GetComponent<Camera>().targetTexture;
            pWindInfoCamera.GetComponent<Camera>().targetTexture = m_sRenderTexture;
            pWindInfoCamera.GetComponent<Camera>().Render();
            pWindInfoCamera.GetComponent<Camera>().targetTexture = sRenderTexture;
        }
        
        pWindInfoCamera = GameObject.Find("UICamera");
        if (null != pWindInfoCamera)
        {
            RenderTexture sRenderTexture = pWindInfoCamera.GetComponent<Camera>().targetTexture;
            pWindInfoCamera.GetComponent<Camera>().targetTexture = m_sRenderTexture;
            // The UI camera renders everything except the gauge into the capture. The render type
            // is then set to gauge-only, so the live UI draws just the gauge over the frozen
            // image.
            m_pMainUI.SetRenderType(UI_InGameMain.RENDER_TYPE.RENDER_TYPE_ALL_WITHOUT_GAUGE);
            pWindInfoCamera.GetComponent<Camera>().Render();
            m_pMainUI.SetRenderType(UI_InGameMain.RENDER_TYPE.RENDER_TYPE_ONLY_GAUGE);
            pWindInfoCamera.GetComponent<Camera>().targetTexture = sRenderTexture;
        }

        CPuttingLine.Instance.EnableRender(true);

        // Live drawing after the capture: nothing for run state, and only the Player layer in the
        // middle case. Putting capture uses the mask set below.
        if (overRourndScreenCapture == true)
        {
            Camera.main.cullingMask = 0;
        }
        else
        {
            if (true == puttingScreenCapture)
            {
                Camera.main.cullingMask = ~( 1 << LayerMask.NameToLayer("Background") | 1 << LayerMask.NameToLayer("3DUI") | 1 << LayerMask.NameToLayer("Water") );
                // The far clip becomes 1.5 times the distance from camera to player. Example: 20
                // units apart gives a far plane of 30 units.
                Camera.main.farClipPlane = Vector3.Distance(CameraManager.Instance.GetPos(), CPlayerManager.CurPlayerInstance().GetTransform().position) * 1.5f;
            }
            else
            {
                Camera.main.cullingMask = 1 << LayerMask.NameToLayer("Player");
            }
        }
        // The captured texture becomes the background. This must happen before targetTexture is
        // set back to null.
        BGImgMgr.Instance.SetBackgroundMode( gs.BGCAMERAMODE.BGCAMERAMODE_SCREENCAPTURE, Camera.main.targetTexture, true );

        Camera.main.targetTexture = null;


        // Overlay objects, the guides and the terrain are switched to capture mode, effects are
        // paused, and the current player's model and shadow are hidden while the gauge shows the
        // frozen image.
        CPuttingGridLine.Instance.EnableRender(false);
        m_pGreenPoints.EnableRender(false);
        Target.Instance.EnableRender(false);
        CTerrain.Instance().StartScreenCapture();

        CSimBall.Instance.EnableRender(false);
        CBasicShotGuide.Instance.EnableRender(false);
        CSimBallGuide.Instance.EnableRender(false);
        CSimBallGuideItem.Instance.EnableRender(false);
        CMuligunLine.Instance.EnableRender(false);

        Singleton<CEffectManager>.Instance.Pause();

        CPlayerManager.CurPlayerInstance().ShowPlayerObject(false);
        CPlayerManager.CurPlayerInstance().EnableShadowRender(false);

        Singleton<LogManager>.Instance.Log("gauge cullingmask : " + Camera.main.cullingMask );
    }
    /// <summary>
    /// Reverses ScreenCaptureBackround: GUI-image background, overlays and guides drawn again,
    /// terrain out of capture mode, effects resumed, player and shadow shown.
    /// </summary>
    public void ResetRenderBackground()
    {
        BGImgMgr.Instance.SetBackgroundMode(gs.BGCAMERAMODE.BGCAMERAMODE_GUIIMAGE, null, false);
        CPuttingGridLine.Instance.EnableRender(true);
        m_pGreenPoints.EnableRender(true);
        Target.Instance.EnableRender(true);
        CTerrain.Instance().EndScreenCapture();
        CSimBall.Instance.EnableRender(true);
        CBasicShotGuide.Instance.EnableRender(true);
        CSimBallGuide.Instance.EnableRender(true);
        CMuligunLine.Instance.EnableRender(true);
        CSimBallGuideItem.Instance.EnableRender(true);

        Singleton<CEffectManager>.Instance.Resume();

        // Restores the same mask that OnEnter sets, and replaces the far plane that a putting
        // capture may have shortened with the camera manager's hole distance.
        Camera.main.cullingMask = ~( 1 << LayerMask.NameToLayer("Background") | 1 << LayerMask.NameToLayer("3DUI") );
        Camera.main.farClipPlane = CameraManager.Instance.GetHoleCamFarDistance();
        if (null != m_pMainUI)
        {
            m_pMainUI.SetRenderType(UI_InGameMain.RENDER_TYPE.RENDER_TYPE_ALL);
        }

        CPlayerManager.CurPlayerInstance().ShowPlayerObject(true);
        CPlayerManager.CurPlayerInstance().EnableShadowRender(true);

        Singleton<LogManager>.Instance.Log("normal cullingmask : " + CUtil.Instance.MakeCullingMaskString(Camera.main.cullingMask));
    }
    /// <summary>
    /// Enables the putting grid and its rendering together with the same flag.
    /// </summary>
    public void EnablePuttingGrid(bool enable)
    {
        CPuttingGridLine.Instance.Enable(enable);
        CPuttingGridLine.Instance.EnableRender(enable);
    }
    /// <summary>
    /// Takes the hole start time from the PvP manager for the given uid and recomputes the
    /// remaining time at once, with the same clamped formula as the per-frame update.
    /// </summary>
    public void SetHoleStartTime(ushort uid)
    {
        DateTime kHoleStartTime = Singleton<PvpMatchMgr>.Instance.GetStartTime(uid);
        m_fHoleStartTime = kHoleStartTime;
        m_fHoleRemainTime = Mathf.Max(0f, (int)(m_fHoleStartTime
            + new TimeSpan(0, 0, (int)m_fHoleTotalTime)
            - Singleton<TimeManager>.Instance.GetCurrentTime()).TotalSeconds);
        Debug.Log("start time : " + m_fHoleStartTime);
        Debug.Log("server cur time : " + Singleton<TimeManager>.Instance.GetCurrentTime());
        Debug.Log("now time : " + DateTime.Now);
    }

    /// <summary>
    /// Takes the start time from the game history. The remaining time is not updated here; the next
    /// update of a started hole recomputes it.
    /// </summary>
    public void SetHoleStartTime()
    {
        DateTime kHoleStartTime = Singleton<GameHistoryManager>.Instance.GetStartTime();
        m_fHoleStartTime = kHoleStartTime;
    }
    public void SetHoleStartTime(DateTime sHoleStartTime)
    {
        m_fHoleStartTime = sHoleStartTime;
    }
    public void SetPuttingGridUI(gs.CLUBTYPE clubtype
        , gs.CLUBTYPE clubtypebydistance
        , Vector3 ballpos, Vector3 holepos)
    {
        CPuttingGridLine.Instance.SetPuttingGridLine(clubtype, clubtypebydistance, ballpos, holepos);
    }
    public void EnableGreenPoints(bool enable)
    {
        m_pGreenPoints.Enable(enable);
    }

    //////////////////////////////////////////UI Function////////////////////////////////////////////////////
    public override bool onUIEvent(ConstEHeader.EHTYPE EventHeader, string args)
    {  
		// Every UI event header is logged before it is dispatched.
		Singleton<LogManager>.Instance.LogUnity(EventHeader.ToString());
		
		switch(EventHeader)
		{
			case ConstEHeader.EHTYPE.EH_INTRO_SKIP: 
				Singleton<IntroTutorialMgr>.Instance.ModeSkip(); break;

			case ConstEHeader.EHTYPE.EH_QUIT_MESSAGEBOX_NO: 
				RemoveMessageBox(); break;
			
			// Records a mulligan use, then refreshes the current player's item state and the
			// mulligan button when they exist.
			case ConstEHeader.EHTYPE.EH_USE_MULLIGANS:
				// 뮬리간 익스플로젼
				Singleton<GameHistoryManager>.Instance.m_kUseItemRecord.UseMuligunItem();
				if (CPlayerManager.CurPlayerInstance())
					CPlayerManager.CurPlayerInstance().RefreshUseItem();
				

				if (UI_MuligunBtn.Instance != null)
					UI_MuligunBtn.Instance.Refresh();

                break;

			// Leaves the room through the engine's continue-play exit path.
			case ConstEHeader.EHTYPE.EH_IN_EXIT:
				CEngine.Instance.ExitRoomForContinue();
				break;
			
			case ConstEHeader.EHTYPE.EH_EXIT_YES:
				Application.Quit();
				break;
			case ConstEHeader.EHTYPE.EH_LOGIN_EXIT_NO:
                CEngine.Instance.Logout(true);
				break;
			// Sends the single-game give-up request, closes the topmost canvas control, and exits
			// the room without waiting for an answer.
			case ConstEHeader.EHTYPE.EH_REAL_GIVEUP_YES:
				if (Singleton<RoomManager>.Instance.CurTournament != null )
				{
					Tournament temptour = Singleton<DivisionManager>.Instance.GetTournament(Singleton<RoomManager>.Instance.CurTournament.ID);
					List <QuestData> curTourquestlist = null;

					if( temptour != null )
					{
						curTourquestlist = Singleton<QuestManager>.Instance.GetQuestList(Singleton<RoomManager>.Instance.CurTournament.ID, 0);
					}
				}
				Singleton<CNetwork>.Instance.GAME_REQ_SINGLE_GAME_GIVEUP();
				GuiManager.Instance.Canvas.DestroyLastCtrl();
				CEngine.Instance.ExitRoom();
				break;
			case ConstEHeader.EHTYPE.EH_LOGIN_EXIT_YES:
				CEngine.Instance.Logout(true);
				break;
			// Only sends the request and closes the topmost control. Leaving the room is left to
			// the server's answer.
			case ConstEHeader.EHTYPE.EH_ROOM_LEAVE_DURING_GAME_YES:
				Singleton<CNetwork>.Instance.GAME_REQ_ROOM_LEAVE_DURING_GAME();
				GuiManager.Instance.Canvas.DestroyLastCtrl();
				break;
        }
        // Returns true for every header, including ones no case handles.
        return true;
    }

    private void RemoveMessageBox()
    {
        CUtil.Instance.RemoveMessageBox();
    }

    //HOLE TIMER.
    public float GetHoleCurTime()
    {
        return m_fHoleCurTime;
    }
    public float GetHoleRemainTime()
    {
        return m_fHoleRemainTime;
    }


    // 게임이 Play상태로 전환됨
    public void GAME_NOT_GAME_HOLE_PLAY()
    {
        // Starts the hole in the engine, then takes the start time from the game history, and
        // finally notifies the local player when one exists. Both overloads behave the same.
        CEngine.Instance.StartHole();
        SetHoleStartTime();

        if (CPlayerManager.MyPlayerInstance())
            CPlayerManager.MyPlayerInstance().GAME_NOT_GAME_HOLE_PLAY();
    }

    public void GAME_NOT_GAME_HOLE_PLAY(NetMessage.sGAME_NOT_GAME_HOLE_PLAY msg)
    {
        CEngine.Instance.StartHole();
        SetHoleStartTime();

        if (CPlayerManager.MyPlayerInstance())
            CPlayerManager.MyPlayerInstance().GAME_NOT_GAME_HOLE_PLAY();
    }


    // 자신 이외의 플레이어가 샷 동작을 시작
    public void GAME_NOT_GAME_SHOT_EX(NetMessage.sGAME_NOT_GAME_SHOT_EX msg)
    {
        // The notification is passed on only when the uniqueId is in the room's player list and
        // also has an in-game CPlayer. The next two handlers use the same check.
        NetPlayerBase player = Singleton<RoomManager>.Instance.GetPlayerByUniqueId(msg.uniqueId);
        if (player != null)
        {
            CPlayer inGamePlayer = CPlayerManager.GetRoomPlayerByUniqueId(msg.uniqueId);
            if (inGamePlayer != null)
                inGamePlayer.GAME_NOT_GAME_SHOT_EX(msg);
        }
    }

    public void GAME_NOT_GAME_SHOT_TIMEOVER(NetMessage.sGAME_NOT_GAME_SHOT_TIMEOVER msg)
    {
        NetPlayerBase player = Singleton<RoomManager>.Instance.GetPlayerByUniqueId(msg.uniqueId);
        if (player != null)
        {
            CPlayer inGamePlayer = CPlayerManager.GetRoomPlayerByUniqueId(msg.uniqueId);
            if (inGamePlayer != null)
                inGamePlayer.GAME_NOT_GAME_SHOT_TIMEOVER(msg);
        }
    }

    public void GAME_NOT_GAME_SHOT_EX2(NetMessage.sGAME_NOT_GAME_SHOT_EX2 msg)
    {
        NetPlayerBase player = Singleton<RoomManager>.Instance.GetPlayerByUniqueId(msg.uniqueId);
        if (player != null)
        {
            CPlayer inGamePlayer = CPlayerManager.GetRoomPlayerByUniqueId(msg.uniqueId);
            if (inGamePlayer != null)
                inGamePlayer.GAME_NOT_GAME_SHOT_EX2(msg);
        }
    }


    // 슛이 결과를 통보함
    public void GAME_NOT_GAME_SHOT_RESULT(NetMessage.sGAME_NOT_GAME_SHOT_RESULT msg)
    {
        NetPlayerBase player = Singleton<RoomManager>.Instance.GetPlayerByUniqueId(msg.uniqueId);
        if (player != null)
        {
            CPlayer inGamePlayer = CPlayerManager.GetRoomPlayerByUniqueId(msg.uniqueId);
            if (inGamePlayer != null)
                inGamePlayer.GAME_NOT_GAME_SHOT_RESULT(msg);
        }
    }

    /// <summary>
    /// A double-par notification is only logged with the player's ID.
    /// </summary>
    public void GAME_NOT_GAME_DOUBLEPAR(NetMessage.sGAME_NOT_GAME_DOUBLEPAR msg)
    {
        Singleton<LogManager>.Instance.LogUnity("OnDoublePar : " + msg.uniqueId);
    }

    void ShowCenterAni( string aniName )
    {
        new GuiOneShotAni(GuiManager.Instance.Canvas, aniName
            , new Vector2((float)(Screen.width / 2), (float)(Screen.height / 2))
            , null, false
            );
    }

    // 다음 플레이어로의 턴 변경 통보
    public void GAME_NOT_GAME_NEXT_PLAYER(NetMessage.sGAME_NOT_GAME_NEXT_PLAYER msg)
    {
        // Handles a server turn change. In PvP and gamble matches it can be ignored; otherwise
        // only the local player reacts, and only when the message names that player.
        CPlayer curplayer = CPlayerManager.CurPlayerInstance();
        CPlayer myplayer = CPlayerManager.MyPlayerInstance();

        // In PvP and gamble matches, a turn change is ignored while it is the local player's turn,
        // they are on the tee shot, and their shot has not ended.
        if ( Singleton<PvpMatchMgr>.Instance.IsPvpMatch()
            || Singleton<RoomManager>.Instance.IsGambleMatchMode() )
        {
            if ( ( myplayer == curplayer ) && myplayer.IsTShot() && !myplayer.IsShotEnd() )
            {
                return;
            }
        }

        // It is also ignored in those modes while the current player may still shoot.
        if ( Singleton<PvpMatchMgr>.Instance.IsPvpMatch()
            || Singleton<RoomManager>.Instance.IsGambleMatchMode() )
        {
            if (curplayer.IsAllowShot())
            {
                return;
            }
        }

        Singleton<LogManager>.Instance.Log("recv next player : " + msg.uniqueId + ", " + (myplayer == null ? "null" : myplayer.GetUniqueId().ToString()));

        if (null != myplayer && myplayer.GetUniqueId() == msg.uniqueId)
        {
            myplayer.GAME_NOT_GAME_NEXT_PLAYER();
        }
    }

    // 해저드로 인해 플레이 불가능한 상황 전달
    public void GAME_NOT_GAME_UNPLAYABLE(NetMessage.sGAME_NOT_GAME_UNPLAYABLE msg)
    {
        CPlayer myplayer = CPlayerManager.MyPlayerInstance();
        if (null != myplayer && myplayer.GetUniqueId() == msg.uniqueId)
        {
            // Acts only for the local player. The ball's new position comes from the message's
            // three coordinates, converted to floats.
            myplayer.GAME_NOT_GAME_UNPLAYABLE(new Vector3((float)msg.balldstx, (float)msg.balldsty, (float)msg.balldstz), false);
        }
    }

    /// <summary>
    /// Local end-of-hole processing. It sets scores, builds the hole result, records it, updates
    /// tournament quests and missions, and then moves on to the ceremony flow.
    /// </summary>
    public void GAME_NOT_GAME_HOLE_RESULT()
    {
        // Long-putting and near-pin rules set a hole score for every room player. Other modes set
        // only the local player's.
        if (Singleton<RoomManager>.Instance.IsLongPuttingOrNearPinRule())
        {
            IDictionaryEnumerator pEnum = CPlayerManager.GetRoomPlayerEnumerator();
            while (pEnum.MoveNext())
            {
                CPlayer pCPlayer = (CPlayer)pEnum.Entry.Value;

                if (pCPlayer != null)
                {
                    pCPlayer.SetHoleScore();
                }
            }
        }
        else
        {
            CPlayerManager.MyPlayerInstance().SetHoleScore();
        }

        if( Singleton<RoomManager>.Instance.IsLongPuttingOrNearPinRule() )
        {
            Singleton<SpecialGameRule>.Instance.UpdateSinglePlayPointSpecialRuleRank();
        }

        // The result message is built by the room manager and stored in the game history under the
        // terrain's hole number.
        NetMessage.sGAME_NOT_GAME_HOLE_RESULT msg = Singleton<RoomManager>.Instance.MakeHoleResult();
        Singleton<GameHistoryManager>.Instance.AddHoleResult(
            msg, CTerrain.Instance().GetHoleNumber()
            );

        //tutorial quest
        if (Singleton<RoomManager>.Instance.CurTournament != null)
        {
            // Tournament games check quest and archive progress against the result. World-career
            // tournaments also check mission clears.
            Singleton<QuestManager>.Instance.CheckProgressQuestGameHoleResult(msg);
            Singleton<ArchiveManager>.Instance.CheckProgressGameHoleResult(msg);

            // 월드커리어 미션 클리어 확인
            if( Singleton<RoomManager>.Instance.CurTournament.IsWorldCareer() )
            {
                Singleton<WorldCareerManager>.Instance.MissionClearChecker( msg );
            }
        }

        // In intro mode step 2 shows the intro winner ceremony, and any other step goes straight
        // to AfterCeremony. Outside intro mode CheckCeremony decides.
        if (Singleton<IntroTutorialMgr>.Instance.IsIntroMode())
        {
            if (Singleton<IntroTutorialMgr>.Instance.GetIntroStep() == 2)
            {
                CPlayerManager.CurPlayerInstance().SetState(gs.PLAYERSTATE.PS_CEREMONY);

                new UI_CeremonyWinnerForIntro(GuiManager.Instance.Canvas);
            }
            else
                AfterCeremony();
        }
        else
        CheckCeremony();
    }

    // 게임의 결과(HoleScore)를 전달
    public void GAME_NOT_GAME_HOLE_RESULT(NetMessage.sGAME_NOT_GAME_HOLE_RESULT msg)
    {
        // Server hole results: for each entry the login ID bytes become a string, and a matching
        // room player gets score, shot count, hole result and total compensation. Entries with no
        // matching player are skipped.
        for (int i = 0; i < msg.count; ++i)
        {
            string _loginid = CUtilPlugin.Instance.MakeString(msg.data[i].loginId);
            CPlayer curplayer = CPlayerManager.GetRoomPlayerByloginId(_loginid);

            if (null != curplayer)
            {
                curplayer.SetHoleScore((int)msg.data[i].score, (int)msg.data[i].shot, msg.data[i].holeResult);
                curplayer.SetGamePoint((float)msg.data[i].totalCompensation, 0f);
            }
        }

        // Every mode records the server message. World-rank games also record a data set built
        // from AI results, and guild-war games one built locally by MakeHoleResult.
        if( Singleton<RoomManager>.Instance.IsWorldRank() )
        {
            Singleton<GameHistoryManager>.Instance.AddHoleResult(
                msg, CTerrain.Instance().GetHoleNumber()
                );
            NetMessage.sGAME_NOT_GAME_HOLE_RESULT dataMsg = Singleton<RoomManager>.Instance.MakeAIHoleResult();
            Singleton<GameHistoryManager>.Instance.AddHoleResultDataSet( 
                dataMsg, CTerrain.Instance().GetHoleNumber()
                );
        }
        else if( Singleton<RoomManager>.Instance.IsGuildWarGame() )
        {
            NetMessage.sGAME_NOT_GAME_HOLE_RESULT dataMsg = Singleton<RoomManager>.Instance.MakeHoleResult();
            Singleton<GameHistoryManager>.Instance.AddHoleResult(
                msg, CTerrain.Instance().GetHoleNumber()
                );
            Singleton<GameHistoryManager>.Instance.AddHoleResultDataSet( 
                dataMsg, CTerrain.Instance().GetHoleNumber()
                );
        }
        else
        {
            Singleton<GameHistoryManager>.Instance.AddHoleResult(
                msg, CTerrain.Instance().GetHoleNumber()
                );
        }
    }

    /// <summary>
    /// Returns false when there is no stored hole result. Otherwise it marks every player holed
    /// out, switches to the hole-out camera, clears the canvas, pushes the skins-match round result
    /// and returns true.
    /// </summary>
    public bool CheckGambleHoleResult()
    {
        Singleton<LogManager>.Instance.Log("CheckGambleHoleResult");

        HoleResult holeResult = Singleton<GameHistoryManager>.Instance.GetHoleResult();
        if( holeResult == null )
        {
            return false;
        }

        CPlayerManager.SetAllPlayerHoleOut();

        CameraManager.Instance.ChangeState("HoleOutCamera"); 
        GuiManager.Instance.Canvas.DestroyAll();

        UIManager.Instance.Push<UI_SkinsMatch_RoundResult>( "SkinsMatch/SkinsMatch_RoundResult", false, false );

        return true;
    }

    public void CheckCeremonyForMatch(NetMessage.sGAME_NOT_GAME_RESULT msg)
    {
        // PlayCeremony returns the top hole result, or null when there is none; null skips
        // straight to AfterCeremony.
        HoleResultData highestHole = CPlayerManager.PlayCeremony();
        if (null == highestHole)
        {
            AfterCeremony();
            return;
        }

        CPlayer player = CPlayerManager.GetRoomPlayerByName(highestHole.loginId);
        if (player != null)
        {
            // PvP matches show the winner's total score, while gamble matches show the hole's
            // score field.
            if( Singleton<PvpMatchMgr>.Instance.IsPvpMatch() )
            {
                m_pCeremonyWinnerUI = new UI_CeremonyWinner(GuiManager.Instance.Canvas
                    , highestHole.loginId, player.GetNetPlayer().GetJoinInfo().hubUniqueId
                    , player.GetNetPlayer().m_strNatinalCode
                    , player.GetTotalScore()
                    );
            }
            else if( Singleton<RoomManager>.Instance.IsGambleMatchMode())
            {
                m_pCeremonyWinnerUI = new UI_CeremonyWinner(GuiManager.Instance.Canvas
                    , highestHole.loginId, player.GetNetPlayer().GetJoinInfo().hubUniqueId
                    , player.GetNetPlayer().m_strNatinalCode
                    , highestHole.score
                    );
            }
        }
        else
        {
            AfterCeremony();
        }
    }

    /// <summary>
    /// Shows the winner ceremony when the engine's hole is in the ceremony phase, and otherwise
    /// moves straight on to AfterCeremony. A missing winner or missing player also leads to
    /// AfterCeremony.
    /// </summary>
    public void CheckCeremony()
    {
        Singleton<LogManager>.Instance.Log("CheckCeremony");

        if (CEngine.Instance.IsHoleProceedingCeremony())
        {
            HoleResultData highestHole = CPlayerManager.PlayCeremony();

            if (null == highestHole)
            {
                AfterCeremony();
            }
            else
            {
                if (Singleton<RoomManager>.Instance.IsLongPuttingOrNearPinRule())
                {
                    // A winner no longer among the players gets no ceremony, as in
                    // CheckCeremonyForMatch.
                    CPlayer mPlayer = CPlayerManager.GetRoomPlayerByName(highestHole.loginId);
                    if (null == mPlayer)
                    {
                        AfterCeremony();
                        return;
                    }
                    m_pCeremonyWinnerUI = new UI_CeremonyWinner(GuiManager.Instance.Canvas
                        , highestHole.loginId, mPlayer.GetNetPlayer().GetJoinInfo().hubUniqueId
                        , mPlayer.GetNetPlayer().m_strNatinalCode
                        , highestHole.shTotalScore
                        );
                }
                else
                {
                    // A winner with no in-game player gets no ceremony, and the flow moves on
                    // without waiting.
                    CPlayer player = CPlayerManager.GetRoomPlayerByName(highestHole.loginId);
                    if (null == player)
                    {
                        AfterCeremony();
                        return;
                    }
                    // PvP shows the player's running total score. Other modes show the hole
                    // result's total score.
                    if (Singleton<PvpMatchMgr>.Instance.IsPvpMatch())
                    {
                        m_pCeremonyWinnerUI = new UI_CeremonyWinner(GuiManager.Instance.Canvas
                            , highestHole.loginId, player.GetNetPlayer().GetJoinInfo().hubUniqueId
                            , player.GetNetPlayer().m_strNatinalCode, player.GetTotalScore()
                            );
                    }
                    else
                    {
                        m_pCeremonyWinnerUI = new UI_CeremonyWinner(GuiManager.Instance.Canvas
                            , highestHole.loginId, player.GetNetPlayer().GetJoinInfo().hubUniqueId, player.GetNetPlayer().m_strNatinalCode, highestHole.shTotalScore);
                    }
                  
                }
            }
        }
        else
        {
            AfterCeremony();
        }
    }

    /// <summary>
    /// Runs after the ceremony. It chooses between the PvP last-hole board, the leaderboard
    /// variants and going straight to AfterLeaderBoard, and it always clears the tutorial guide
    /// line at the end.
    /// </summary>
    public void AfterCeremony()
    {

        if (Singleton<IntroTutorialMgr>.Instance.IsIntroMode())
        {
            new GuiOneShotAni(GuiManager.Instance.Canvas, "TinyAni/change"
                , new Vector2((float)(Screen.width / 2), (float)(Screen.height / 2))
                , null, false
                );
            if( UI_CeremonyWinnerForIntro.Instance != null )
            {
                UI_CeremonyWinnerForIntro.Instance.Destroy();
            }
        }

        // && binds tighter than ||, so this reads (multi and not PVP) or (single and skip flag off
        // and not free rounding). Example: a single free-rounding game gives false, while a multi
        // non-PVP game gives true even when free rounding.
        bool isLeaderBoard = (Singleton<RoomManager>.Instance.IsMultiGame() && !Singleton<RoomManager>.Instance.IsPVP())        // 멀티인 경우 PVP 가 아닌경우만 LeaderBoard 표시
                          || (!Singleton<RoomManager>.Instance.IsMultiGame() && !CEngine.Instance.m_bLeaderBoardSkip) && !Singleton<RoomManager>.Instance.IsFreeRounding();        // 싱글이면서 m_bLeaderBoard 가 false 인 경우에는 표시하지 않는다

        Singleton<LogManager>.Instance.Log("AfterCeremony : " + isLeaderBoard);

        // PvP matches always show the last-hole match board, whatever isLeaderBoard is. Any
        // earlier board is destroyed and replaced.
        if( Singleton<PvpMatchMgr>.Instance.IsPvpMatch() )
        {
            CameraManager.Instance.ChangeState("HoleOutCamera"); 
            GuiManager.Instance.Canvas.DestroyAll();

            if (UI_LastHoleMatchLeaderBoard.Instance != null)
            {
                UI_LastHoleMatchLeaderBoard.Instance.Destroy();
                UI_LastHoleMatchLeaderBoard.Instance = new UI_LastHoleMatchLeaderBoard();
            }
            else
                UI_LastHoleMatchLeaderBoard.Instance = new UI_LastHoleMatchLeaderBoard();

            if( m_pCeremonyWinnerUI != null )
            {
                m_pCeremonyWinnerUI.Destroy();
                m_pCeremonyWinnerUI = null;
            }
        }
        else if( isLeaderBoard )
        {
            CameraManager.Instance.ChangeState("HoleOutCamera"); 

            // Gamble matches show the round result through CheckGambleHoleResult, whose return
            // value is not used here.
            if (Singleton<RoomManager>.Instance.IsGambleMatchMode())
            {
				CheckGambleHoleResult();
            }

            else if( Singleton<RoomManager>.Instance.IsLongPuttingOrNearPinRule() )
            {
                // Long-putting and near-pin rules clear the canvas and push the special-rule
                // scoreboard, which is initialised only if the push returns an instance.
                GuiManager.Instance.Canvas.DestroyAll();

                Singleton<SpecialGameRule>.Instance.m_CurrentLongPuttingScoreBoard = 
                    UIManager.Instance.Push<SpecialGameRuleScoreBoard>( "Custom_Match/Custom_longputting/Custom_long_pause", false, false );
                if( Singleton<SpecialGameRule>.Instance.m_CurrentLongPuttingScoreBoard != null )
                {
                    Singleton<SpecialGameRule>.Instance.m_CurrentLongPuttingScoreBoard.Init( true );
                }

                if( m_pCeremonyWinnerUI != null )
                {
                    m_pCeremonyWinnerUI.Destroy();
                    m_pCeremonyWinnerUI = null;
                }
            }
            //Quest
            else if (Singleton<TutorialManager>.Instance.IsTutorialPlaying() && !Singleton<IntroTutorialMgr>.Instance.IsIntroMode())
            {
                // A quest tutorial that is not the intro runs its own check instead of showing a
                // leaderboard.
                Singleton<QuestManager>.Instance.QuestTutorialCheck();
            }
            else
            {
                // The intro shows the tutorial leaderboard. Otherwise any existing leaderboard is
                // destroyed and a new one is created.
                if (Singleton<IntroTutorialMgr>.Instance.IsIntroMode())
                {
                    new UI_TutorialLeaderBoard(GuiManager.Instance.Canvas, true);
                }
                else if (UI_LeaderBoard.Instance != null)
                {
                    UI_LeaderBoard.Instance.Destroy();

                    UI_LeaderBoard.Instance = new UI_LeaderBoard(GuiManager.Instance.Canvas, true, true);
                }
                else
                    UI_LeaderBoard.Instance = new UI_LeaderBoard(GuiManager.Instance.Canvas, true, true);
            }

            // The ceremony popup is removed on every leaderboard path.
            if( m_pCeremonyWinnerUI != null )
            {
                m_pCeremonyWinnerUI.Destroy();
                m_pCeremonyWinnerUI = null;
            }
        }
        else
        {
            // When no leaderboard is shown, the flow continues straight to AfterLeaderBoard.
            AfterLeaderBoard();
        }
        // The tutorial guide line is reset and destroyed on every path once the ceremony is over.
        if( UI_TutorialGuideLine.Instance != null )
        {
            UI_TutorialGuideLine.Instance.Reset();
            UI_TutorialGuideLine.Instance.Destroy();
        }
    }

    /// <summary>
    /// Decides what follows a hole: end the game, exit the room, go to the next hole, show the
    /// free-rounding pause, or send the tournament result. The room type selects the branch.
    /// </summary>
    public void AfterLeaderBoard()
    {
        Singleton<LogManager>.Instance.Log("AfterLeaderBoardEnd");

        if (Singleton<RoomManager>.Instance.CurGameType == null)
        {
            if (Singleton<RealRoomManager>.Instance.CurGameType != null)
            {
                if (Singleton<RoomManager>.Instance.GetPlayerByLoginId(Singleton<RoomManager>.Instance.MyPlayer.LoginID) == null)        // 싱글 게임 도중 나갔으면 룸으로 이동
                {
                    CEngine.Instance.ExitRoom();
                    return;
                }
            }

            CEngine.Instance.EndGame();     // RoomManager 가 NULL 이면 Exit Message 가 없는 상태에서 EndGame 을 호출한 경우임
        }
        else if (Singleton<RoomManager>.Instance.IsMultiGame())
        {
            // Multiplayer games end through the engine, without checking for a last hole.
            CEngine.Instance.EndGame();
        }
        else if (Singleton<RoomManager>.Instance.IsGuestPlaying())
        {
            Singleton<LogManager>.Instance.Log("guest play hole end : " + CTerrain.Instance().GetHoleNumber() + " / " + CEngine.Instance.m_CourseData.m_nHoleCount);
            // Guests exit the room after the course's last hole and go to the next hole otherwise.
            // Example: hole 9 of a 9-hole course exits.
            if (CTerrain.Instance().GetHoleNumber() == CEngine.Instance.m_CourseData.m_nHoleCount)
            {
                CEngine.Instance.ExitRoom();
            }
            else
            {
                CEngine.Instance.SetNextHole();
            }
        }
        else if( Singleton<RoomManager>.Instance.IsFreeRounding() )
        {
            CameraManager.Instance.ChangeState("HoleOutCamera");
            // Free rounding stores star info for the course, tee and hole number minus one (hole 1
            // is sent as 0), with the local shot count and par. The packet is sent only when
            // SetStarInfo returns true.
            bool bIsSetStar = Singleton<FreeRounding>.Instance.SetStarInfo(CEngine.Instance.m_CourseData.m_nCourseIndex, 
                Singleton<RoomManager>.Instance.RoomInfo.teePosition, CEngine.Instance.m_nHoleNumber - 1,
                    CPlayerManager.MyPlayerInstance().GetShotCount(), CTerrain.Instance().GetParNumber());

            if (bIsSetStar)
            {
                Singleton<FreeRounding>.Instance.SendPacket();
            }

            // The pause popup is created only when none is already showing. The method then
            // returns without moving to another hole.
            if( !UI_PausePopup.isShowPausePopup )
            {
            new UI_PausePopup(GuiManager.Instance.Canvas, true);
            }

            return;
        }
        else if (Singleton<RoomManager>.Instance.CurTournament != null && Singleton<GameHistoryManager>.Instance.LastHoleIndex == CTerrain.Instance().GetHoleNumber())
        {
            // On a tournament's last hole the result is sent only while connected, checked with
            // the same value that the reconnect path uses. Otherwise a reconnect is tried, and
            // nothing is sent on this call.
            if (Singleton<CNetwork>.Instance.IsConnect(20000))
            {
                // The memory check and reset run just before the single-game result is sent, with
                // the room's tournament, round, game key and records.
                MemoryEncryption.Instance.CheckSingleGameHacking();

                MemoryEncryption.Instance.Reset();

                Singleton<CNetwork>.Instance.GAME_REQ_SINGLE_GAME_RESULT(
                    Singleton<RoomManager>.Instance.RoomInfo.tournamentId,
                    Singleton<RoomManager>.Instance.RoomInfo.roundIdx,
                    Singleton<RoomManager>.Instance.GameKey,
                    Singleton<GameHistoryManager>.Instance.m_sGameRecord,
                    Singleton<GameHistoryManager>.Instance.m_sHoleRecords
                    );
            }
            else
            {
                CUtil.Instance.TryReconnect(20000);
            }
        }
        else
        {
            // Any other case moves on to the next hole.
            CEngine.Instance.SetNextHole();
        }
    }
}
