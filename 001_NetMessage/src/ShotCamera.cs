/*
 * Runs the in-game camera while a shot plays out, from the swing until the ball settles. OnEnter
 * resets all per-shot state and picks an opening camera mode from putting status, replay state,
 * shot direction, turn, skill use, remaining distance and one random roll, storing it through
 * SetFirstShotCamera. The first Update applies that mode with SetShotCamera, which places the
 * camera once and sets the spring constants. Each later Update reads the CPhysics ball trace
 * records, may switch to a landing-area mode after two seconds in a phase, fires a one-time
 * directing animation with an optional screen split, and springs the camera's position and look
 * toward per-mode targets. OnExit ends the screen split.
 */
using System;
using gs;
using UnityEngine;
using Random = UnityEngine.Random;
using TERRAINTYPE = gs.TERRAINTYPE;

/// <summary>
/// 샷시에 사용하는 카메라. 샷마다 형태가 조금씩 다름
/// </summary>
public class ShotCamera : CameraBaseState
{
    /// <summary>
    /// Set true in OnEnter and cleared at the end of the first Update, so exactly one Update
    /// applies m_eFirstShotCameraType through SetShotCamera.
    /// </summary>
    private bool m_bShotCameraFirstFrame;                   //첫 프레임
    /// <summary>
    /// Written by SetFirstShotCamera; the camera does not move until the next Update reads it.
    /// </summary>
    private SHOTCAMERA m_eFirstShotCameraType;              //첫 카메라의 형태
    /// <summary>
    /// Current mode; Update treats any value that compares below SHOTCAMERA_FLY_GROUND as a
    /// shot-start mode that may auto-switch to a landing camera.
    /// </summary>
    private SHOTCAMERA m_eShotCameraType;                   //카메라의 형태 
    /// <summary>
    /// Copied from m_eShotCameraType in SetShotCamera just before that field is overwritten; Update
    /// uses it to tell whether PUTT_FLOAT was entered from FLY_CHASE.
    /// </summary>
    private SHOTCAMERA m_ePrevShotCameraType;               //이전카메라의 형태 (단계별로 나뉨)
    /// <summary>
    /// Cached at OnEnter; chooses the minimum camera elevation angle for the chase modes and
    /// whether the angle clamp starts at once (putter).
    /// </summary>
    private NetMessage.eEQ_CLUB_TYPE m_eClubGroup;          //클럽 타입
    /// <summary>
    /// Time.smoothDeltaTime for the current frame; advances m_fPhaseTime and drives every
    /// per-second ramp in Update.
    /// </summary>
    private float m_fRuntime;                               //프레임 타임
    /// <summary>
    /// Ball simulation time from CPhysics, compared against event times derived from trace indices
    /// (bounce, hole bottom, stop).
    /// </summary>
    private float m_fCurTime;                               //현재 카메라 타임
    /// <summary>
    /// Latched during a putt once the ball has stopped and the camera has settled; afterwards the
    /// last targets are frozen and position springs run at 5% strength.
    /// </summary>
    private bool m_bLockCameraMove;
    /// <summary>
    /// Camera position target kept while m_bLockCameraMove is set, so the camera stops chasing the
    /// ball's final jitter.
    /// </summary>
    private Vector3 m_sLastCamPos;
    /// <summary>
    /// Look target kept while m_bLockCameraMove is set.
    /// </summary>
    private Vector3 m_sLastLookPos;
    /// <summary>
    /// True only during the Update in which SetShotCamera ran, because Update clears it at its end;
    /// passed to SpringLook as its last argument.
    /// </summary>
    private bool m_bPhaseFirstFrame;                        //원하는 카메라로 이동전 첫 프레임
    /// <summary>
    /// Reset to 0 on every mode switch; the automatic switch in Update waits until it exceeds 2
    /// seconds.
    /// </summary>
    private float m_fPhaseTime;                             //현재 상태로 시작한후의 시간
    /// <summary>
    /// Look position read right after a switch has placed the camera; HIT_STOP keeps looking at
    /// this point raised by 0.1.
    /// </summary>
    private Vector3 m_sPhaseFirstLook;                      //원하는 카메라로 이동시 원래 카메라의 보는방향
    /// <summary>
    /// True once playback has passed the first terrain bounce, never while putting; it selects the
    /// ground-relative look target and starts the angle clamp for the chase modes.
    /// </summary>
    private bool m_bFirstTerrainBound;                      //처음 바운드 된 타이밍
    /// <summary>
    /// Recomputed every Update from CPhysics event counts; these flags turn true as soon as physics
    /// has recorded the event, even before playback reaches its time.
    /// </summary>
    private bool m_bKnowFirstTerrainBoundTime = false;      //처음 바운드 되었는지 알고 있는지
    private bool m_bKnowFirstObjectBoundTime = false;
    private bool m_bKnowFirstHoleBottomBoundTime = false;   //홀통에 처음 바운드 되었는지 알고 있는지.
    private bool m_bKnowFirstOBThroughTime = false;         //OB를 통과 했는지 알고 있는지
    private bool m_bKnowFirstWaterThroughTime = false;      //Water통과 했는지 알고 있는지
    private bool m_bKnowStopTime = false;                   //공이 멈추었는지 알고 있는지
    /// <summary>
    /// Filled from the trace record at the final trace offset once CPhysics reports the trace has
    /// ended; stays zero before that.
    /// </summary>
    private Vector3 m_sShotResultPos;                       //샷 결과 위치
    private TERRAINTYPE m_eShotTerrainTypeResult;           //샷 결과 위치의 지형
    /// <summary>
    /// Latched by HIT_FLOAT once the ball climbs more than 6° above the camera's horizontal; from
    /// then on the look spring runs.
    /// </summary>
    private bool m_bStartCamRotate;                         //카메라가 회전 중인지
    /// <summary>
    /// HIT_FLOAT position target: the camera's position at the switch, moved 2 units back along the
    /// shot line.
    /// </summary>
    private Vector3 m_sCamMovePos;                          //스프링 로테이트 보간시 카메라가 이동할 위치
    private bool m_bStartShot;                              //최초 샷카메라 시작시 플레이어 y축 방향 , z축 방향으로 노이즈가 걸릴 것을 대비하여 처리
    private Vector3 m_sStartCamPos;                         //카메라가 받는 전체의 영향중 스프링 로테이션 보간의 시작점
    private float m_fLerpTime;                              //카메라가 원래 위치와 이동할 위치를 보간하는데 쓰이는 시간
    /// <summary>
    /// Ground and sky modes begin moving toward the ball only after this latches; until then the
    /// camera holds its placed position.
    /// </summary>
    private bool m_bStartCamMove;                           //카메라 이동 시작
    /// <summary>
    /// Offset from ball to camera, eased each frame toward m_sCamLastVec so the camera follows the
    /// ball at a damped offset.
    /// </summary>
    private Vector3 m_sCamBallVec;                          //카메라의 보간에 쓰일 벡터
    /// <summary>
    /// Final ball-to-camera offset, fixed when the move starts; its length is fMoveRatio.
    /// </summary>
    private Vector3 m_sCamLastVec;                          //카메라의 보간에 쓰일 벡터의 마지막 부분
    /// <summary>
    /// Minimum elevation angle in degrees of the camera above the ball for the chase modes; 20 to
    /// 23 by club, then ramped up after the first bounce.
    /// </summary>
    private float m_fLowerAngleLimit;                       //카메라의 최저각도
    /// <summary>
    /// Upper bound of the ramp, 1.5 times the starting limit; a driver goes from 20 to 30 degrees.
    /// </summary>
    private float m_fAngleIncreaseLimit;                    //카메라의 최저각도의 증가량
    /// <summary>
    /// Starts true for the putter so the angle clamp applies from the first frame; otherwise it is
    /// set at the first terrain bounce.
    /// </summary>
    private bool m_bIsStartedAngleFix;                      //각도를 늘리는 보간 시작을 확인
    /// <summary>
    /// Position spring strength, reset to 0.1 on every switch, overridden per mode, then ramped or
    /// decayed in Update.
    /// </summary>
    private float m_fSpringConst;                           //카메라 PlayerPos 보간스프링 영향도
    /// <summary>
    /// Look spring strength, handled the same way as m_fSpringConst.
    /// </summary>
    private float m_fSpringLookConst;                       //카메라 Look보간 스프링 영향도
    private float m_fLookHeightRatio;                       //룩포지션의 높낮이 조절용 값
    private bool m_bKnowHazardThrough;                      //해저드 지역을 통과 해는지 알아야 카메라 동작 가능하므로 체크
    private bool m_bHazardOn; //카메라 연출을 위한 해저드 위 체크
    private bool m_bHazardOut;//카메라 연출을 위한 해저드에서 멀어진 체크
    /// <summary>
    /// Latched so the directing animation, sound and screen split fire at most once per entry.
    /// </summary>
    private bool m_bPlayedDirectingAnimation; //연출용 에니메이션 실행 확인
    /// <summary>
    /// Latched the first frame a putt comes within hole range; after that the player's pass-hole
    /// flag is no longer updated.
    /// </summary>
    private bool m_bPassHole;

