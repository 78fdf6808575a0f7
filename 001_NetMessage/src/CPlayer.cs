/*
 * Holds one golfer's match state and scene bindings: player, previous and packet states, score and
 * shot counters kept in EncryptionDataInteger wrappers, mulligan records, club objects, IK bone
 * transforms with current and target angles, and links to the engine, scene, ball and gauge. Start
 * runs Init, which creates object instances and, for a non-negative player type, uses
 * SetObjectLink to cache shaders, club objects and bones, then deactivates the player and zeroes
 * the counters. SetActive toggles resources, shadow, visibility and camera culling. On activation
 * it decides where the golfer resumes from the match status, the current state and the last shot's
 * stop time. Most Is* queries compare m_ePlayerState against ranges of PLAYERSTATE, so they depend
 * on the enum's declared order.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using dir = gs.SHOTDIRECTION;
using tr = gs.TERRAINTYPE;
using tg = gs.TERRAINGROUP;
using state = gs.PLAYERSTATE;

public partial class CPlayer : CPlayerBase
{
    /// <summary>
    /// Empty constructor; all setup happens in Init, which Start calls.
    /// </summary>
    public CPlayer()
    {

    }    

    // state var
    state m_ePlayerState = state.PS_INIT;
    state m_ePrevPlayerState = state.PS_INIT;
    /// <summary>
    /// Kept apart from m_ePlayerState so the state reported by the network can differ from the
    /// state this client is running.
    /// </summary>
    state m_ePlayerPacketState = state.PS_INIT;

    gs.VOICESTATE m_eVoiceState = gs.VOICESTATE.VS_INIT;

    // net var
    NetPlayerBase m_pNetPlayer = null;
    int m_nUniqueId = 0;
    string m_sPlayerName;

    bool m_bMyPlayer = false;
    bool m_bActive = false;
    bool m_bInitialized = false;

    float m_fHoleLoadingPercent = 0f;
    bool m_bIsTShot = false;

    // player state
    float m_fPlayerStateTime = 0f;
    int m_nPlayerStateCount = 0;
    
    float m_fPlayerTransparency = 0f;
    float m_fMainLightCurrentIntensity = 0f;
    
    Ability m_nPlayerStat = new Ability();

    /// <summary>
    /// Reads and writes go through GetData and SetData on the wrapper. Init assigns a fresh wrapper
    /// holding zero for this field and the three shot counters below, so these properties are meant
    /// to be used only after Init has run.
    /// </summary>
    EncryptionDataInteger _m_nTotalScore; int m_nTotalScore { get { return _m_nTotalScore.GetData(); } set { _m_nTotalScore.SetData(value); } }
                          
    gs.PLAYERANIMATION mReservedAni;
    
    List<CGamePoint> m_sGamePointThisTurn = new List<CGamePoint>();

    bool mRcvShotResult = false;        // server network packet
    bool mConcedeEnd = false;           // server network packet

    bool mIsContinueReplayShot = false;

    bool mShotStartServer = false; public bool ShotStartServer { get { return mShotStartServer; } set { mShotStartServer = value; } }        //serverShotStart
    float mShotStartServerWaitingTime = 0f;
        
    /// <summary>
    /// Fixed at 19 entries each; any index outside 0 to 18 throws.
    /// </summary>
    float[] m_fClubDist = new float[19];
    float[] m_fMaxClubDist = new float[19];

    // result
    EncryptionDataInteger _m_nShotCount; int m_nShotCount { get { return _m_nShotCount.GetData(); } set { _m_nShotCount.SetData(value); } }
    EncryptionDataInteger _m_nTotalShotCount; int m_nTotalShotCount { get { return _m_nTotalShotCount.GetData(); } set { _m_nTotalShotCount.SetData(value); } }
    EncryptionDataInteger _m_nResultShotCount; int m_nResultShotCount { get { return _m_nResultShotCount.GetData(); } set { _m_nResultShotCount.SetData(value); } }
    

    float m_fGamePoint = 0f;
    float m_fGamePointThisHole = 0f;

    float m_fLongestShotThisHole = 0f;
    float m_fLongestShotThisMatch = 0f;
    int m_nLongestShotNumber = 0;
    float m_fLongestShotTime = 0;

    // turn control
    bool m_holeout = false;
    bool m_pointCalculate = false;

    // last shot info
    CShotInfo m_CLastShotInfo = new CShotInfo();

    //MULLIGAN
    private int m_iMuligunStartIdx = 0;
    private int m_iMuligunEndIdx = 0;
    List<MuligunRecordInfo> m_lstMuligunRecords = new List<MuligunRecordInfo>();
    MuligunRecordInfo m_LastestMuligunInfo = null;

    /// <summary>
    /// Can be null, which it is until a mulligan record has been set; IsMuligun treats null as no
    /// mulligan.
    /// </summary>
    public MuligunRecordInfo LastMuligunInfo { get { return m_LastestMuligunInfo; } }

    bool m_blnMuligun = false;

    /// <summary>
    /// Returns false whenever shots have been taken but no mulligan records exist, or no latest
    /// record is set; otherwise it returns the stored flag. Example: shot count 2 with an empty
    /// list returns false even if m_blnMuligun is true, while shot count 0 with an empty list and a
    /// non-null latest record returns the flag.
    /// </summary>
    public bool IsMuligun
    {
        get
        {
            if (m_nShotCount > 0 && m_lstMuligunRecords.Count <= 0)
            {
                return false;
            }
            else if (m_LastestMuligunInfo == null)
                return false;
            return m_blnMuligun;
        }
    }
    
    // shot info
    gs.CLUBTYPE m_eClubType;
    NetMessage.eEQ_CLUB_TYPE m_eClubGroup;
    tr m_eBallTerrainType;
    tg m_eBallTerrainGroup;

    // animation
    gs.PLAYERANIMATION m_eCurAnimation;
    string m_sCurAnimationName;
    float m_fCurAnimationTime = 0f;
    float m_fNextAnimationTime = 0f;
    NetMessage.eHOLE_RESULT m_eLastPvpResult;
    // animation variable
    Vector3 m_sBallPrevPosition;
    Vector3 m_sBallSourcePosition;
    Vector3 m_sTargetPosition;
    float m_fHolePercent;
    float m_fSwingSpeedRatio;
    float m_fSwingTime;
    bool m_bUpSwing;
    float m_fBarGaugeSpeed;

    // auto putt
    bool m_bAutoPutt = false;
    // guide grid
    bool m_bUsePuttingGuide = false;
    bool m_bUseShotGuide = false;

    // power fixed
    bool m_bUsePowerFixed = false;

    // transparent
    Renderer[] m_pRenderer = null;
    SkinnedMeshRenderer[] m_pPlayerSkinnedMeshRenderer = null;
    MeshRenderer[] m_pPlayerMeshRenderer = null;

    Shader m_pTransparentShader = null;
    Shader m_pTransparentShaderMohican = null;

    Dictionary<Material, Shader> m_sPlayerShaderDictionary = new Dictionary<Material, Shader>();


    // club object
    GameObject m_pClubHead = null;
    /// <summary>
    /// Five slots per hand. SetObjectLink puts the same object in slots 0 and 1, and fills slots 2,
    /// 3 and 4 by name match. A slot stays null when no child name matches.
    /// </summary>
    GameObject[] m_pClubObjectLeft = new GameObject[5] { null, null, null, null, null };
    GameObject[] m_pClubObjectRight = new GameObject[5] { null, null, null, null, null };

    /// <summary>
    /// Parallel to the club object arrays: each slot holds the MeshRenderers found under the club
    /// object in the same slot.
    /// </summary>
    MeshRenderer[][] m_pClubRendererLeft = new MeshRenderer[5][] { null, null, null, null, null };
    MeshRenderer[][] m_pClubRendererRight = new MeshRenderer[5][] { null, null, null, null, null };

    // shadow
    GameObject m_CPlayerShadowPlain = null;
    Projector m_CPlayerShadowProjector = null;

    // ai shot
    int m_nAITeeIndex = -1;
    int m_nAIShotPlayCount = -1;
    int m_nAIShotResultCount = -1;
    int m_nAICaseIndex = -1;

    dir m_eShotDirection = dir.SD_NONE;
    List<CClubOptionTypeEntity> m_sClubOptionType = new List<CClubOptionTypeEntity>();

    // IK
    Transform m_sLeftAnkle;
    Transform m_sRightAnkle;
    Transform m_sLeftKnee;
    Transform m_sRightKnee;
    Transform m_sLeftHip;
    Transform m_sRightHip;
    Transform m_sLeftShoulder;
    Transform m_sRightShoulder;
    Transform m_sWeist;

    Transform m_sLeftFrontSkirt;
    Transform m_sRightFrontSkirt;
    Transform m_sLeftSideSkirt;
    Transform m_sRightSideSkirt;
    
    public bool m_bSpecialGameLastRoundTimeOver = false;
    public bool m_bLockSpecialGameInput = false;

    float m_fUpperLegLength;
    float m_fLowerLegLength;
    float m_fDefaultUpperLegAngle;
    float m_fDefaultLowerLegAngle;
    float m_fAnkleHeight;
    float m_fShoulderHeight;
    float m_fWeistHeight;

    float m_fLeftFootDist;
    float m_fRightFootDist;

    bool m_bStartTurnIKApply = false;
    bool m_bAfterShotAnimationIKApply = false;
    bool m_bAfterSwingAnimationIKApply = false;

    /// <summary>
    /// Current IK angles. The m_fTar fields below hold the matching target values for each joint
    /// and skirt bone.
    /// </summary>
    float m_fLAnkleRot;
    float m_fRAnkleRot;
    float m_fLAnkleYRot;
    float m_fRAnkleYRot;

    float m_fLKneeRot;
    float m_fRKneeRot;

    float m_fLHipRot;
    float m_fRHipRot;

    float m_fLShoulderRot;
    float m_fRShoulderRot;

    float m_fWeistRot;

    float m_fLFrontSkirtRot;
    float m_fRFrontSkirtRot;
    float m_fLSideSkirtRot;
    float m_fRSideSkirtRot;
    float m_fLFrontSkirtTrans;
    float m_fRFrontSkirtTrans;


    float m_fTarLAnkleRot;
    float m_fTarRAnkleRot;
    float m_fTarLAnkleYRot;
    float m_fTarRAnkleYRot;

    float m_fTarLKneeRot;
    float m_fTarRKneeRot;

    float m_fTarLHipRot;
    float m_fTarRHipRot;

    float m_fTarLShoulderRot;
    float m_fTarRShoulderRot;

    float m_fTarWeistRot;

    float m_fTarLFrontSkirtRot;
    float m_fTarRFrontSkirtRot;
    float m_fTarLSideSkirtRot;
    float m_fTarRSideSkirtRot;
    float m_fTarLFrontSkirtTrans;
    float m_fTarRFrontSkirtTrans;

    /// <summary>
    /// Flags that affect shot timing and IK. Nothing in this part of the class reads them.
    /// </summary>
    bool m_bPlayerIKFail = false;
    bool m_bShotTimeJump = false;

    bool m_bTutorialPauseState = false;

    // tutorial
    gs.TUTORIALSTATE m_eTutorialState;

    // skill
    bool m_bSkillUse = false;
    gs.SKILL m_eCurSkill;
    int m_nCurSkillLevel = 0;
    bool m_bSkillFail = false;

    // tee pin
    int m_nTeePinTextureIndex;

    // shot effect
    bool m_bUsePerfectShotEffect = false;
    bool m_bUsePerfectShotText = false;

    gs.BALLEXTRASTATE m_eBallExtraState;

    bool m_passhole = false;
    int m_preHoleNum = 0;

    bool m_bOnceOpenGreenGuide = false;

    // manager
    CEngine m_pEngine;
    SceneMainGame m_pSceneMainGame;
    UI_InGameMain m_pUIGameMain;

    // sub component
    CBall m_CBall;
    CSimBall m_CSimBall;
    CSimBallGuide m_CSimBallGuide;
    CSimBallGuideItem m_CSimBallGuideItem;
    CMuligunLine m_CMuligunLine;
    CGauge m_CGauge;

    // ingame environment
    CTerrain m_pTerrain;

    // Auto shot data
    bool m_bAIShotInitialized = false;
    bool m_bAIShotEnable = false;
    bool m_bShotReplaying = false;

    // sound
    bool m_bSwingSoundPlayed = false;
    bool m_bShotSoundPlayed = false;

    int m_nTripleSwingCount = 0;
    float m_fStopCameraTime = 0f;

    // player to target distance
    float m_fPlayerToBallDistance = 0f;

    /// <summary>
    /// Runs Init, the only setup path in this part of the class.
    /// </summary>
    void Start()
    {
        Init();
    }

    /// <summary>
    /// Order matters here. Resources and shadow are switched first, then the object and its clubs.
    /// On activation the screen fade, the physics player and the ball are set, and a resume branch
    /// is chosen. The camera culling mask is set last.
    /// </summary>
    public void SetActive(bool active)
    {
        Singleton<LogManager>.Instance.Log("Player SetActive : " + GetPlayerName() + ", " + active + ", " + m_bInitialized + ", " + m_bResourceLoaded);

        // With dynamic loading on, activating loads the player's resources and deactivating
        // unloads them.
        if (CEngine.Instance.m_bUseDynamicLoading)
        {
            LoadOrUnloadResource(active);
        }

        EnableShadowRender(active);

        // For another player's turn, the result popup is closed and the main camera stops drawing
        // the Background, 3DUI and Player layers. The final mask below draws Player again and
        // still hides the other two.
        if (!m_bMyPlayer && active)
        {
            UIManager.Instance.Pop<UI_ResultPoint>(true);
            CameraManager.Instance.MainCam.GetComponent<Camera>().cullingMask = ~(1 << LayerMask.NameToLayer("Background") | 1 << LayerMask.NameToLayer("3DUI") | 1 << LayerMask.NameToLayer("Player"));
        }

        m_bActive = active;

        m_sPlayerObject.SetActive(active);

        // Runs on every call, so no club model stays shown after activation or deactivation.
        HideAllClubs();

        if (active)
        {            
            // If a fade is still running or the screen is held black, that fade is ended;
            // otherwise the scene starts a new one.
            if (CEngine.Instance.m_fScreenFadeRemainTime > 0 || CEngine.Instance.m_bScreenFadeBlack)
            {
                CEngine.Instance.EndScreenFade();
            }
            else
            {
                m_pSceneMainGame.StartScreenFade(false, false, false);
            }

            // Makes this golfer the player the physics system works with.
            CPhysics.Instance.SetPlayer(this);

            // Reactivates the ball only when it is loaded and currently inactive. A null ball is
            // skipped.
            if (m_CBall != null && m_CBall.IsLoaded() && !m_CBall.IsActive())
            {
                m_CBall.SetActive(true);
            }


            // Real time since startup is compared with the last shot's stop time, so that stop
            // time must be stored on the same clock.
            float _curtime = Time.realtimeSinceStartup;

            Singleton<LogManager>.Instance.Log("decide starting state : " + m_ePlayerState + ", " + m_CLastShotInfo.m_fShotStopTime + ", " + m_CLastShotInfo.m_eShotStopTerrainType);
            // When a PvP or gamble match is already over, the golfer only goes back to the ball's
            // source position. There is no Reset and no state change.
            if ((Singleton<PvpMatchMgr>.Instance.IsPvpMatch() || Singleton<RoomManager>.Instance.IsGambleMatchMode()) &&
                Singleton<PvpMatchMgr>.Instance.IsOver())
            {
                SetPosition(m_sBallSourcePosition);                
            }
            else
            {
                // This depends on the declared order of PLAYERSTATE: every state below SWING
                // counts as "shot not started yet", so the golfer is put back at the ball and the
                // state restarts at INIT. Reordering the enum changes which branch runs.
                if (m_ePlayerState < gs.PLAYERSTATE.PS_REPLAYSWING)
                {
                    Singleton<LogManager>.Instance.Log("1. before receving shot start, set position");
                    SetPosition(m_sBallSourcePosition);
                    Reset();
                    SetState(gs.PLAYERSTATE.PS_INIT);
                }
                else
                {
                    // The ball is still moving if the current time is before the recorded stop
                    // time. Example: stop time 120.0 and current time 118.5 takes this branch; at
                    // 121.0 the else branch runs.
                    if(_curtime < m_CLastShotInfo.m_fShotStopTime)
                    {
                        // Another player is moved back to the ball's source position, then
                        // StartObserveShot(true) shows the shot still in flight. The player's own
                        // golfer is only Reset and stays where it is.
                        if (!m_bMyPlayer)
                        {
                            Singleton<LogManager>.Instance.Log("2. ball moving, resume swing or shot camera");
                            SetPosition(m_sBallSourcePosition);
                            Reset();
                            StartObserveShot(true);
                        }
                        else
                        {
                            Reset();
                        }
                    }
                    else
                    {
                        // Same as the moving-ball branch, with one addition: BranchShotStopState
                        // runs so the observed player goes straight on from the stopped ball.
                        if (!m_bMyPlayer)
                        {
                            Singleton<LogManager>.Instance.Log("3. ball stopped and delay moving, move to result position");
                            SetPosition(m_sBallSourcePosition);
                            Reset();
                            StartObserveShot(true);
                            BranchShotStopState();
                        }
                        else
                        {
                            Reset();
                        }
                    }
                }
            }
        }
        else
        {
            // When a T-shot player is switched off before the shot, its ball is hidden too.
            if (m_bIsTShot && IsBeforeShot())
                m_CBall.SetActive(false);
        }

        // Restores the usual mask on every activation: all layers except Background and 3DUI, so
        // Player is drawn again.
        if (active)
        {
            CameraManager.Instance.MainCam.GetComponent<Camera>().cullingMask = ~(1 << LayerMask.NameToLayer("Background") | 1 << LayerMask.NameToLayer("3DUI"));
        }

    }

    public bool IsOnceOpenGreenGuide()
    {
        return m_bOnceOpenGreenGuide;
    }

    public void SetOnceOpenGreenGuide(bool aSetOnceOpenGreenGuide)
    {
        m_bOnceOpenGreenGuide = aSetOnceOpenGreenGuide;
    }

    public bool IsActive()
    {
        return m_bActive;
    }

    /// <summary>
    /// The player object must exist and the ball must report that it is loaded.
    /// </summary>
    public bool IsLoaded()
    {
        return (m_sPlayerObject != null) && m_CBall.IsLoaded();
    }

    public bool IsMyPlayer()
    {
        return m_bMyPlayer;
    }

    /// <summary>
    /// Returns false when there is no net player; otherwise it reads the aiPlayer flag from its
    /// join info.
    /// </summary>
    public bool IsAIPlayer()
    {
        return m_pNetPlayer != null && m_pNetPlayer.GetJoinInfo().aiPlayer;
    }

    public bool IsConcedeEnd()
    {
        return mConcedeEnd;
    }

    /// <summary>
    /// Only the raw codes 1 and 7 return true. Every other value, negatives included, returns
    /// false.
    /// </summary>
    public bool IsGreenForMatch(sbyte ttype)
    {
        return ttype == 1 || ttype == 7;
    }

    /// <summary>
    /// Every state from PS_HOLEIN onward counts as holed out.
    /// </summary>
    public bool IsHoleOut()
    {
        return m_ePlayerState >= state.PS_HOLEIN;
    }

    /// <summary>
    /// Input is accepted only while aiming or standing by. Shots are also allowed during the power
    /// and accuracy gauge states.
    /// </summary>
    public bool IsAllowInput()
    {
        return (m_ePlayerState == state.PS_AIM || m_ePlayerState == state.PS_STANDBY);
    }

    public bool IsAllowShot()
    {
        return (m_ePlayerState == state.PS_AIM || m_ePlayerState == state.PS_POWER || m_ePlayerState == state.PS_ACCURACY);
    }

    public bool IsGaugeRunState()
    {
        return (m_ePlayerState == state.PS_POWER || m_ePlayerState == state.PS_ACCURACY);
    }

    /// <summary>
    /// Includes PS_REPLAYSWING itself, because it uses less-or-equal. SetActive resets only for
    /// states strictly below it, so a player in PS_REPLAYSWING counts as before the shot here but
    /// takes the resume branch there.
    /// </summary>
    public bool IsBeforeShot()
    {
        return (m_ePlayerState <= state.PS_REPLAYSWING);
    }


    /// <summary>
    /// Always the exact complement of IsBeforeShot.
    /// </summary>
    public bool IsAfterShot()
    {
        return IsBeforeShot() == false;
    }

    /// <summary>
    /// Every Show* query below starts from this check. Auto putting, shot replay or split-screen
    /// hide all of them.
    /// </summary>
    public bool IsShowUI()
    {
        return !IsAutoPutting() && !IsShotReplaying() && !CameraManager.Instance.IsScreenSplitMode();
    }

    /// <summary>
    /// During PS_INTRO the intro UI appears only after more than one second in that state. After
    /// PS_INTRO it shows in every state up to and including PS_STANDBY.
    /// </summary>
    public bool IsShowIntroUI()
    {
        return IsShowUI() && ((m_ePlayerState == state.PS_INTRO && m_fPlayerStateTime > 1f) || (m_ePlayerState > state.PS_INTRO && m_ePlayerState <= state.PS_STANDBY));
    }

    public bool IsShowMatchBanner()
    {
        return IsShowUI() && m_ePlayerState != state.PS_CEREMONY && m_ePlayerState != state.PS_HOLEOUT;
    }

    public bool IsShowNameCardUI()
    {
        // In multiplayer games the name card shows again from PS_NEXTSHOT onward, except in
        // PS_WAIT.
        return IsShowUI() && (m_ePlayerState == gs.PLAYERSTATE.PS_INTRO || (m_ePlayerState > state.PS_INTRO && m_ePlayerState <= state.PS_REPLAYSWING) || (Singleton<RoomManager>.Instance.IsMultiGame() && m_ePlayerState >= state.PS_NEXTSHOT && m_ePlayerState != state.PS_WAIT));
    }

    public bool IsShowEmoticonCelebrate()
    {
        return IsShowUI() && Singleton<RoomManager>.Instance.IsMultiGame() && m_ePlayerState >= state.PS_SHOTCALCULATE;
    }

    public bool IsShowGameUI()
    {
        // Shows from PS_AIM through PS_REPLAYSWING inclusive. The simulation UI below stops just
        // before PS_HOLEIN, and the height UI stops at PS_NEXTSHOT.
        return IsShowUI() && (m_ePlayerState >= state.PS_AIM && m_ePlayerState <= state.PS_REPLAYSWING);
    }

    public bool IsShowSimulationUI()
    {
        return IsShowUI() && (m_ePlayerState >= state.PS_AIM && m_ePlayerState < state.PS_HOLEIN);
    }

    public bool IsShowNameCardToggleUI()
    {
        return IsShowGameUI() && !Singleton<NpcTalkManager>.Instance.IsShowTalkBox();
    }

    public bool IsShowHeightUI()
    {
        return IsShowUI() && (m_ePlayerState >= gs.PLAYERSTATE.PS_AIM && m_ePlayerState <= gs.PLAYERSTATE.PS_NEXTSHOT);
    }

    public bool IsShowShotButtonUI()
    {
        return IsShowGameUI() && IsMyPlayer();
    }

    /// <summary>
    /// Shown only for the player's own golfer, while the game UI is visible and the camera is
    /// fixed.
    /// </summary>
    public bool IsShowGaugeUI()
    {
        return IsShowShotButtonUI() && CameraManager.Instance.IsFixedCam();
    }

    public bool IsShotEnd()
    {
        return m_ePlayerState == gs.PLAYERSTATE.PS_NEXTSHOT;
    }

    public bool IsShowShotSkipButtonUI()
    {
        // The skip button shows only during shot calculation, for the player's own golfer, and not
        // while putting.
        return m_ePlayerState == gs.PLAYERSTATE.PS_SHOTCALCULATE && IsMyPlayer() && !IsPutting();
    }

    public bool IsShowHoleInOneBoastButtonUI()
    {
        return m_ePlayerState >= state.PS_SHOTCALCULATE && m_ePlayerState < state.PS_WAIT && IsMyPlayer();
    }

    public bool IsShotState()
    {
        // Covers PS_POWER up to but not including PS_REPLAYSWING, and only for the player's own
        // golfer.
        return m_ePlayerState >= state.PS_POWER && m_ePlayerState < state.PS_REPLAYSWING && IsMyPlayer();
    }

    /// <summary>
    /// Does nothing unless resources are loaded. It caches each material's shader so it can be
    /// restored later, finds the club objects under both hand dummies, and measures the leg and
    /// body bones for IK.
    /// </summary>
    void SetObjectLink()
    {
        if (m_bResourceLoaded)
        {
            // Shader.Find returns null when a shader is not in the build, so either field can stay
            // null.
            m_pTransparentShader = Shader.Find("Transparent/VertexLit");
            m_pTransparentShaderMohican = Shader.Find("Custom/VertexLitAlpha");

            m_pPlayerSkinnedMeshRenderer = m_sPlayerObject.GetComponentsInChildren<SkinnedMeshRenderer>();
            m_pPlayerMeshRenderer = m_sPlayerObject.GetComponentsInChildren<MeshRenderer>();

            foreach (SkinnedMeshRenderer skinnedMeshRenderer in m_pPlayerSkinnedMeshRenderer)
            {
                int nRendererCount = skinnedMeshRenderer.materials.Length;
                for (int nIndex = 0; nIndex < nRendererCount; nIndex++)
                {
                    // A material already in the dictionary is skipped, so the first shader
                    // recorded for it is kept and later calls never overwrite it.
                    if (!m_sPlayerShaderDictionary.ContainsKey(skinnedMeshRenderer.materials[nIndex]))
                        m_sPlayerShaderDictionary.Add(skinnedMeshRenderer.materials[nIndex], skinnedMeshRenderer.materials[nIndex].shader);
                }
            }

            foreach (MeshRenderer meshRenderer in m_pPlayerMeshRenderer)
            {
                int nRendererCount = meshRenderer.materials.Length;
                for (int nIndex = 0; nIndex < nRendererCount; nIndex++)
                {
                    if (!m_sPlayerShaderDictionary.ContainsKey(meshRenderer.materials[nIndex]))
                        m_sPlayerShaderDictionary.Add(meshRenderer.materials[nIndex], meshRenderer.materials[nIndex].shader);
                }
            }

            // The hand dummy paths are indexed by m_nPlayerType. A path must exist for this type,
            // or the .gameObject access throws.
            GameObject objLeft = m_sPlayerObject.transform.Find(CPlayerManager.dummyleftpath[m_nPlayerType]).gameObject;
            GameObject objRight = m_sPlayerObject.transform.Find(CPlayerManager.dummyrightpath[m_nPlayerType]).gameObject;

            Transform[] trsLeft = objLeft.GetComponentsInChildren<Transform>(true);
            Transform[] trsRight = objRight.GetComponentsInChildren<Transform>(true);

            // The club head is matched by exact name first, so it never lands in a group slot.
            // Group names are matched by substring in the order 0, 2, 4, 3, so a name containing
            // more than one group name goes to the first match in that order.
            foreach (Transform t in trsLeft)
            {                
                if (t.name.Equals(gs.CConst.CLUBHEADOBJECTNAME))
                {
                    m_pClubHead = t.gameObject;
                }
                else if (t.name.Contains(gs.CConst.CLUBGROUPMODELNAME[0]))
                {
                    m_pClubObjectLeft[0] = t.gameObject;
                    m_pClubRendererLeft[0] = t.gameObject.GetComponentsInChildren<MeshRenderer>();

                    m_pClubObjectLeft[1] = t.gameObject;
                    m_pClubRendererLeft[1] = t.gameObject.GetComponentsInChildren<MeshRenderer>();
                }
                else if (t.name.Contains(gs.CConst.CLUBGROUPMODELNAME[2]))
                {
                    m_pClubObjectLeft[2] = t.gameObject;
                    m_pClubRendererLeft[2] = t.gameObject.GetComponentsInChildren<MeshRenderer>();
                }
                else if (t.name.Contains(gs.CConst.CLUBGROUPMODELNAME[4]))
                {
                    m_pClubObjectLeft[4] = t.gameObject;
                    m_pClubRendererLeft[4] = t.gameObject.GetComponentsInChildren<MeshRenderer>();
                }
                else if(t.name.Contains(gs.CConst.CLUBGROUPMODELNAME[3]))
                {
                    m_pClubObjectLeft[3] = t.gameObject;
                    m_pClubRendererLeft[3] = t.gameObject.GetComponentsInChildren<MeshRenderer>();
                }
            }

            // The right hand is searched only for club groups, so m_pClubHead always comes from
            // the left hand.
            foreach (Transform t in trsRight)
            {
                if (t.name.Contains(gs.CConst.CLUBGROUPMODELNAME[0]))
                {
                    m_pClubObjectRight[0] = t.gameObject;
                    m_pClubRendererRight[0] = t.gameObject.GetComponentsInChildren<MeshRenderer>();

                    m_pClubObjectRight[1] = t.gameObject;
                    m_pClubRendererRight[1] = t.gameObject.GetComponentsInChildren<MeshRenderer>();
                }
                else if (t.name.Contains(gs.CConst.CLUBGROUPMODELNAME[2]))
                {
                    m_pClubObjectRight[2] = t.gameObject;
                    m_pClubRendererRight[2] = t.gameObject.GetComponentsInChildren<MeshRenderer>();
                }
                else if (t.name.Contains(gs.CConst.CLUBGROUPMODELNAME[4]))
                {
                    m_pClubObjectRight[4] = t.gameObject;
                    m_pClubRendererRight[4] = t.gameObject.GetComponentsInChildren<MeshRenderer>();
                }
                else if (t.name.Contains(gs.CConst.CLUBGROUPMODELNAME[3]))
                {
                    m_pClubObjectRight[3] = t.gameObject;
                    m_pClubRendererRight[3] = t.gameObject.GetComponentsInChildren<MeshRenderer>();
                }                
            }


            // Bones are found by per-type paths. A missing path leaves the field null, and the
            // measurements below would then fail on it.
            m_sLeftAnkle = m_sPlayerObject.transform.Find(CPlayerManager.leftanklepath[m_nPlayerType]);
            m_sRightAnkle = m_sPlayerObject.transform.Find(CPlayerManager.rightangkepath[m_nPlayerType]);
            m_sLeftKnee = m_sPlayerObject.transform.Find(CPlayerManager.leftkneepath[m_nPlayerType]);
            m_sRightKnee = m_sPlayerObject.transform.Find(CPlayerManager.rightkneepath[m_nPlayerType]);
            m_sLeftHip = m_sPlayerObject.transform.Find(CPlayerManager.lefthippath[m_nPlayerType]);
            m_sRightHip = m_sPlayerObject.transform.Find(CPlayerManager.righthippath[m_nPlayerType]);
            m_sLeftShoulder = m_sPlayerObject.transform.Find(CPlayerManager.leftshoulderpath[m_nPlayerType]);
            m_sRightShoulder = m_sPlayerObject.transform.Find(CPlayerManager.rightshoulderpath[m_nPlayerType]);
            m_sWeist = m_sPlayerObject.transform.Find(CPlayerManager.weistpath[m_nPlayerType]);
            m_sLeftFrontSkirt = m_sPlayerObject.transform.Find(CPlayerManager.leftfrontskirtpath[m_nPlayerType]);
            m_sRightFrontSkirt = m_sPlayerObject.transform.Find(CPlayerManager.rightfrontskirtpath[m_nPlayerType]);
            m_sLeftSideSkirt = m_sPlayerObject.transform.Find(CPlayerManager.leftsideskirtpath[m_nPlayerType]);
            m_sRightSideSkirt = m_sPlayerObject.transform.Find(CPlayerManager.rightsideskirtpath[m_nPlayerType]);

            // Upper and lower leg lengths are measured on the left leg only, from knee to hip and
            // from knee to ankle. Foot distances are horizontal distances from the player root.
            // The ankle, shoulder and waist heights are vertical offsets from the root.
            m_fUpperLegLength = Vector3.Distance(m_sLeftKnee.position, m_sLeftHip.position);
            m_fLowerLegLength = Vector3.Distance(m_sLeftKnee.position, m_sLeftAnkle.position);
            m_fLeftFootDist = CUtilPlugin.Instance.GetDistXZ(m_sLeftAnkle.position, m_sPlayerObject.transform.position);
            m_fRightFootDist = CUtilPlugin.Instance.GetDistXZ(m_sRightAnkle.position, m_sPlayerObject.transform.position);
            m_fAnkleHeight = CUtilPlugin.Instance.GetDistY(m_sPlayerObject.transform.position, m_sRightAnkle.position);
            m_fShoulderHeight = CUtilPlugin.Instance.GetDistY(m_sPlayerObject.transform.position, m_sRightShoulder.position);
            m_fWeistHeight = CUtilPlugin.Instance.GetDistY(m_sPlayerObject.transform.position, m_sWeist.position);
            // Takes the arcsine of the world-space y component of the bone's up axis, scales it by
            // R2D and takes the absolute value. The default angle is therefore never negative,
            // whichever way the bone leans.
            m_fDefaultUpperLegAngle = Mathf.Abs(Mathf.Asin(m_sLeftHip.TransformDirection(Vector3.up).y) * gs.CConst.R2D);
            m_fDefaultLowerLegAngle = Mathf.Abs(Mathf.Asin(m_sLeftKnee.TransformDirection(Vector3.up).y) * gs.CConst.R2D);
        }
    }

    /// <summary>
    /// m_bInitialized is set before the player-type check, so a negative type still counts as
    /// initialized, even though no links, counters or texture are set up.
    /// </summary>
    void Init()
    {
        m_bInitialized = true;
        InitObjectInstances();

        if (0 > m_nPlayerType)
            return;

        SetObjectLink();

        // Starts with the default tee pin texture index.
        SetTeePinTexture(gs.CConst.TEEPIN_DEFAULTTEXTUREINDEX);

        // Deactivation runs before the counter wrappers exist, which is why the shown SetActive
        // code touches none of the encrypted counters.
        SetActive(false);

        m_fPlayerTransparency = 0f;

        // Clears the match-long longest-shot record before the counters are created.
        ResetLongestShotMatch();

        // Creates the four encrypted counter wrappers with zero. Any property read before this
        // point would have no wrapper behind it.
        _m_nResultShotCount = new EncryptionDataInteger(0);
        _m_nShotCount = new EncryptionDataInteger(0);
        _m_nTotalScore = new EncryptionDataInteger(0);
        _m_nTotalShotCount = new EncryptionDataInteger(0);

        m_bOnceOpenGreenGuide = false;
    }
}