    /// <summary>
    /// 카메라가 적용되기 시작하는 시점
    /// </summary>
    /// <param name="oldState"></param>
    public override void OnEnter(State oldState)
    {
        // Base state entry runs first, before any of this state's fields are reset.
        base.OnEnter(oldState);
        // Read once here; later club changes during the shot do not affect the angle limits.
        m_eClubGroup = CPlayerManager.CurPlayerInstance().GetClubGroup();

        // 기본적으로 FovRatio를 보정해서 만들기 때문에..공이 휜후 이전 카메라 위치에서 이동할경우 보간 처리에 필요
        m_sStartCamPos = CameraManager.Instance.GetPos();
        m_fLerpTime = 0;

        // Each flag is reset so nothing from a previous entry of this state carries into the new
        // shot.
        m_bFirstTerrainBound = false;
        m_bKnowFirstTerrainBoundTime = false;
        m_bKnowFirstObjectBoundTime = false;
        m_bKnowFirstHoleBottomBoundTime = false;
        m_bKnowFirstOBThroughTime = false;
        m_bKnowFirstWaterThroughTime = false;
        m_bKnowStopTime = false;
        m_sShotResultPos = Vector3.zero;
        m_eShotTerrainTypeResult = TERRAINTYPE.TT_UNKNOWN;
        // SHOTCAMERA_COUNT marks "no mode yet"; on the first SetShotCamera the leaving switch
        // matches no case and the log shows COUNT as the previous modes.
        m_eShotCameraType = SHOTCAMERA.SHOTCAMERA_COUNT;
        m_ePrevShotCameraType = SHOTCAMERA.SHOTCAMERA_COUNT;
        m_bStartCamRotate = false;
        m_bStartCamMove = false;
        m_bStartShot = false;
        m_sCamMovePos = Vector3.zero;
        m_sCamBallVec = Vector3.zero;
        m_sCamLastVec = Vector3.zero;
        m_bKnowHazardThrough = false;
        m_bHazardOn = false;
        m_bHazardOut = false;
        m_bPlayedDirectingAnimation = false;
        m_bLockCameraMove = false;

        m_bPassHole = false;

        //추가할 정보 겅리
        CPlayer pPlayer = CPlayerManager.CurPlayerInstance();
        bool bIsTShot = pPlayer.IsTShot();
        bool bIsSkillUse = pPlayer.IsSkillUse();
        bool bIsReplaying = pPlayer.IsShotReplaying();
        gs.SHOTDIRECTION eShotDirection = pPlayer.GetShotDirection();
        bool bIsPutting = pPlayer.IsPutting();
        // A single roll in 0 to 100 is shared by every random branch below; for example 40 in a
        // non-replay putt of 1.5 to 10 picks PUTT_SKY because 33 ≤ 40 < 66.
        float fRandVal = Random.Range(0f, 100f);
        // Remaining distance to the hole as reported by the player; fPlayerHoleDist is the
        // separate horizontal ball-to-hole distance and only matters for very short putts.
        float fRestDistToHole = pPlayer.GetHitDist();
        Vector3 sPosHole = CTerrain.Instance().GetHolePos();
        Vector3 sPosBall = pPlayer.GetBallPos();
        float fPlayerHoleDist = CUtilPlugin.Instance.GetDistXZ(sPosBall, sPosHole);

        // Defers the actual camera placement to the first Update.
        m_bShotCameraFirstFrame = true;

        SHOTCAMERA eNewCamera = SHOTCAMERA.SHOTCAMERA_COUNT;

        // Putts are decided first, so no putt reaches the replay, direction, turn or skill checks
        // below.
        if (bIsPutting)
        {
            // The near clip plane is set to 0.2 for every putting camera; OnExit does not change
            // it.
            CameraManager.Instance.MainCam.GetComponent<Camera>().nearClipPlane = 0.2f;
            // A putt counts as very short when under 1.5 remains or the ball lies within 1.0 of
            // the hole horizontally; either condition is enough.
            if (fRestDistToHole < 1.5f || fPlayerHoleDist < 1.0f)
            {
                //거리가 매우 짧으면 게임이 리플레이 일때만 뒤로 / 아닐때는 티샷 전과 같이.
                if (bIsReplaying)
                {
                    eNewCamera = SHOTCAMERA.SHOTCAMERA_HIT_CHASE;
                }
                else
                {
                    eNewCamera = SHOTCAMERA.SHOTCAMERA_HIT_STOP;
                }
            }
            else if (fRestDistToHole < 10.0f) //거리가 짧을때,
            {
                //서로 다른 카메라로 보이게처리 (리플레이가 많은것들을 편하게 보려면 짧은 리플레이는 최대한 티샷쪽 카메라로.)
                // (기획의도는 Different Cam, But dev's intent is View Same Camera)
                if (bIsReplaying)
                {
                    //Randome Val With Replay
                    if (fRandVal < 50)
                    {
                        eNewCamera = SHOTCAMERA.SHOTCAMERA_PUTT_GROUND; //리플레이 짧을때는 한번은 팔로워, 한번은 라테럴 캠.
                    }
                    else
                    {
                        eNewCamera = SHOTCAMERA.SHOTCAMERA_PUTT_SKY;
                    }
                }
                else
                {
                    //Randome Val With No Replay
                    if (fRandVal < 33)
                    {
                        eNewCamera = SHOTCAMERA.SHOTCAMERA_PUTT_GROUND;
                    }
                    else if (fRandVal < 66)
                    {
                        eNewCamera = SHOTCAMERA.SHOTCAMERA_PUTT_SKY;
                    }
                    else
                    {
                        eNewCamera = SHOTCAMERA.SHOTCAMERA_HIT_STOP;
                    }
                }
            }
            else
            {
                if (fRandVal < 50)
                {
                    eNewCamera = SHOTCAMERA.SHOTCAMERA_PUTT_SKY;
                }
                else
                {
                    eNewCamera = SHOTCAMERA.SHOTCAMERA_PUTT_CHASE;
                }
            }
        }
        else if (bIsReplaying || eShotDirection == SHOTDIRECTION.SD_STOPCAMERANORMAL)
        {
            //샷 시전 카메라는 리플레이중이거나 백스윙샷인경우.
            eNewCamera = SHOTCAMERA.SHOTCAMERA_HIT_CHASE;
        }
        else if (eShotDirection == SHOTDIRECTION.SD_STOPCAMERAWEDGE2
                 || (eShotDirection >= SHOTDIRECTION.SD_STOPCAMERAWEDGE1 && eShotDirection <= SHOTDIRECTION.SD_STOPCAMERAWEDGE3))
        {
            eNewCamera = SHOTCAMERA.SHOTCAMERA_HIT_REPLAYSWING;
        }
        else if (!CPlayerManager.IsMyTurn() && CPhysics.Instance.GetCurTime() > 1.0f)
        {
            eNewCamera = SHOTCAMERA.SHOTCAMERA_PUTT_FLOAT;
        }
        else if (bIsTShot && bIsSkillUse) //티샷스킬 사용시.
        {
            if (fRandVal < 80)
            {
                eNewCamera = SHOTCAMERA.SHOTCAMERA_HIT_FLOAT;
            }
            else
            {
                eNewCamera = SHOTCAMERA.SHOTCAMERA_FLY_CHASE;
            }
        }
        else if (fRestDistToHole < 30)
        {
            eNewCamera = SHOTCAMERA.SHOTCAMERA_FLY_CHASE;
        }
        else if (fRandVal < 50)
        {
            eNewCamera = SHOTCAMERA.SHOTCAMERA_HIT_FLOAT;
        }
        else
        {
            eNewCamera = SHOTCAMERA.SHOTCAMERA_FLY_CHASE;
        }

        // Only stores the choice; the first Update applies it.
        SetFirstShotCamera(eNewCamera);
        // Both low side putting cameras set the player's transparency to 1.0.
        if (eNewCamera == SHOTCAMERA.SHOTCAMERA_PUTT_GROUND || eNewCamera == SHOTCAMERA.SHOTCAMERA_PUTT_SKY)
        {
            CPlayerManager.CurPlayerInstance().SetTransparency(1.0f); //투명하게 안보이게 퍼팅시 뒤집어짐(재 리플시 보여서)
        }
    }

    /// <summary>
    /// 카메라 적용이 끝나는 시점
    /// </summary>
    /// <param name="newState"></param>
    public override void OnExit(State newState)
    {
        // Base exit runs first; the screen split possibly started by the directing animation in
        // Update is then ended.
        base.OnExit(newState);
        CameraManager.Instance.EndScreenSplit();
    }

    //처음 적용할 샷 카메라 셋팅
    public void SetFirstShotCamera(SHOTCAMERA nextshotcamera)
    {
        // Does not move the camera; Update calls SetShotCamera with this value while
        // m_bShotCameraFirstFrame is set.
        m_eFirstShotCameraType = nextshotcamera;
    }

    /// <summary>
    /// 주어진 카메라로 변경
    /// </summary>
    /// <param name="nextshotcamera"></param>
    public void SetShotCamera(SHOTCAMERA nextshotcamera)
    {
        // Logs previous, current and requested mode with the time spent in the current phase.
        Singleton<LogManager>.Instance.Log("Shot Camera : " + m_ePrevShotCameraType + " -> " + m_eShotCameraType + " -> " + nextshotcamera + " (" + m_fPhaseTime + ")");

        bool bIsShotCamera = m_eShotCameraType < SHOTCAMERA.SHOTCAMERA_FLY_GROUND;

        /////////////////////////////////
        // 기존 카메라로부터 정보값 받음 //
        /////////////////////////////////
        Vector3 sCurCameraPos = CameraManager.Instance.GetPos();
        // sResultPos is the ball's current position; sBallSourcePos is where the shot started.
        Vector3 sResultPos = CPlayerManager.CurPlayerInstance().GetBallPos();
        Vector3 sBallSourcePos = CPlayerManager.CurPlayerInstance().GetBallSourcePosition();
        Vector3 sCamTarget = Target.Instance.GetFullDistPosition();
        // Horizontal unit direction from the shot origin to the target's full-distance point;
        // every offset below is this vector rotated about the vertical axis.
        Vector3 sPlayerLookVec = new Vector3(sCamTarget.x - sBallSourcePos.x, 0.0f, sCamTarget.z - sBallSourcePos.z).normalized;
        // Perpendicular (-z, x) of the look vector; for a look of (0,0,1) it is (-1,0,0).
        Vector3 sPlayerToRightVec = new Vector3(-sPlayerLookVec.z, 0.0f, sPlayerLookVec.x).normalized;

        float fMoveAngle = 0f, fMoveDist = 0f, fMoveHeight = 0f, fLookHeight = 0f;   //이동 각도, 거리, 높이, 보는 높이
        float fTerrainHeight;   //지형 높이
        float fGoalHeight = 0f; //보는 위치의 전방 거리
        float fRestDistToHole = CPlayerManager.CurPlayerInstance().GetHitDist();

        SHOTDIRECTION eShotDirection = CPlayerManager.CurPlayerInstance().GetShotDirection();

        // Defaults for every switch; the cases below override them, so a mode that sets nothing
        // springs at 0.1.
        m_fSpringLookConst = 0.1f;
        m_fSpringConst = 0.1f;
        /////////////////////////////
        // 한 카메라에서 다른카메라로 전환시 //
        /////////////////////////////
        switch (m_eShotCameraType)
        {
            case SHOTCAMERA.SHOTCAMERA_FLY_CHASE:
                if (nextshotcamera != SHOTCAMERA.SHOTCAMERA_PUTT_FLOAT)
                {
                    Singleton<CEffectManager>.Instance.Stop(INGAMEEFFECT.IGE_BALLSHOT_PERFECTSHOT);
                }
                break;
        }

        /////////////////////////
        // 샷팅이후 새로운 카메라 적용 //
        /////////////////////////
        switch (nextshotcamera)
        {
            // Places the camera at once at a random angle, distance and height around the shot
            // origin, looking at the origin slightly raised.
            case SHOTCAMERA.SHOTCAMERA_HIT_CHASE:                                      //Back View, 공의 후방
                fMoveAngle = Random.Range(-170f, 40f);
                fMoveDist = Random.Range(4.0f, 7.0f);
                fMoveHeight = Random.Range(1f, 2.0f);
                fLookHeight = Random.Range(0.2f, 0.5f);

                // The normal stop-camera direction narrows the ranges by triple swing count: 1 is
                // close, 2 is a bit farther, any other count is far behind.
                if (eShotDirection == SHOTDIRECTION.SD_STOPCAMERANORMAL)
                {
                    int iTripleSwingCount = CPlayerManager.CurPlayerInstance().GetTripleSwingCount();

                    if (iTripleSwingCount == 1)
                    {
                        fMoveAngle = Random.Range(-60f, -20f);
                        fMoveDist = Random.Range(1.7f, 2.2f);
                        fMoveHeight = Random.Range(0.6f, 0.7f);
                        fLookHeight = Random.Range(0.3f, 0.5f);
                    }
                    else if (iTripleSwingCount == 2)
                    {
                        fMoveAngle = Random.Range(-110f, -70f);
                        fMoveDist = Random.Range(2.0f, 3.0f);
                        fMoveHeight = Random.Range(1.4f, 1.6f);
                        fLookHeight = Random.Range(0.7f, 0.9f);
                    }
                    else
                    {
                        fMoveAngle = Random.Range(70f, 200f);
                        fMoveDist = Random.Range(5.0f, 7.0f);
                        fMoveHeight = Random.Range(1.5f, 2.0f);
                        fLookHeight = Random.Range(0.4f, 0.6f);
                    }
                }
                // Rotates the look vector by fMoveAngle degrees in the XZ plane: x' = x·cos −
                // z·sin, z' = z·cos + x·sin; with look (0,0,1), 90° gives (-1,0,0) and 180° gives
                // (0,0,-1).
                float fSin = Mathf.Sin(fMoveAngle * gs.CConst.D2R);
                float fCos = Mathf.Cos(fMoveAngle * gs.CConst.D2R);
                Vector3 sMoveDir = new Vector3(sPlayerLookVec.x * fCos - sPlayerLookVec.z * fSin, 0f, sPlayerLookVec.z * fCos + sPlayerLookVec.x * fSin).normalized;
                // The origin is shifted half a unit along the perpendicular before the rotated
                // offset is added.
                Vector3 sGoalCamPos = sBallSourcePos + sPlayerToRightVec * 0.5f + sMoveDir * fMoveDist;
                fTerrainHeight = CTerrain.Instance().GetTerrainHeight(sGoalCamPos);
                // Height is the larger of terrain + 4 and origin height + fMoveHeight; origin y
                // 10, terrain 12, height 1.5 gives max(16, 11.5) = 16.
                sGoalCamPos.y = Mathf.Max(fTerrainHeight + 4.0f, sGoalCamPos.y + fMoveHeight);

                CameraManager.Instance.MovePos(sGoalCamPos);
                CameraManager.Instance.LookAtPos(sBallSourcePos + new Vector3(0f, fLookHeight, 0f));
                break;

            case SHOTCAMERA.SHOTCAMERA_HIT_REPLAYSWING:
                // Fixed presets per direction; a direction matching none of them leaves all values
                // 0, so the camera sits on the origin, lifted to terrain + 3.
                if (eShotDirection == SHOTDIRECTION.SD_STOPCAMERAWEDGE2)
                {
                    fMoveAngle = -90;
                    fMoveDist = 2.5f;
                    fMoveHeight = 1.1f;
                    fLookHeight = 1.0f;
                    fGoalHeight = 0.0f;
                }
                else if (eShotDirection == SHOTDIRECTION.SD_STOPCAMERAWEDGE1)
                {
                    fMoveAngle = 150;
                    fMoveDist = 5;
                    fMoveHeight = 1.8f;
                    fLookHeight = 0f;
                    fGoalHeight = 10.0f;
                }
                else if (eShotDirection == SHOTDIRECTION.SD_LEFT45)
                {
                    fMoveAngle = -60.0f;
                    fMoveDist = 2.5f;
                    fMoveHeight = 1.4f;
                    fLookHeight = 0.9f;
                    fGoalHeight = 0.4f;
                }
                else if (eShotDirection == SHOTDIRECTION.SD_STOPCAMERAWEDGE3)
                {
                    fMoveAngle = 5.0f;
                    fMoveDist = 9.0f;
                    fMoveHeight = 2.0f;
                    fLookHeight = 1.0f;
                    fGoalHeight = 0.0f;
                }
                fSin = Mathf.Sin(fMoveAngle * gs.CConst.D2R);
                fCos = Mathf.Cos(fMoveAngle * gs.CConst.D2R);
                sMoveDir = new Vector3(sPlayerLookVec.x * fCos - sPlayerLookVec.z * fSin, 0f, sPlayerLookVec.z * fCos + sPlayerLookVec.x * fSin).normalized;
                // The swing camera position is stored in m_sStartCamPos as well as applied.
                m_sStartCamPos = sBallSourcePos + sMoveDir * fMoveDist;
                m_sStartCamPos.y += fMoveHeight;
                fTerrainHeight = CTerrain.Instance().GetTerrainHeight(m_sStartCamPos);
                // Keeps the camera at least 3 units above the terrain under it.
                if (m_sStartCamPos.y < fTerrainHeight + 3f)
                {
                    m_sStartCamPos.y = fTerrainHeight + 3f;
                }
                CameraManager.Instance.MovePos(m_sStartCamPos);
                // Looks fGoalHeight units ahead along the shot line, lifted by fLookHeight; WEDGE1
                // looks 10 units ahead at origin height.
                CameraManager.Instance.LookAtPos(sBallSourcePos + sPlayerLookVec * fGoalHeight + Vector3.up * fLookHeight);
                break;

            // Does not move the camera now; Update springs it from its current spot to this target
            // 2 units back along the shot line.
            case SHOTCAMERA.SHOTCAMERA_HIT_FLOAT: //샷 시작 카메라, 현재 위치에서 뒤로 물러남
                m_sCamMovePos = sCurCameraPos - sPlayerLookVec * 2;
                fTerrainHeight = CTerrain.Instance().GetTerrainHeight(m_sCamMovePos);
                //카메라가 이동할 위치의 지형 높이가 공의 지형높이보다 훨씬 높으면 이동하지 않음
                float fBallTerrainHeightForLog = CPhysics.Instance.GetCurTerrainHeight();
                // If the ground under the target is more than 0.5 above the ball's current terrain
                // height, the target stays at the current camera position.
                if (fTerrainHeight > fBallTerrainHeightForLog + 0.5f)
                {
                    m_sCamMovePos = sCurCameraPos;
                }

                // Slow springs give the pull-back and the later turn toward the ball a gradual
                // start.
                m_fSpringLookConst = 0.03f;
                m_fSpringConst = 0.01f;
                break;

            case SHOTCAMERA.SHOTCAMERA_HIT_STOP:
                // HIT_STOP only slows the look spring; the camera's position is left unchanged.
                m_fSpringLookConst = 0.01f;
                break;

            case SHOTCAMERA.SHOTCAMERA_FLY_CHASE:                               //공을 따라가는 카메라
            case SHOTCAMERA.SHOTCAMERA_PUTT_FLOAT:
            case SHOTCAMERA.SHOTCAMERA_PUTT_CHASE:
                // A perfect impact starts the perfect-shot effect on FLY_CHASE, if the option
                // allows it.
                if (nextshotcamera == SHOTCAMERA.SHOTCAMERA_FLY_CHASE && CPlayerManager.CurPlayerInstance().GetImpactZone() == IMPACTZONE.IZ_PERFECT)
                {
                    if (Singleton<OptionManager>.Instance.m_kCurOption.m_bPerfectShotEffect)
                    {
                        Singleton<CEffectManager>.Instance.Play(INGAMEEFFECT.IGE_BALLSHOT_PERFECTSHOT);
                    }
                }

                // Going from FLY_CHASE to PUTT_FLOAT skips this setup, so the angle limits from
                // FLY_CHASE carry over while both springs stay at the 0.1 defaults.
                if (m_eShotCameraType != SHOTCAMERA.SHOTCAMERA_FLY_CHASE || nextshotcamera != SHOTCAMERA.SHOTCAMERA_PUTT_FLOAT)
                {
                    // Minimum elevation angle per club group; other groups, the putter among them,
                    // use 20.
                    if (m_eClubGroup == NetMessage.eEQ_CLUB_TYPE.EQ_DRIVER)
                    {
                        m_fLowerAngleLimit = 20f;
                    }
                    else if (m_eClubGroup == NetMessage.eEQ_CLUB_TYPE.EQ_WOODS)
                    {
                        m_fLowerAngleLimit = 21f;
                    }
                    else if (m_eClubGroup == NetMessage.eEQ_CLUB_TYPE.EQ_CLUB_TYPE_IRON)
                    {
                        m_fLowerAngleLimit = 22f;
                    }
                    else if (m_eClubGroup == NetMessage.eEQ_CLUB_TYPE.EQ_CLUB_TYPE_WEDGE)
                    {
                        m_fLowerAngleLimit = 23f;
                    }
                    else
                    {
                        m_fLowerAngleLimit = 20f;
                    }

                    // The ramp ceiling is 1.5 times the start; a wedge goes from 23 to 34.5.
                    m_fAngleIncreaseLimit = m_fLowerAngleLimit * 1.5f;
                    m_bIsStartedAngleFix = m_eClubGroup == NetMessage.eEQ_CLUB_TYPE.EQ_CLUB_TYPE_PUTTER;

                    // The chase modes start with a zero position spring, so the camera does not
                    // follow at first; Update ramps it up at 0.075 per second.
                    if (nextshotcamera == SHOTCAMERA.SHOTCAMERA_FLY_CHASE || nextshotcamera == SHOTCAMERA.SHOTCAMERA_PUTT_CHASE)
                    {
                        m_fSpringConst = 0.0f;
                    }
                    else
                    {
                        // PUTT_FLOAT sets the camera close to directly behind the ball, ±170° from
                        // the shot line at 3 × CAMERA_FOV_DISTRATIO.
                        fMoveAngle = Random.Range(0, 2) == 0 ? -170.0f : 170.0f;
                        fMoveDist = 3.0f * gs.CConst.CAMERA_FOV_DISTRATIO;
                        fSin = Mathf.Sin(fMoveAngle * gs.CConst.D2R);
                        fCos = Mathf.Cos(fMoveAngle * gs.CConst.D2R);
                        sMoveDir = new Vector3(sPlayerLookVec.x * fCos - sPlayerLookVec.z * fSin, 0f, sPlayerLookVec.z * fCos + sPlayerLookVec.x * fSin).normalized;
                        Vector3 sArroundCamPos = sResultPos + sMoveDir * fMoveDist;
                        fTerrainHeight = CTerrain.Instance().GetTerrainHeight(sArroundCamPos);
                        // Height is the greater of terrain + 4 and the ball's height.
                        sArroundCamPos.y = Mathf.Max(fTerrainHeight + 4.0f, sResultPos.y);

                        CameraManager.Instance.MovePos(sArroundCamPos);
                        // Turns the look toward the ball with strength 0.05, then sets the
                        // position spring to 0.088.
                        CameraManager.Instance.SpringLook(sResultPos, 0, 0.05f, 0, true);

                        m_fSpringConst = 0.088f;
                    }
                    m_fSpringLookConst = 0.05f;
                    m_fLookHeightRatio = 0.0f;
                }
                break;

            case SHOTCAMERA.SHOTCAMERA_FLY_GROUND:                              //낙구 지점 주변 카메라 (가까움)
            case SHOTCAMERA.SHOTCAMERA_FLY_SKY:                               //낙구 지점 주변 카메라 (멂)
                // A random angle in -85 to 85 is pushed 35 away from zero, giving magnitudes 35 to
                // 120 on either side; 10 becomes 45 and -10 becomes -45.
                fMoveAngle = Random.Range(-85.0f, 85.0f);
                fMoveAngle = fMoveAngle + ((fMoveAngle > 0) ? 35.0f : -35.0f);
                // Sky views sit 12 to 18 away and ground views 6 to 12, both scaled by
                // CAMERA_FOV_DISTRATIO.
                fMoveDist = (nextshotcamera == SHOTCAMERA.SHOTCAMERA_FLY_SKY ? Random.Range(12.0f, 18.0f) : Random.Range(6.0f, 12.0f)) * gs.CConst.CAMERA_FOV_DISTRATIO;
                fSin = Mathf.Sin(fMoveAngle * gs.CConst.D2R);
                fCos = Mathf.Cos(fMoveAngle * gs.CConst.D2R);
                sMoveDir = new Vector3(sPlayerLookVec.x * fCos - sPlayerLookVec.z * fSin, 0f, sPlayerLookVec.z * fCos + sPlayerLookVec.x * fSin).normalized;
                // Estimated landing spot: 75% of the remaining distance along the shot line from
                // the origin.
                Vector3 sGoalPos = sBallSourcePos + sPlayerLookVec * fRestDistToHole * 0.75f;

                // Position at the first recorded terrain bounce; it replaces the estimate only
                // when a bounce is already known.
                int nTerrainBounsOffset = CPhysics.Instance.m_nBallTerrainBoundIndexRecord[0];
                Vector3 sBallTerrainBoundsPos = CPhysics.Instance.m_sBallPosRecord[nTerrainBounsOffset];

                Vector3 sArroundResult = (m_bKnowFirstTerrainBoundTime ? sBallTerrainBoundsPos : sGoalPos) + sMoveDir * fMoveDist;
                fTerrainHeight = CTerrain.Instance().GetTerrainHeight(sArroundResult);
                // Sky height is the greater of terrain + 4 and the ball's height; ground height is
                // terrain + 4; neither goes below the origin's height.
                sArroundResult.y = (nextshotcamera == SHOTCAMERA.SHOTCAMERA_FLY_SKY ? Mathf.Max((fTerrainHeight + 4.0f), sResultPos.y) : (fTerrainHeight + 4.0f));
                if (sArroundResult.y < sBallSourcePos.y)
                {
                    sArroundResult.y = sBallSourcePos.y;
                }

                TERRAINTYPE terrainType = CTerrain.Instance().GetTerrainType(sArroundResult);
                
                // Only position is set here; the look is steered each frame in Update.
                CameraManager.Instance.MovePos(sArroundResult);
                break;

            case SHOTCAMERA.SHOTCAMERA_PUTT_HOLE:
                // Places the camera 0.1 to 0.4 (scaled) from the hole at a random bearing, 0.6 to
                // 1.0 above the hole's outer height, looking at the hole; Update leaves this mode
                // untouched.
                fMoveAngle = Random.Range(-180f, 180f);
                fMoveDist = Random.Range(0.1f, 0.4f) * gs.CConst.CAMERA_FOV_DISTRATIO;
                fSin = Mathf.Sin(fMoveAngle * gs.CConst.D2R);
                fCos = Mathf.Cos(fMoveAngle * gs.CConst.D2R);
                sMoveDir = new Vector3(sPlayerLookVec.x * fCos - sPlayerLookVec.z * fSin, 0f, sPlayerLookVec.z * fCos + sPlayerLookVec.x * fSin).normalized;
                Vector3 sHolePos = CTerrain.Instance().GetHolePos();
                Vector3 GoalPos = sHolePos + sMoveDir * fMoveDist;
                fTerrainHeight = CTerrain.Instance().GetHoleHeightOut();
                float fHeight = Random.Range(0.6f, 1.0f);
                GoalPos.y = fTerrainHeight + fHeight;

                CameraManager.Instance.MovePos(GoalPos);
                CameraManager.Instance.LookAtPos(sHolePos);
                break;

            case SHOTCAMERA.SHOTCAMERA_PUTT_GROUND:
                // Left or right at 30°, 5 × CAMERA_FOV_DISTRATIO from the point the full remaining
                // distance ahead of the origin.
                fMoveAngle = Random.Range(0, 2) == 0 ? -30f : 30f;
                fMoveDist = 5.0f * gs.CConst.CAMERA_FOV_DISTRATIO;
                fSin = Mathf.Sin(fMoveAngle * gs.CConst.D2R);
                fCos = Mathf.Cos(fMoveAngle * gs.CConst.D2R);
                sMoveDir = new Vector3(sPlayerLookVec.x * fCos - sPlayerLookVec.z * fSin, 0f, sPlayerLookVec.z * fCos + sPlayerLookVec.x * fSin).normalized;

                sGoalPos = sBallSourcePos + sPlayerLookVec * fRestDistToHole;
                sArroundResult = sGoalPos + sMoveDir * fMoveDist;

                fTerrainHeight = CTerrain.Instance().GetTerrainHeight(sArroundResult);
                // Two units above the higher of the origin's height and the terrain under the
                // camera.
                sArroundResult.y = Mathf.Max(sBallSourcePos.y, fTerrainHeight) + 2.0f;
                CameraManager.Instance.MovePos(sArroundResult);
                break;

            case SHOTCAMERA.SHOTCAMERA_PUTT_SKY:
                // Left or right at 38°, 2 × CAMERA_FOV_DISTRATIO from the predicted end of the
                // putt, 5 above the terrain.
                fMoveAngle = Random.Range(0, 2) == 0 ? -38f : 38f;
                fMoveDist = 2.0f * gs.CConst.CAMERA_FOV_DISTRATIO;
                fSin = Mathf.Sin(fMoveAngle * gs.CConst.D2R);
                fCos = Mathf.Cos(fMoveAngle * gs.CConst.D2R);
                sMoveDir = new Vector3(sPlayerLookVec.x * fCos - sPlayerLookVec.z * fSin, 0f, sPlayerLookVec.z * fCos + sPlayerLookVec.x * fSin).normalized;

                sGoalPos = sBallSourcePos + sPlayerLookVec * fRestDistToHole;
                sArroundResult = sGoalPos + sMoveDir * fMoveDist;

                fTerrainHeight = CTerrain.Instance().GetTerrainHeight(sArroundResult);
                sArroundResult.y = fTerrainHeight + 5.0f;
                CameraManager.Instance.MovePos(sArroundResult);
                // The spring grows with distance but never drops below 0.1; 25 remaining gives
                // 0.25, 5 remaining gives 0.1.
                m_fSpringConst = Mathf.Max(fRestDistToHole * 0.01f, 0.1f);
                break;
        }

        // The previous mode must be saved before the current one is overwritten; the look point is
        // read after placement so HIT_STOP holds the newly set view.
        m_ePrevShotCameraType = m_eShotCameraType;
        m_eShotCameraType = nextshotcamera;
        m_bPhaseFirstFrame = true;
        m_sPhaseFirstLook = CameraManager.Instance.GetLookPos();
        m_fPhaseTime = 0f;
    }

    /// <summary>
    /// 갱신 루틴
    /// </summary>
    public override void Update()
    {
        // Base update runs before any camera logic in this state.
        base.Update();

        // Applies the opening mode once; the new phase flags then affect the spring calls later in
        // this same Update.
        if (m_bShotCameraFirstFrame)
        {
            SetShotCamera(m_eFirstShotCameraType);
        }

        // Smoothed delta time steadies the ramps against frame spikes.
        m_fRuntime = Time.smoothDeltaTime;
        m_fCurTime = CPhysics.Instance.GetCurTime();

        m_fPhaseTime += m_fRuntime;
        TERRAINTYPE eBallTerrainType = CPhysics.Instance.GetCurTerrainType();
        TERRAINGROUP eBallTerrainGroup = CPhysics.Instance.GetCurTerrainGroup();
        bool bBallIsPutting = CPlayerManager.CurPlayerInstance().IsPutting();
        bool bBallIsOBOrWaterThrough = CTerrain.Instance().IsOBTerrainType(eBallTerrainType);
        bool bBallIsObGreen = (eBallTerrainGroup == TERRAINGROUP.TG_OBGREEN);

        bool bIsShotCamera = m_eShotCameraType < SHOTCAMERA.SHOTCAMERA_FLY_GROUND;

        // Current playback offset into the trace, compared with the recorded water entry offset.
        int nCurOffset = CPhysics.Instance.GetCurTraceOffset();
        Vector3 sSourcePos = CPlayerManager.CurPlayerInstance().GetBallSourcePosition();
        Vector3 sBallPos = CPlayerManager.CurPlayerInstance().GetBallPos();
        Vector3 sCamTarget = Target.Instance.GetFullDistPosition();
        // Same horizontal shot-line vector as in SetShotCamera, rebuilt each frame.
        Vector3 sPlayerLookVec = new Vector3(sCamTarget.x - sSourcePos.x, 0.0f, sCamTarget.z - sSourcePos.z).normalized;
        Vector3 sPlayerToRightVec = new Vector3(-sPlayerLookVec.z, 0.0f, sPlayerLookVec.x);

        m_bKnowFirstTerrainBoundTime = (CPhysics.Instance.m_nBallTerrainBoundCount > 0);
        m_bKnowFirstObjectBoundTime = (CPhysics.Instance.m_nBallObjectBoundCount > 0);
        m_bKnowFirstHoleBottomBoundTime = (CPhysics.Instance.m_nBallHoleBottomBoundCount > 0);
        m_bKnowFirstOBThroughTime = (CPhysics.Instance.m_nBallOBThroughCount > 0);
        m_bKnowFirstWaterThroughTime = (CPhysics.Instance.m_nBallWaterThroughCount > 0);
        m_bKnowStopTime = CPhysics.Instance.m_bBallTraceEnd;

        // The final resting position and terrain type are known only after the trace has ended.
        if (m_bKnowStopTime) //공이 멈추는 시점
        {
            m_sShotResultPos = CPhysics.Instance.m_sBallPosRecord[CPhysics.Instance.m_nBallTraceOffset];
            m_eShotTerrainTypeResult = CPhysics.Instance.m_eTerrainTypeRecord[CPhysics.Instance.m_nBallTraceOffset];
        }

        int nTBIndex = CPhysics.Instance.m_nBallTerrainBoundIndexRecord[0];
        int nObIndex = CPhysics.Instance.m_nBallObjectBoundIndexRecord[0];
        int nHoleBoundIndex = CPhysics.Instance.m_nBallHoleBottomBoundIndexRecord;
        int nObThorughIndex = CPhysics.Instance.m_nBallOBThroughIndexRecord;
        int nWaterThroughIndex = CPhysics.Instance.m_nBallWaterThroughIndexRecord;
        // Trace indices become seconds by multiplying by CConst.T_UNIT_SEC, so index n is n ×
        // T_UNIT_SEC seconds.
        float fFirstTBTime = nTBIndex * CConst.T_UNIT_SEC;
        float fFirstObjTime = nObIndex * CConst.T_UNIT_SEC;
        float fFirstHoleBoundTime = nHoleBoundIndex * CConst.T_UNIT_SEC;
        float fFirstObThroughTime = nObThorughIndex * CConst.T_UNIT_SEC;
        float fFirstWaterThroughTime = nWaterThroughIndex * CConst.T_UNIT_SEC;
        float fShotStopTime = CPhysics.Instance.m_fBallTraceTime;
        float fRandVal = Random.Range(0f, 100f);

        // Requires both a recorded bounce and playback past its time, so it does not turn true
        // before the bounce is seen.
        m_bFirstTerrainBound = !bBallIsPutting && (m_bKnowFirstTerrainBoundTime && m_fCurTime > fFirstTBTime);

        // Water counts only once playback has reached the recorded entry offset.
        bool bBallIsWaterThrough = CPhysics.Instance.m_bWaterHazardIn && !(nCurOffset < CPhysics.Instance.m_fWaterHazardInTraceOffset);
        // Out of bounds is known only at trace end, from the final terrain type.
        bool bBallIsObThrough = m_bKnowStopTime && CTerrain.Instance().IsOBTerrainType(m_eShotTerrainTypeResult);
        bool bNowIsHoleBound = m_bKnowFirstHoleBottomBoundTime && m_fCurTime > fFirstHoleBoundTime;

        // Publishes the water/OB camera state back to CPhysics every frame.
        CPhysics.Instance.m_bIsObOrWaterCamera = bBallIsObThrough || bBallIsWaterThrough;

        // Automatic switch from a shot-start mode to a landing mode; the phase timer is reset on
        // switch, so it can happen at most once every 2 seconds.
        if (!bBallIsPutting && m_fPhaseTime > 2.0f)
        {
            bIsShotCamera = m_eShotCameraType < SHOTCAMERA.SHOTCAMERA_FLY_GROUND;
            if (bIsShotCamera)
            {
                bool bIsEarlyFirstTB = m_bKnowFirstTerrainBoundTime && fFirstTBTime < 3.0f;
                // Fires once playback reaches 3 s, when the first bounce comes before 3 s, or for
                // HIT_CHASE once playback reaches 1 s.
                if (m_fCurTime >= 3.0f || bIsEarlyFirstTB || (m_fCurTime >= 1.0f && !bBallIsPutting && m_eShotCameraType == SHOTCAMERA.SHOTCAMERA_HIT_CHASE))
                {
                    // With an early bounce, FLY_CHASE moves to PUTT_FLOAT and any other mode to
                    // FLY_SKY; otherwise the roll splits 50/50.
                    if (bIsEarlyFirstTB)
                    {
                        if (m_eShotCameraType == SHOTCAMERA.SHOTCAMERA_FLY_CHASE)
                        {
                            SetShotCamera(SHOTCAMERA.SHOTCAMERA_PUTT_FLOAT);
                        }
                        else
                        {
                            SetShotCamera(SHOTCAMERA.SHOTCAMERA_FLY_SKY);
                        }
                    }
                    else if (fRandVal < 50)
                    {
                        SetShotCamera(SHOTCAMERA.SHOTCAMERA_FLY_SKY);
                    }
                    else
                    {
                        SetShotCamera(SHOTCAMERA.SHOTCAMERA_PUTT_FLOAT);
                    }
                }
            }
        }

        Vector3 sCamPos = CameraManager.Instance.GetPos();
        // Distance the camera settles at from the ball: 0.9 during a putt before any hole-bottom
        // bounce, 4.7 otherwise, both scaled.
        float fMoveRatio = ((bBallIsPutting && !m_bKnowFirstHoleBottomBoundTime) ? 0.9f : 4.7f) * gs.CConst.CAMERA_FOV_DISTRATIO;

        //카메라 특성상 hole이 크기가 있음을(입체형) 대입하면 보는위치에 높이가 변함을 반영해야 시선이 자연스럽기에 출발.
        Vector3 sPosHole = CTerrain.Instance().GetHolePos();
        float fPlayerHoleDist = CUtilPlugin.Instance.GetDistXZ(sBallPos, sPosHole);
        float fPlayerHoleDistY = CUtilPlugin.Instance.GetDistY(sBallPos, sPosHole);
        float fTerrainHeight = CPhysics.Instance.GetCurTerrainHeight();
        // Inside the hole's outer radius, the target is moved to the hole center at the outer
        // height plus a ball radius, so the view doesn't drop into the cup.
        if (fPlayerHoleDist < gs.CConst.HOLE_RADIUS_OUTER)
        {
            fTerrainHeight = CTerrain.Instance().GetHoleHeightOut();
            sBallPos = new Vector3(sPosHole.x, fTerrainHeight + gs.CConst.BALL_RADIUS, sPosHole.z);
        }

        Vector3 sLookToDirVec = (sBallPos - sCamPos).normalized;
        float fBallLookTerrainHight = CTerrain.Instance().GetTerrainHeight(sCamPos);

        if (CUtilPlugin.Instance.GetDistXZ(sCamPos, sPosHole) < gs.CConst.HOLE_RADIUS_OUTER)
        {
            fBallLookTerrainHight = CTerrain.Instance().GetHoleHeightOut();
        }
        // Ball height above the terrain under the camera, or above the hole's outer height when
        // the camera is over the hole.
        float fBallToCamHeight = sBallPos.y - fBallLookTerrainHight;
        float fDist = CUtilPlugin.Instance.GetDistXZ(sCamPos, sBallPos);
        float fLookAngleLimit = m_eShotCameraType == SHOTCAMERA.SHOTCAMERA_HIT_FLOAT ? -6f : -12f; //각도 낮을수록 팔로워
        // Elevation of the ball from the camera in degrees; the first look target tilts it by -6
        // (HIT_FLOAT) or -12. Camera 10 above, 10 away: -45 − 12 = -57°, tan ≈ -1.54, so the
        // target is about 5.4 below the ball.
        float fToAngle = Mathf.Asin(sLookToDirVec.y) * gs.CConst.R2D;
        float fLookAtPosHeight = sCamPos.y + fDist * Mathf.Tan((fToAngle + fLookAngleLimit) * gs.CConst.D2R);
        Vector3 sResultLookAtPos = new Vector3(sBallPos.x, fLookAtPosHeight, sBallPos.z);

        float fLookAngleLimit2 = 12.0f;
        // Second target aims at the ball's ground point tilted up 12°: same case with ground at
        // ball height gives -33°, tan ≈ -0.65, about 3.5 above the ball.
        Vector3 sLookToDirVec2 = (new Vector3(sBallPos.x, fTerrainHeight, sBallPos.z) - sCamPos).normalized;
        float fToAngle2 = Mathf.Asin(sLookToDirVec2.y) * gs.CConst.R2D;
        float fLookAtPosHeight2 = sCamPos.y + fDist * Mathf.Tan((fToAngle2 + fLookAngleLimit2) * gs.CConst.D2R);
        Vector3 sResultLookAtPos2 = new Vector3(sBallPos.x, fLookAtPosHeight2, sBallPos.z);

        // After the first bounce the upward target is always used; before it, whichever target is
        // higher wins, so the second in the example above.
        Vector3 sLookAtPos = ((m_bFirstTerrainBound || fLookAtPosHeight2 > fLookAtPosHeight) ? sResultLookAtPos2 : sResultLookAtPos);

        // After a hole-bottom bounce both springs decay by 1.5% per frame; after 60 frames they
        // are about 40% of their value.
        if (bNowIsHoleBound)
        {
            m_fSpringConst = m_fSpringConst * 0.985f;
            m_fSpringLookConst = m_fSpringLookConst * 0.985f;
        }

        /////////////////////
        // Directing Animation //
        /////////////////////

        if (!m_bPlayedDirectingAnimation)
        {
            bool bPlayDirectingAnimation = false;
            bool bPlayCameraSplit = false;
            float fDistFromSource = CUtilPlugin.Instance.GetDistXZ(sSourcePos, sPosHole);
            float fDistSourceToCurrent = CUtilPlugin.Instance.GetDistXZ(sSourcePos, sBallPos);
            float fDistSourceToResult = CUtilPlugin.Instance.GetDistXZ(m_sShotResultPos, sPosHole);
            // Overshoot: the result is known, playback is within 0.5 s of the stop, and the ball
            // did not end on fairway.
            bool bIsBallFlyingOver = m_bKnowStopTime && m_fCurTime > fShotStopTime - 0.5f && !(m_eShotTerrainTypeResult == TERRAINTYPE.TT_FAIRWAY); //Overshot check
            // Ends farther from the hole than the shot started.
            bool bIsBallFlyingOverHole = bIsBallFlyingOver && fDistSourceToResult > fDistFromSource;
            // Ball has run past the origin-to-hole distance by more than 0.05 while starting
            // within 0.6 of the hole.
            bool bIsBallFlyingOverMiddle = (bIsBallFlyingOver || fDistSourceToCurrent > (fDistFromSource + 0.05f)) && fDistFromSource < 0.6f;
            // Ball passed the hole distance, or overshot, while sitting within 0.3 horizontally
            // and 0.5 vertically of the hole.
            bool bIsBallFlyingInsideHole = (bIsBallFlyingOver || fDistSourceToCurrent > (fDistFromSource + 0.05f)) && fPlayerHoleDist < 0.3f && fPlayerHoleDistY < 0.5f; //트레이스상 공 정상 트레이스 체크
            bool bIsBallInHoleRange = fPlayerHoleDist < 0.4f && fPlayerHoleDistY < 0.5f;

            if (bBallIsPutting)
            {
                // Updates the player's pass-hole flag each frame until the first frame the ball is
                // within 0.4 horizontally and 0.5 vertically of the hole.
                if (!m_bPassHole)
                {
                    CPlayerManager.CurPlayerInstance().SetPassHole(bIsBallInHoleRange);
                    m_bPassHole = bIsBallInHoleRange;
                }
                bPlayDirectingAnimation = bIsBallFlyingOverHole || bIsBallFlyingOverMiddle || bIsBallFlyingInsideHole;
                if (bPlayDirectingAnimation)
                {
                    Vector3 playerPos = CPlayerManager.CurPlayerInstance().GetTransform().position + Vector3.up * 1;
                    Vector2 playerScreenPos = Camera.main.WorldToScreenPoint(playerPos);
                    Vector2 camForward = CameraManager.Instance.MainCam.transform.forward;
                    Vector2 playerDir = playerPos - CameraManager.Instance.GetPos();
                    bool bIsPlayerVisible = Vector3.Dot(camForward, playerDir) > 0
                                            && playerScreenPos.x > Screen.width * 0.05f && playerScreenPos.x < Screen.width * 0.95f
                                            && playerScreenPos.y > Screen.height * 0.05f && playerScreenPos.y < Screen.height * 0.95f;

                    // Putts always play the miss animation and sound without a screen split.
                    bPlayCameraSplit = false;
                    m_bPlayedDirectingAnimation = true;
                    CPlayerManager.CurPlayerInstance().PlayDirectingAnimation(PLAYERANIMATION.PA_SHOT_PUTTMISS, false);
                    Singleton<EffectSoundManager>.Instance.PlayOneShot("LongPutting_Miss", 1.0f);
                }
            }
            else
            {
                // Non-putts react when the ball is inside hole range, or when water/OB applies
                // within the last 2 s before the stop.
                bPlayDirectingAnimation = bIsBallFlyingInsideHole || ((bBallIsWaterThrough || bBallIsObThrough) && m_fCurTime > (fShotStopTime - 2.0f));
                if (bPlayDirectingAnimation)
                {
                    m_bPlayedDirectingAnimation = true;
                    // Only the water/OB case splits the screen and picks one of two lose
                    // animations at random; the inside-hole case plays the putt-miss animation.
                    bPlayCameraSplit = !bIsBallFlyingInsideHole;
                    CPlayerManager.CurPlayerInstance().PlayDirectingAnimation(bIsBallFlyingInsideHole ? PLAYERANIMATION.PA_SHOT_PUTTMISS : (Random.Range(0,2) == 0 ? PLAYERANIMATION.PA_PVP_LOSEIDLE : PLAYERANIMATION.PA_PVP_LOSEARM), false);
                    Singleton<EffectSoundManager>.Instance.PlayOneShot("LongPutting_Miss", 1.0f);
                }
            }
            if (bPlayCameraSplit)
            {
                // OnExit ends this split.
                CameraManager.Instance.StartScreenSplit();
            }
        }

        /////////////////////
        // 카메라 처리 //
        /////////////////////
        if (!bBallIsWaterThrough && !bBallIsObThrough)
        {
            switch (m_eShotCameraType)
            {
                case SHOTCAMERA.SHOTCAMERA_HIT_FLOAT:                                 //시선의 시작 처리
                    //시작 포지션에서 이동할 계산된 위치로 Spring처리
                    CameraManager.Instance.SpringPos(sCamPos, m_sCamMovePos, m_fSpringConst, 0.0f, 0.0f);

                    //보간 처리 시작 체크
                    if (!m_bStartCamRotate && fToAngle + fLookAngleLimit > 0)
                    {
                        m_bStartCamRotate = true;
                    }

                    /////////////////////
                    // 카메라 보간 //
                    /////////////////////
                    if (m_bStartCamRotate)
                    {
                        // Look spring ramps by 0.5 per second, capped at 0.1; from 0.03 that takes
                        // about 0.14 s.
                        m_fSpringLookConst = Mathf.Min(m_fSpringLookConst + m_fRuntime * 0.5f, 0.1f);
                        CameraManager.Instance.SpringLook(sResultLookAtPos, 0.0f, m_fSpringLookConst, 0f, m_bPhaseFirstFrame);
                    }
                    break;

                case SHOTCAMERA.SHOTCAMERA_HIT_STOP:                        //처음 보던 방향을 유지
                    // Keeps looking at the point held when the mode started, lifted 0.1.
                    CameraManager.Instance.SpringLook(new Vector3(m_sPhaseFirstLook.x, m_sPhaseFirstLook.y + 0.1f, m_sPhaseFirstLook.z), 0, m_fSpringLookConst, 0, false);
                    break;

                //각도 차이 보간 /Y축/
                case SHOTCAMERA.SHOTCAMERA_FLY_CHASE:
                case SHOTCAMERA.SHOTCAMERA_PUTT_FLOAT:
                case SHOTCAMERA.SHOTCAMERA_PUTT_CHASE:
                    float fHeight = sCamPos.y - sBallPos.y;
                    float fDistFromBall = CUtilPlugin.Instance.GetDistXZ(sCamPos, sBallPos);
                    // Camera elevation above the ball in degrees; directly overhead the division
                    // gives infinity and Atan returns 90.
                    float fCurAngle = Mathf.Atan(fHeight / fDistFromBall) * gs.CConst.R2D;

                    //첫 연산일시에 보간값 연산상 편리를 위해 지역 처리
                    if (!m_bIsStartedAngleFix && m_bFirstTerrainBound)
                    {
                        m_bIsStartedAngleFix = true;
                        if (fCurAngle < m_fLowerAngleLimit)
                        {
                            m_fLowerAngleLimit = fCurAngle;
                        }
                        else
                        {
                            m_fLowerAngleLimit = m_fAngleIncreaseLimit;
                        }
                    }

                    if (m_bIsStartedAngleFix)
                    {
                        // Ramps the limit 30° per second up to the ceiling; 20 to 30 takes a third
                        // of a second.
                        m_fLowerAngleLimit = Mathf.Min(m_fLowerAngleLimit + m_fRuntime * 30, m_fAngleIncreaseLimit);
                    }

                    // Position spring ramps 0.075 per second up to 0.05 for putts or 0.088
                    // otherwise.
                    m_fSpringConst = Mathf.Min(m_fSpringConst + m_fRuntime * 0.075f, (bBallIsPutting ? 0.05f : 0.088f));

                    Vector3 sCamTargetPos = sBallPos;
                    // Below the limit, the target height is lifted by an amount from the limit and
                    // horizontal distance, so the camera climbs instead of following the ball
                    // down.
                    if (m_bIsStartedAngleFix && fCurAngle < m_fLowerAngleLimit)
                    {
                        sCamTargetPos.y = sBallPos.y + ((Mathf.Atan(m_fLowerAngleLimit * gs.CConst.D2R) * fDistFromBall) - fHeight);
                    }

                    if (!m_bLockCameraMove)
                    {
                        m_sLastCamPos = sCamTargetPos;
                    }
                    // While locked, the frozen target is followed at 5% spring strength.
                    CameraManager.Instance.SpringPos(sCamPos, m_sLastCamPos, m_bLockCameraMove ? (m_fSpringConst * 0.05f) : m_fSpringConst, fMoveRatio, 0.0f);

                    if (!m_bLockCameraMove)
                    {
                        m_sLastLookPos = sLookAtPos;
                    }
                    // The look is passed true only on the first frame of PUTT_FLOAT entered from a
                    // mode other than FLY_CHASE.
                    CameraManager.Instance.SpringLook(m_sLastLookPos, 0, m_fSpringLookConst, 0, (m_bPhaseFirstFrame && m_ePrevShotCameraType != SHOTCAMERA.SHOTCAMERA_FLY_CHASE && m_eShotCameraType == SHOTCAMERA.SHOTCAMERA_PUTT_FLOAT));

                    // Locks once a putt has stopped, the camera moved under 0.05 this frame and it
                    // sits within fMoveRatio + 0.1 of the ball.
                    if (!m_bLockCameraMove &&  bBallIsPutting && m_bKnowStopTime && m_fCurTime > fShotStopTime && Vector3.Distance(sCamPos, CameraManager.Instance.GetPos()) < 0.05f && Vector3.Distance(sCamPos, sBallPos) < fMoveRatio + 0.1f)
                    {
                        m_bLockCameraMove = true;
                    }

                    break;

                case SHOTCAMERA.SHOTCAMERA_FLY_GROUND:   //공이 가까워지거나 멈출 즈음 공 쪽으로 이동
                case SHOTCAMERA.SHOTCAMERA_PUTT_GROUND:
                    if (!m_bStartCamMove)
                    {
                        // Starts moving in when the ball is under 5 above the camera's ground and
                        // the view is within 60° of the shot line, or within 2 s of a stop with no
                        // hole-bottom bounce.
                        if ((fBallToCamHeight < 5.0f && Vector3.Dot(sLookToDirVec, sPlayerLookVec) > 0.5f)
                             || (!m_bKnowFirstHoleBottomBoundTime && m_bKnowStopTime && m_fCurTime > fShotStopTime - 2.0f))
                        {
                            m_sCamBallVec = sCamPos - sBallPos;
                            // Keeps the horizontal direction, sets height to 0.3 × horizontal
                            // length and scales to fMoveRatio; an offset (8,2,6) becomes (8,3,6)
                            // before normalizing.
                            m_sCamLastVec = new Vector3(m_sCamBallVec.x, CUtilPlugin.Instance.GetVectorXZ(m_sCamBallVec).magnitude * 0.3f, m_sCamBallVec.z).normalized * fMoveRatio;
                            m_bStartCamMove = true;
                        }
                    }
                    else
                    {
                        // Eases the offset toward the final offset by spring damping each frame.
                        m_sCamBallVec = CUtil.Instance.SpringDamp(m_sCamBallVec, m_sCamLastVec, 0.05f, 0f, m_fRuntime);
                        //최종 보정
                        if (sCamPos.y < fBallLookTerrainHight + 1.0f) //카메라 포지션이 낮을때
                        {
                            sCamPos.y = fBallLookTerrainHight + 1.0f;
                        }

                        if (!m_bLockCameraMove)
                        {
                            m_sLastCamPos = sBallPos + m_sCamBallVec;
                        }
                        CameraManager.Instance.SpringPos(sCamPos, m_sLastCamPos, m_bLockCameraMove ? (m_fSpringConst * 0.05f) : m_fSpringConst, 0f, 0f);
                    }

                    if (!m_bLockCameraMove)
                    {
                        m_sLastLookPos = sLookAtPos;
                    }
                    CameraManager.Instance.SpringLook(m_sLastLookPos, 0, m_fSpringLookConst, 0, m_bPhaseFirstFrame);

                    // Locks after a stopped putt once the camera is still and within 0.1
                    // horizontally of its final offset from the ball.
                    if (!m_bLockCameraMove && bBallIsPutting && m_bKnowStopTime && m_fCurTime > fShotStopTime && Vector3.Distance(sCamPos, CameraManager.Instance.GetPos()) < 0.05f && m_bStartCamMove && CUtilPlugin.Instance.GetDistXZ(sCamPos, sBallPos + m_sCamLastVec) < 0.1f)
                    {
                        m_bLockCameraMove = true;
                    }

                    break;

                case SHOTCAMERA.SHOTCAMERA_FLY_SKY:
                case SHOTCAMERA.SHOTCAMERA_PUTT_SKY:
                    if (!m_bStartCamMove)
                    {
                        // Sky modes need a tighter view, dot above 0.7 (about 45°), and use 0.6
                        // for the height ratio, so they end higher.
                        if ((fBallToCamHeight < 5.0f && Vector3.Dot(sLookToDirVec, sPlayerLookVec) > 0.7f)
                            || (!m_bKnowFirstHoleBottomBoundTime && m_bKnowStopTime && m_fCurTime > fShotStopTime - 2.0f))
                        {
                            m_sCamBallVec = sCamPos - sBallPos;
                            m_sCamLastVec = new Vector3(m_sCamBallVec.x, CUtilPlugin.Instance.GetVectorXZ(m_sCamBallVec).magnitude * 0.6f, m_sCamBallVec.z).normalized * fMoveRatio;
                            m_bStartCamMove = true;
                        }
                    }
                    else
                    {
                        // Damps slightly faster than the ground modes (0.07 against 0.05).
                        m_sCamBallVec = CUtil.Instance.SpringDamp(m_sCamBallVec, m_sCamLastVec, 0.07f, 0f, m_fRuntime);
                        //최종 보정
                        if (sCamPos.y < fBallLookTerrainHight + 1.0f) //카메라 포지션이 낮을때
                        {
                            sCamPos.y = fBallLookTerrainHight + 1.0f;
                        }

                        if (!m_bLockCameraMove)
                        {
                            m_sLastCamPos = sBallPos + m_sCamBallVec;
                        }
                        CameraManager.Instance.SpringPos(sCamPos, m_sLastCamPos, m_bLockCameraMove ? (m_fSpringConst * 0.05f) : m_fSpringConst, 0f, 0f);
                    }
                    if (!m_bLockCameraMove)
                    {
                        m_sLastLookPos = sLookAtPos;
                    }
                    CameraManager.Instance.SpringLook(m_sLastLookPos, 0, m_fSpringLookConst, 0, m_bPhaseFirstFrame);

                    if (!m_bLockCameraMove && bBallIsPutting && m_bKnowStopTime && m_fCurTime > fShotStopTime && Vector3.Distance(sCamPos, CameraManager.Instance.GetPos()) < 0.05f && m_bStartCamMove && CUtilPlugin.Instance.GetDistXZ(sCamPos, sBallPos + m_sCamLastVec) < 0.1f)
                    {
                        m_bLockCameraMove = true;
                    }
                    break;

                // The hole camera stays where SetShotCamera placed it.
                case SHOTCAMERA.SHOTCAMERA_PUTT_HOLE:
                    break;
            }
        }

        // Both first-frame flags are cleared last so this frame's spring calls could still see
        // them.
        m_bShotCameraFirstFrame = false;
        m_bPhaseFirstFrame = false;
    }
}
