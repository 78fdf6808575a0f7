/*
 * Restores a recorded shot, plays a player's stand, swing and staged animations, picks the impact
 * sound, handles an unplayable declaration and the winner ceremony, and builds the two shot
 * packets for the server. StartObserveShot pushes m_CLastShotInfo into club, gauge and physics,
 * then either starts the swing normally or jumps ahead by the time since impact, parking the
 * downswing on its last frame. The animation methods pick a clip from per-club-group tables, with
 * overrides for weak wedge shots and some skills, and store the clip name in m_sCurAnimationName
 * so pause and resume can find it again. m_bShotSoundPlayed is shared between the replay jump and
 * PlayShotSound, so a shot joined midway plays no impact sound. The two shot requests read
 * CPhysics' shot info and ball records, so they need the physics to have filled those first.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using gs;
using NetMessage;

public partial class CPlayer : CPlayerBase
{
    #region ..:: Shot Observe ::..

    /// <summary>
    /// Rebuilds the shot stored in m_CLastShotInfo and starts it. With jumptime false the swing
    /// always starts from the beginning. With true, progressTime is the real seconds since the
    /// recorded impact, e.g. impact at 100.0 and now 102.5 gives 2.5, and the animation and physics
    /// are moved forward by that much. A negative progressTime, meaning the impact stamp lies ahead
    /// of the current clock, falls back to a normal start.
    /// </summary>
    public void StartObserveShot(bool jumptime)
    {
        SetPosition(m_CLastShotInfo.m_sShotStartPos);
        SetClub(m_CLastShotInfo.m_eShotClubType);
        SetTargetPosition(m_CLastShotInfo.m_sShotTargetPos, true);
        // The swing time comes from this player's gauge and is pushed, with the recorded impact
        // zone, into the shared CGauge singleton, so the gauge shows the replayed shot's values.
        m_fSwingTime = m_CGauge.GetBarGaugeImpactTime();
        CGauge.Instance.SetImpactTime(m_fSwingTime);
        CGauge.Instance.SetImpactZone(m_CLastShotInfo.m_eShotImpactZone);

        // 스킬
        if (m_CLastShotInfo.m_nShotSkillUse != 0)
            SetSkill(m_CLastShotInfo.m_eShotSkill, 1);
        else
            ResetSkill(false);

        CPhysics.Instance.StartPhysics(
                                        m_CLastShotInfo.m_sShotTargetPos,
                                        m_CLastShotInfo.m_fShotYAngle,
                                        m_CLastShotInfo.m_fShotXZAngle,

                                        m_CLastShotInfo.m_fShotSpeed,
                                        m_CLastShotInfo.m_fShotTSpinAmount,
                                        m_CLastShotInfo.m_fShotSSpinAmount,
                                        m_CLastShotInfo.m_eShotClubType,
                                        m_CLastShotInfo.m_eShotImpactZone,
                                        m_CLastShotInfo.m_nShotSkillUse,
                                        m_CLastShotInfo.m_eShotSkill,

                                        false
                                      );

        #region ..:: FIX :: 남의 공이 항상 화면에 들어와서 이쪽에서 쉰다던가 이런 것 ::..

        // When the fixed camera is already active it is restarted instead of being entered again
        // through ChangeState.
        if (CameraManager.Instance.IsFixedCam())
            CameraManager.Instance.CurrentCam.Restart();
        else
            CameraManager.Instance.ChangeState("FixedCamera");

        #endregion

        // 재생시간
        var progressTime = Time.realtimeSinceStartup - m_CLastShotInfo.m_fShotImpactTime;

        // In long-putting or near-pin rooms, replaying the local player's own shot flags the round
        // for restart in SpecialGameRule.
        if (Singleton<RoomManager>.Instance.IsLongPuttingOrNearPinRule() && IsMyPlayer())
        {
            Singleton<SpecialGameRule>.Instance.m_bLastRoundRestart = true;
        }

        if (jumptime == false)
        {
            SetState(PLAYERSTATE.PS_SHOT);
            return;
        }

        // 재생시간이 음수일 경우 바로 샷리플레이
        if (progressTime < 0.0f)
            SetState(PLAYERSTATE.PS_SHOT);
        // 다운스윙 상태로 최신 스텝까지 시간 이동하여 재생
        else
        {
            // The jump flag is raised before entering PS_SHOT, so that state already sees it set
            // when it is entered.
            m_bShotTimeJump = true;
            SetState(PLAYERSTATE.PS_SHOT);

            // Forcing the downswing branch makes PlaySwingAnimation start the downswing clip
            // directly, so the upswing is skipped.
            m_bUpSwing = false;
            PlaySwingAnimation();

            #region ..:: BLADE :: 다운스윙 마지막 프레임으로 이동 ::..

            string sAniName = GetDownSwingAnimationName();
            // Setting the clip time to its full length parks the downswing on its final frame. The
            // ClampForever wrap mode set by PlaySwingAnimation keeps it there.
            m_sPlayerObject.GetComponent<Animation>()[sAniName].time = m_sPlayerObject.GetComponent<Animation>()[sAniName].length;

            #endregion

            // Physics is advanced by the same elapsed seconds, so the ball is shown where it would
            // be by now.
            CPhysics.Instance.UpdatePhysics(progressTime);
            CPhysics.Instance.ReplayPhysics(progressTime);
            // Marks the impact sound as played, so PlayShotSound stays silent for a shot that was
            // joined after impact.
            m_bShotSoundPlayed = true;
        }
    }

    /// <summary>
    /// Plays the impact sound at most once per shot, guarded by m_bShotSoundPlayed, which must be
    /// false again before the next shot or that shot stays silent. The choice is checked in order:
    /// putter, then bunker lie, then a missed impact, then the club group. Within a club group,
    /// impact zone values up to 2 pick the Good variant and higher values pick the Normal one. Any
    /// club group not listed falls through to the wedge sounds.
    /// </summary>
    public void PlayShotSound()
    {
        if (m_bShotSoundPlayed)
            return;

        m_bShotSoundPlayed = true;

        IMPACTZONE eImpactZone = GetImpactZone();

        if (m_eClubGroup == eEQ_CLUB_TYPE.PUTTER)
            Singleton<EffectSoundManager>.Instance.PlayOneShot("ES_Impact_Putt", 1.0f);
        else if (m_eBallTerrainGroup == TERRAINGROUP.TG_BUNKER)
            Singleton<EffectSoundManager>.Instance.PlayOneShot("ES_Impact_Bunker", 1.0f);
        else if (eImpactZone == IMPACTZONE.IZ_MISS)
            Singleton<EffectSoundManager>.Instance.PlayOneShot("ES_Impact_Miss", 1.0f);
        else if (m_eClubGroup == eEQ_CLUB_TYPE.DRIVER)
            Singleton<EffectSoundManager>.Instance.PlayOneShot((int)eImpactZone <= 2 ? "ES_Impact_DriverGood" : "ES_Impact_DriverNormal", 1.0f);
        else if (m_eClubGroup == eEQ_CLUB_TYPE.EQ_WOODS)
            Singleton<EffectSoundManager>.Instance.PlayOneShot((int)eImpactZone <= 2 ? "ES_Impact_WoodGood" : "ES_Impact_WoodNormal", 1.0f);
        else if (m_eClubGroup == eEQ_CLUB_TYPE.IRON)
            Singleton<EffectSoundManager>.Instance.PlayOneShot((int)eImpactZone <= 2 ? "ES_Impact_IronGood" : "ES_Impact_IronNormal", 1.0f);
        else
            Singleton<EffectSoundManager>.Instance.PlayOneShot((int)eImpactZone <= 2 ? "ES_Impact_WedgeGood" : "ES_Impact_WedgeNormal", 1.0f);
    }

    #endregion

    #region ..:: Animation ::..	

    public string GetStandAnimationName()
    {
        // The club group's integer value indexes ANIMATION_STAND, so the table needs an entry for
        // every club group value.
        PLAYERANIMATION eAni = gs.CConst.ANIMATION_STAND[(int)GetClubGroup()];

        return GetAnimationName(eAni);
    }

    public string GetSecondStandAnimationName()
    {
        return GetAnimationName(gs.CConst.ANIMATION_SECONDSTAND[(int)GetClubGroup()]);
    }

    /// <summary>
    /// Starts from the club group's upswing clip. A wedge under 50% gauge power switches to the
    /// chip shot, and an active listed skill then overrides both. For example, a wedge at 30% power
    /// with SKILL_SHORTGAME ends on the pitch-shot clip. Skills not listed keep the earlier choice.
    /// </summary>
    public string GetUpSwingAnimationName()
    {
        PLAYERANIMATION eAni = gs.CConst.ANIMATION_UPSWING[(int)GetClubGroup()];

        if (m_eClubGroup == eEQ_CLUB_TYPE.WEDGE && m_CGauge.GetPowerPercent() < 50.0f)
            eAni = PLAYERANIMATION.PA_UPSWING_WEDGECHIPSHOT;

        if (IsSkillUse())
        {
            switch (GetCurSkill())
            {
                case SKILL.SKILL_OPTIONSWINGPOWER:
                case SKILL.SKILL_OPTIONSWINGCONTROL:
                    eAni = PLAYERANIMATION.PA_UPSWING_IRONHIGHSHOT;
                    break;
                case SKILL.SKILL_DRAWFADECONTROL:
                    eAni = PLAYERANIMATION.PA_UPSWING_DRIVERLOWSHOT;
                    break;
                case SKILL.SKILL_SHORTGAME:
                    eAni = PLAYERANIMATION.PA_UPSWING_WEDGEPITCHSHOT;
                    break;
            }
        }

        return GetAnimationName(eAni);
    }

    /// <summary>
    /// Applies the same conditions as GetUpSwingAnimationName, so upswing and downswing chosen in
    /// the same state belong to the same shot variant. Changing one method without the other
    /// mismatches the swing halves.
    /// </summary>
    public string GetDownSwingAnimationName()
    {
        PLAYERANIMATION eAni = gs.CConst.ANIMATION_DOWNSWING[(int)GetClubGroup()];

        if (m_eClubGroup == eEQ_CLUB_TYPE.WEDGE && m_CGauge.GetPowerPercent() < 50.0f)
            eAni = PLAYERANIMATION.PA_DOWNSWING_WEDGECHIPSHOT;

        if (IsSkillUse())
        {
            switch (GetCurSkill())
            {
                case SKILL.SKILL_OPTIONSWINGPOWER:
                case SKILL.SKILL_OPTIONSWINGCONTROL:
                    eAni = PLAYERANIMATION.PA_DOWNSWING_IRONHIGHSHOT;
                    break;
                case SKILL.SKILL_DRAWFADECONTROL:
                    eAni = PLAYERANIMATION.PA_DOWNSWING_DRIVERLOWSHOT;
                    break;
                case SKILL.SKILL_SHORTGAME:
                    eAni = PLAYERANIMATION.PA_DOWNSWING_WEDGEPITCHSHOT;
                    break;
            }
        }

        return GetAnimationName(eAni);
    }

    /// <summary>
    /// Returns early if the stand clip is already playing, so repeated calls don't restart the
    /// loop. Without crossfade, it first poses the body on the upswing's first frame and measures
    /// the horizontal player-to-club-head distance into m_fPlayerToBallDistance, then switches to
    /// the looping stand clip.
    /// </summary>
    public void PlayStandAnimation(bool crossfade = false)
    {
        if (!m_bResourceLoaded)
            return;

        string ani = GetStandAnimationName();
        if (m_sPlayerObject.GetComponent<Animation>().IsPlaying(ani))
            return;

        RefreshClubHand(true);
        m_sCurAnimationName = ani;

        if (crossfade)
            m_sPlayerObject.GetComponent<Animation>().CrossFade(ani, 0.1f);
        else
        {
            // Play plus Rewind plus Sample applies the upswing's first frame at once, so the club
            // head transform sits in its address position for the distance measurement below.
            m_sPlayerObject.GetComponent<Animation>().Play(GetUpSwingAnimationName());
            m_sPlayerObject.GetComponent<Animation>().Rewind();
            m_sPlayerObject.GetComponent<Animation>().Sample();

            m_fPlayerToBallDistance = CUtilPlugin.Instance.GetDistXZ(m_sPlayerObject.transform.position, m_pClubHead.transform.position);

            m_sPlayerObject.GetComponent<Animation>().Play(ani);
        }
        m_sPlayerObject.GetComponent<Animation>()[ani].speed = 1.0f;
        m_sPlayerObject.GetComponent<Animation>()[ani].wrapMode = WrapMode.Loop;

        m_fNextAnimationTime = UnityEngine.Random.Range(5f, 10f);
    }

    /// <summary>
    /// Works like the crossfade branch of PlayStandAnimation with the second stand clip, but leaves
    /// the club hand as it is.
    /// </summary>
    public void PlaySecondStandAnimation()
    {
        if (!m_bResourceLoaded)
            return;

        string ani = GetSecondStandAnimationName();
        if (m_sPlayerObject.GetComponent<Animation>().IsPlaying(ani))
            return;

        m_sCurAnimationName = ani;
        m_sPlayerObject.GetComponent<Animation>().CrossFade(ani, 0.1f);
        m_sPlayerObject.GetComponent<Animation>()[ani].speed = 1.0f;
        m_sPlayerObject.GetComponent<Animation>()[ani].wrapMode = WrapMode.Loop;

        m_fNextAnimationTime = UnityEngine.Random.Range(5f, 10f);
    }

    /// <summary>
    /// Plays the upswing or downswing clip according to m_bUpSwing, at a speed set by
    /// m_fSwingSpeedRatio. Putting uses 1.0, the short-game skill uses the chip-shot ratios, and
    /// other shots use the normal ratios. A quick-shot downswing runs 1.7 times faster, e.g. a base
    /// ratio of 1.0 becomes 1.7. ClampForever holds the last frame when the clip ends, which
    /// StartObserveShot relies on when it jumps to the end.
    /// </summary>
    public void PlaySwingAnimation()
    {
        if (!m_bResourceLoaded)
            return;

        // Only the upswing moves the club to the left hand; the downswing keeps whatever hand is
        // already set.
        if (m_bUpSwing)
            RefreshClubHand(true);

        string upSwingAni = GetUpSwingAnimationName();
        string downSwingAni = GetDownSwingAnimationName();
        bool isUpSwing = m_bUpSwing;

        string ani = isUpSwing ? upSwingAni : downSwingAni;

        #region ..:: 애니 --> 샷 싱크 ::..

        if (IsPutting())
        {
            m_fSwingSpeedRatio = 1.0f;
        }
        else if (isUpSwing)
        {
            if (IsSkillUse() && GetCurSkill() == SKILL.SKILL_SHORTGAME)
                m_fSwingSpeedRatio = CConst.ANIMATION_UPSWINGCHIPSHOT_SPEEDRATIO;
            else
                m_fSwingSpeedRatio = CConst.ANIMATION_UPSWING_SPEEDRATIO;
        }
        else
        {
            if (IsSkillUse() && GetCurSkill() == SKILL.SKILL_SHORTGAME)
                m_fSwingSpeedRatio = CConst.ANIMATION_DOWNSWINGCHIPSHOT_SPEEDRATIO;
            else
                m_fSwingSpeedRatio = CConst.ANIMATION_DOWNSWING_SPEEDRATIO;

            // 퀵샷은 좀 점 더 빨리
            if (m_eShotDirection == SHOTDIRECTION.SD_QUICKSHOT)
                m_fSwingSpeedRatio *= 1.7f;
        }

        #endregion

        m_sCurAnimationName = ani;
        if (m_bUpSwing)
        {
            // During a shot replay the upswing starts at once instead of blending from the
            // previous pose.
            if (m_bShotReplaying)
                m_sPlayerObject.GetComponent<Animation>().Play(ani);
            else
                m_sPlayerObject.GetComponent<Animation>().CrossFade(ani, 0.1f);
        }
        else
        {
            // 다운스윙일 때 퀵샷이 아니면 Play, 퀵샷이면 CrossFade
            if (m_eShotDirection != SHOTDIRECTION.SD_QUICKSHOT)
                m_sPlayerObject.GetComponent<Animation>().Play(ani);
            else
                m_sPlayerObject.GetComponent<Animation>().CrossFade(ani, 0.1f);
        }

        m_sPlayerObject.GetComponent<Animation>()[ani].speed = m_fSwingSpeedRatio;
        m_sPlayerObject.GetComponent<Animation>()[ani].wrapMode = WrapMode.ClampForever;

        // Reset so the after-shot IK step counts as not yet applied for this swing.
        m_bAfterShotAnimationIKApply = false;
    }

    /// <summary>
    /// Plays a staged clip, such as the ceremony motion. The second-to-last character of the clip
    /// name picks the club hand: an 'L' there puts the club in the left hand, and any other
    /// character puts it in the right. Unlike the stand and swing methods, it also records the enum
    /// in m_eCurAnimation and switches player IK off.
    /// </summary>
    public void PlayDirectingAnimation(PLAYERANIMATION ani, bool crossfade)
    {
        if (!m_bResourceLoaded)
            return;

        string aniName = GetAnimationName(ani);
        // A null or empty name is logged and returns early, so the club hand and the current clip
        // fields keep their old values.
        if (aniName == null || aniName.Equals(string.Empty))
        {
            Singleton<LogManager>.Instance.LogUnityError("PlayDirectingAnimation Exception : " + ani + ", " + aniName);
            return;
        }

        // 동작애니에서는 클럽이 어느손에 있는가
        bool lefthand = (aniName.Substring(aniName.Length - 2, 1).Equals("L"));

        // 클럽을 바꾼다
        RefreshClubHand(lefthand);

        // 미리 펼쳐두고
        string initPose = GetAnimationName(PLAYERANIMATION.PA_STAND_DRIVER);
        // Resets the pose to the driver stand clip's first frame before the staged clip starts or
        // fades in, so the staged clip doesn't begin from whatever pose came before.
        m_sPlayerObject.GetComponent<Animation>().Play(initPose);
        m_sPlayerObject.GetComponent<Animation>().Rewind();
        m_sPlayerObject.GetComponent<Animation>().Sample();

        // 크로스페이딩도 있으니까
        if (crossfade)
            m_sPlayerObject.GetComponent<Animation>().CrossFade(aniName, 0.5f);
        else
            m_sPlayerObject.GetComponent<Animation>().Play(aniName);

        // m_eCurAnimation is only set here in this file; GetCurAnimation and IsWalkingAnimation
        // read it.
        m_eCurAnimation = ani;
        m_sCurAnimationName = aniName;

        m_sPlayerObject.GetComponent<Animation>()[aniName].speed = 1.0f;
        m_sPlayerObject.GetComponent<Animation>()[aniName].wrapMode = WrapMode.ClampForever;

        SetPlayerIK(false);

        m_fNextAnimationTime = UnityEngine.Random.Range(5f, 10f);
    }

    /// <summary>
    /// Saves the current clip's time and then stops all clips. ResumeCurAnimation restarts
    /// m_sCurAnimationName at that saved time, so the pair only works if the name doesn't change in
    /// between.
    /// </summary>
    private void PauseCurAnimation()
    {
        if (!m_bResourceLoaded)
            return;

        m_fCurAnimationTime = m_sPlayerObject.GetComponent<Animation>()[m_sCurAnimationName].time;
        m_sPlayerObject.GetComponent<Animation>().Stop();
    }

    public void ResumeCurAnimation()
    {
        if (!m_bResourceLoaded)
            return;

        // After Stop the clip starts again from the beginning, so the saved time has to be written
        // after Play.
        m_sPlayerObject.GetComponent<Animation>().Play(m_sCurAnimationName);
        m_sPlayerObject.GetComponent<Animation>()[m_sCurAnimationName].time = m_fCurAnimationTime;
    }

    private void HideAllClubs()
    {
        if (!m_bResourceLoaded)
            return;

        // Walks the first five slots of each hand's club array and skips null slots.
        for (int i = 0; i < 5; ++i)
        {
            if (null != m_pClubObjectLeft[i])
                m_pClubObjectLeft[i].SetActive(false);

            if (null != m_pClubObjectRight[i])
                m_pClubObjectRight[i].SetActive(false);
        }
    }

    /// <summary>
    /// Shows the current club group's club in one hand and hides it in the other. It does nothing
    /// while the player is inactive or before its resources are loaded.
    /// </summary>
    private void RefreshClubHand(bool lefthand)
    {
        if (m_bActive && m_bResourceLoaded)
        {		
        	m_pClubObjectLeft[(int)m_eClubGroup].SetActive(lefthand);
        	m_pClubObjectRight[(int)m_eClubGroup].SetActive(!lefthand);
        }
    }

    public void ShowPlayerObject(bool bShow)
    {
        if (bShow == false)
        {
            m_sPlayerObject.SetActive(false);
        }
        else
        {
            m_sPlayerObject.SetActive(true);
        }
    }    

    #endregion

    #region ..:: Declare Unplayable ::..

    /// <summary>
    /// Computes the drop position from the ball's source and previous positions, requests it from
    /// the server, raises the unplayable count, and adds an UNPLAYABLE game point for the current
    /// course. Outside multiplayer, the notification handler is called directly with the same
    /// position, so the drop is applied without a server notification.
    /// </summary>
    public void DeclareUnplayable()
    {
        // 플레이 불가능한 곳
        Vector3 sPos = GetUnplayablePosition(m_sBallSourcePosition, m_sBallPrevPosition);
        GAME_REQ_GAME_UNPLAYABLE(sPos);

        // 해당 플레이어의 기록을 업데이트
        Singleton<GameHistoryManager>.Instance.m_sGameRecord.unplayableCnt++;

        // 해당 플레이어의 포인트 기록
        m_sGamePointThisTurn.Add(new CGamePoint(CTerrain.Instance().GetCourseIndex(), GPSHOTRESULTTYPE.UNPLAYABLE));

        #region ..:: 코드 절약을 위해 ::..

        if (Singleton<RoomManager>.Instance.IsMultiGame() == false)
        {
            GAME_NOT_GAME_UNPLAYABLE(sPos, false);
        }

        #endregion
    }

    #endregion

    #region ..:: End Play(Ceremony) ::..

    /// <summary>
    /// Stages the winner ceremony at the hole. It places the podium at the hole centre and attaches
    /// the trophy to this player type's right-hand dummy with a small local offset. It then lifts
    /// the player 0.2 units above the hole centre with zero rotation, hides the flag, and starts
    /// the effects, applause and ceremony camera.
    /// </summary>
    public void PlayCeremony()
    {
        Singleton<LogManager>.Instance.Log("PlayCeremony : " + m_sPlayerName);

        // 만약 PlayCeremony가 홀아웃 한 이후에 발동하면 UI_MatchLeaderBoard를 닫아줌 , 홀아웃 후 TimeJump 패킷을 받았을 때부터 발동
        if (UI_MatchLeaderBoard.Instance != null)
        {
            UI_MatchLeaderBoard.Instance.Destroy(false);
        }

        Vector3 vHolecenter = CTerrain.Instance().GetHoleCenterPos();
        GameObject Podium = ResourceLoader.Load("prefabs/WinnerStand Prefab") as GameObject;
        GameObject PodiumClone = GameObject.Instantiate(Podium) as GameObject;
        PodiumClone.transform.position = vHolecenter;

        GameObject Trophy = ResourceLoader.Load("prefabs/Trophy/trophy_a Prefab") as GameObject;
        GameObject TrophyClone = GameObject.Instantiate(Trophy) as GameObject;
        // The right-hand dummy path is looked up per player type in CPlayerManager.dummyrightpath.
        GameObject RightHand = m_sPlayerObject.transform.Find(CPlayerManager.dummyrightpath[m_nPlayerType]).gameObject;
        TrophyClone.transform.parent = RightHand.transform;
        TrophyClone.transform.localPosition = new Vector3(0.0f, 0.0f, -0.17f);
        TrophyClone.transform.localEulerAngles = Vector3.zero;

        Vector3 vHolecenter2 = vHolecenter + Vector3.up * 0.2f;
        SetPosition(vHolecenter2);
        m_sPlayerObject.transform.localEulerAngles = Vector3.zero;
        CTerrain.Instance().SetFlagRenderEnable(false);

        Singleton<CEffectManager>.Instance.Play(INGAMEEFFECT.IGE_CEREMONYCONFETTI);

        // 트로피를 들고 인사하는 모션을 연주                        
        PlayDirectingAnimation(PLAYERANIMATION.PA_CEREMONY_WIN, false);
        // Clubs are hidden after PlayDirectingAnimation because that call shows a club in one hand
        // through RefreshClubHand.
        HideAllClubs();

        Singleton<CEffectManager>.Instance.Play(INGAMEEFFECT.IGE_CEREMONY);
        Singleton<EffectSoundManager>.Instance.Play("Applause_verygood", false, 1.0f);
        CameraManager.Instance.ChangeState("CeremonyCamera");
    }

    #endregion

    #region ..:: GETTER/SETTER ::..

    // 현재 연주중인 애니메이션
    public gs.PLAYERANIMATION GetCurAnimation()
    {
        return m_eCurAnimation;
    }

    public bool IsWalkingAnimation()
    {
        return m_eCurAnimation == PLAYERANIMATION.PA_WALK
            || m_eCurAnimation == PLAYERANIMATION.PA_WALK
            || m_eCurAnimation == PLAYERANIMATION.PA_WALK;
    }

    public string GetCurAnimationName()
    {
        return m_sCurAnimationName;
    }

    public Vector3 GetCurAnimationPos()
    {
        // Midpoint of the two ankle bones, which is the point between the feet in the current
        // pose.
        return (m_sLeftAnkle.position + m_sRightAnkle.position) * 0.5f;
    }

    public PLAYERSTATE GetState()
    {
        return m_ePlayerState;
    }

    public float GetStateTime()
    {
        return m_fPlayerStateTime;
    }

    public void SetPlayerName(string playername)
    {
        m_sPlayerName = playername;
    }

    public int GetPlayerStat(eABILITY_TYPE abilitytype)
    {
        // The ability enum's integer value indexes the stat container.
        return m_nPlayerStat[(int)abilitytype];
    }

    public short[] GetPlayerStat()
    {
        return m_nPlayerStat.GetAbility();
    }

    public int GetPlayerLevel()
    {
        return m_pNetPlayer.GetJoinInfo().level;
    }

    public eCHAR_GRADE GetPlayerGrade()
    {
        return (eCHAR_GRADE)m_pNetPlayer.GetJoinInfo().grade;
    }

    /// <summary>
    /// Tee Number start 1
    /// </summary>
    /// <returns></returns>
    public int GetTeeNumber()
    {
        // Long-putting and near-pin rooms always use tee 1. AI players, single, free-round and
        // tour single games, and players whose join info has teePos 0 use the room's tee. Everyone
        // else uses their own teePos, so a teePos of 0 falls back to the room value.
        if (Singleton<RoomManager>.Instance.IsLongPuttingOrNearPinRule())
            return 1;

        if (m_pNetPlayer is NetAIPlayer)
            return Singleton<RoomManager>.Instance.RoomInfo.teePosition;

        if (Singleton<RoomManager>.Instance.IsSingleGame() ||
            Singleton<RoomManager>.Instance.IsFreeRounding() ||
            Singleton<RoomManager>.Instance.IsTourSingleGame() ||
            m_pNetPlayer.GetJoinInfo().teePos == 0)
        {
            return Singleton<RoomManager>.Instance.RoomInfo.teePosition;
        }
        return m_pNetPlayer.GetJoinInfo().teePos;
    }	

    public float GetAbilityDriverDistanceMeter()
    {
        // In a tournament with distance mode, the stat-based distance is capped at m_iEventType: a
        // 250 stat value with m_iEventType 230 returns 230, while 220 is returned as is.
        // Fixed-distance mode returns m_iEventType whatever the stats are. Other modes, and rooms
        // without a tournament, use the stat value.
        if (Singleton<RoomManager>.Instance.CurTournament != null)
        {
            if (Singleton<RoomManager>.Instance.CurTournament.m_eEventMode == EVENTMATCH_EVENT_MODE.EVENT_MODE_DISTANCE)
            {
                if (CStatData.Instance.GetAbilityDriverDistanceMeter(GetPlayerStat(), GetPlayerLevel()) > Singleton<RoomManager>.Instance.CurTournament.m_iEventType)
                {
                    return Singleton<RoomManager>.Instance.CurTournament.m_iEventType;
                }
            }
            else if (Singleton<RoomManager>.Instance.CurTournament.m_eEventMode == EVENTMATCH_EVENT_MODE.EVENT_MODE_FIXDISTANCE)
            {
                return Singleton<RoomManager>.Instance.CurTournament.m_iEventType;
            }
        }
        return CStatData.Instance.GetAbilityDriverDistanceMeter(GetPlayerStat(), GetPlayerLevel());
    }	

    public float GetAbilityDriverDistanceMeterMax()
    {
        // Same calculation with the maximum stats, and without any tournament cap.
        return CStatData.Instance.GetAbilityDriverDistanceMeter(GetPlayerMaxStat(), GetPlayerLevel());
    }

    public float GetHoleLoadingPercent()
    {
        return m_fHoleLoadingPercent;
    }

    public NetPlayerBase GetNetPlayer()
    {
        return m_pNetPlayer;
    }

    public void SetUniqueId(int uniqueid)
    {
        m_nUniqueId = uniqueid;
    }

    public void SetNetPlayer(NetPlayerBase netplayer)
    {
        m_pNetPlayer = netplayer;
    }

    public void SetMyPlayer(bool myplayer)
    {
        m_bMyPlayer = myplayer;
    }

    public string GetPlayerName()
    {
        return m_sPlayerName;
    }

    public string GetPlayerPrintName()
    {
        // Falls back to the local name when no network player is attached.
        return m_pNetPlayer != null ? m_pNetPlayer.LoginID : m_sPlayerName;
    }

    public int GetUniqueId()
    {
        return m_nUniqueId;
    }

    public void SetBall(CBall ball)
    {
        m_CBall = ball;
    }

    public CBall GetBall()
    {
        return m_CBall;
    }

    public Vector3 GetBallPos()
    {
        return m_CBall.m_sPosition;
    }

    public BALLEXTRASTATE GetBallExtraState()
    {
        return m_eBallExtraState;
    }

    /// <summary>
    /// For a ball floating in rough, returns 0.5 plus the ball's height above the terrain measured
    /// in ball diameters. A ball at terrain height gives 0.5, and one raised half a diameter gives
    /// 1.0. Every other extra state returns 1.0.
    /// </summary>
    public float GetBallFloatRatio()
    {
        BALLEXTRASTATE ballextrastate = GetBallExtraState();
        if (ballextrastate == BALLEXTRASTATE.BEG_ROUGHFLOAT )
        {
            return 0.5f + (m_sBallSourcePosition.y - CPhysics.Instance.GetCurTerrainHeight()) / (CConst.BALL_RADIUS_UNITY * 2.0f);
        }
        else
            return 1.0f;
    }

    public Vector3 GetBallSourcePosition()
    {
        return m_sBallSourcePosition;
    }

    public Vector3 GetBallPrevPosition()
    {
        return m_sBallPrevPosition;
    }

    public TERRAINTYPE GetBallTerrainType()
    {
        return m_eBallTerrainType;
    }

    public TERRAINGROUP GetBallTerrainGroup()
    {
        return m_eBallTerrainGroup;
    }

    public int GetTotalScore()
    {
        return m_nTotalScore;
    }

    public void SetTotalScore(int nScore)
    {
        m_nTotalScore = nScore;
    }

    public int GetTotalShotCount()
    {
        return m_nTotalShotCount;
    }

    public int GetShotCount()
    {
        return m_nShotCount;
    }

    public float GetGamePoint()
    {
        return m_fGamePoint;
    }

    public float GetGamePointThisHole()
    {
        return m_fGamePointThisHole;
    }

    public List<CGamePoint> GetGamePointThisTurn()
    {
        return m_sGamePointThisTurn;
    }

    public bool GetHoleOut()
    {
        return m_holeout;
    }

    public void SetTeePinTexture(int teepintexturenumber)
    {
        m_nTeePinTextureIndex = teepintexturenumber;
    }

    /// <summary>
    /// Passing true sets m_passhole only when the course's hole number has grown since the last
    /// pass, so one hole cannot count twice. Passing false clears the flag and leaves m_preHoleNum
    /// as it is.
    /// </summary>
    public void SetPassHole(bool passhole)
    {
        if (passhole)
            m_passhole = CurHoleCheck_PassHole();
        else
            m_passhole = false;
    }

    bool CurHoleCheck_PassHole()
    {
        int curHoleNum = CTerrain.Instance().GetHoleNumber();
        // m_preHoleNum only advances when a higher hole number is seen. With a stored 3 and
        // current hole 4, the check returns true and stores 4; a second call on hole 4 then
        // returns false.
        if (m_preHoleNum < curHoleNum)
        {
            m_preHoleNum = curHoleNum;
            return true;
        }
        return false;
    }

    /// <summary>
    /// Socket error callback passed to the request messages below; it only logs the error id and
    /// text.
    /// </summary>
    void OnError(System.Object sender, Interface.AsyncSocketErrorEventArgs e, int iServerType)
    {
        Singleton<LogManager>.Instance.LogUnity("CPlayer.OnError : S -> C: Error ID: " + e.ID.ToString() + ", Reason : " + e.STR + "\r\n");
    }

    #endregion

    #region ..:: SEND/RECV PACKET ::..

    public void GAME_NOT_GAME_HOLE_LOADING_INFO()
    {
        m_fHoleLoadingPercent = 0;

        Singleton<LogManager>.Instance.LogUnity("Loading Percent Reset : " + m_sPlayerName + ", " + m_fHoleLoadingPercent);
    }

    /// <summary>
    /// Overload without a message: it sets 100 directly, marking loading as finished without a
    /// server percentage.
    /// </summary>
    public void GAME_NOT_GAME_LOADING()
    {
        m_fHoleLoadingPercent = 100;

        Singleton<LogManager>.Instance.LogUnity("Loading Percent Single : " + m_sPlayerName + ", " + m_fHoleLoadingPercent);
    }

    public void GAME_NOT_GAME_LOADING(sGAME_NOT_GAME_LOADING msg)
    {
        m_fHoleLoadingPercent = msg.percent;

        Singleton<LogManager>.Instance.LogUnity("Loading Percent : " + m_sPlayerName + ", " + m_fHoleLoadingPercent);
    }

    /// <summary>
    /// Sets the packet state to tee-off. In long-putting or near-pin rooms, the local player's
    /// timer state is started with the shot count minus one.
    /// </summary>
    public void GAME_NOT_GAME_HOLE_PLAY()
    {
        m_ePlayerPacketState = PLAYERSTATE.PS_TEEOFF;

        if (Singleton<RoomManager>.Instance.IsLongPuttingOrNearPinRule() && IsMyPlayer())
        {
            Singleton<SpecialGameRule>.Instance.SetTimeCountState(true, GetShotCount() - 1);
        }
    }

	/// <summary>
	/// Builds the launch-side shot request from CPhysics.Instance.m_CShotInfo, so physics must have
	/// filled it first. The packet state moves to PS_SHOTCALCULATE in every room type; only the
	/// send is limited to multiplayer.
	/// </summary>
	public void GAME_REQ_GAME_SHOT_EX()
    {
        Singleton<LogManager>.Instance.Log("GameFlow-ReqShotEx : " + m_sPlayerName + ", " + m_nShotCount + ", " + m_nResultShotCount);
        m_ePlayerPacketState = PLAYERSTATE.PS_SHOTCALCULATE;

        // 샷 리플레이
        sGAME_REQ_GAME_SHOT_EX msg = new sGAME_REQ_GAME_SHOT_EX(OnError);

        // 공 시작 지점
        Vector3 vStartPos = CPhysics.Instance.m_CShotInfo.m_sShotStartPos;
        msg.shotInfo.ballposx = vStartPos.x;
        msg.shotInfo.ballposy = vStartPos.y;
        msg.shotInfo.ballposz = vStartPos.z;

        // 공 목표 지점
        Vector3 vTargetPos = CPhysics.Instance.m_CShotInfo.m_sShotTargetPos;
        msg.shotInfo.balldstx = vTargetPos.x;
        msg.shotInfo.balldsty = vTargetPos.y;
        msg.shotInfo.balldstz = vTargetPos.z;

        // The start area here comes from the first terrain record, whereas SHOT_EX2 uses
        // m_eShotStartTerrainType.
        msg.shotInfo.startAreaType                  = (sbyte)CPhysics.Instance.m_eTerrainTypeRecord[0];
        msg.shotInfo.ballspeed = CPhysics.Instance.m_CShotInfo.m_fShotSpeed;
        msg.shotInfo.strokeAddedXZangle = CPhysics.Instance.m_CShotInfo.m_fShotXZAngle;
        msg.shotInfo.strokeAddedYangle = CPhysics.Instance.m_CShotInfo.m_fShotYAngle;
        msg.shotInfo.gaugeTopspin = CPhysics.Instance.m_CShotInfo.m_fShotTSpinAmount;
        msg.shotInfo.gaugeSidespin = CPhysics.Instance.m_CShotInfo.m_fShotSSpinAmount;
        // The float power percent is truncated toward zero by the sbyte cast, e.g. 87.6 becomes
        // 87.
        msg.shotInfo.gaugePowerPercent = (sbyte)m_CGauge.GetPowerPercent();
        // The server's catch-zone value is the impact zone enum plus one, so enum value 0 is sent
        // as 1.
        msg.shotInfo.gaugeCatchzoneType = (sbyte)((int)CPhysics.Instance.m_CShotInfo.m_eShotImpactZone + 1);
        msg.shotInfo.clubType = (sbyte)CUtil.Instance.GetServerClubType(CPhysics.Instance.m_CShotInfo.m_eShotClubType);
        msg.shotInfo.skillUse = (byte)CPhysics.Instance.m_CShotInfo.m_nShotSkillUse;
        msg.shotInfo.skillInfo.skillId = (UInt16)CPhysics.Instance.m_CShotInfo.m_eShotSkill;
        msg.shotInfo.skillInfo.level = (byte)GetCurSkillLevel();
        msg.shotInfo.shotType = 1; // 임시 0:일반, 3:터프그린, 5:스트로크, 6:벙커

        if (Singleton<RoomManager>.Instance.IsMultiGame())
            Singleton<CNetwork>.Instance.GAME_REQ_GAME_SHOT_EX(msg);
    }

    /// <summary>
    /// Builds the result-side request once physics has a stop position. It packs the start and stop
    /// positions, the XZ distance travelled and remaining to the hole, the terrain types, the
    /// pass-hole flag, the local player's driver distance and a sampled trajectory. The shot is
    /// recorded, sent only in multiplayer, and passed to the quest and archive checks in every room
    /// type.
    /// </summary>
    public void GAME_REQ_GAME_SHOT_EX2()
    {
        Singleton<LogManager>.Instance.Log("GameFlow-ReqShotEx2 : " + m_sPlayerName + ", " + m_nShotCount + ", " + m_nResultShotCount);
        m_ePlayerPacketState = PLAYERSTATE.PS_SHOTSTOP;

        // 샷 리플레이
        sGAME_REQ_GAME_SHOT_EX2 msg = new sGAME_REQ_GAME_SHOT_EX2(OnError);

        // m_nBallTraceOffset
        int sampleOffset = CPhysics.Instance.m_nBallTraceOffset;
        // {{{ m_sShotInfo

        // shotInfo.ballpos{x,y,z}
        Vector3 vStartPos = CPhysics.Instance.m_CShotInfo.m_sShotStartPos;
        msg.shotInfo.ballposx = vStartPos.x;
        msg.shotInfo.ballposy = vStartPos.y;
        msg.shotInfo.ballposz = vStartPos.z;

        // shotInfo.ballresult{x,y,z}
        Vector3 vResultPos = CPhysics.Instance.m_CShotInfo.m_sShotStopPos;
        msg.shotInfo.ballresultx = vResultPos.x;
        msg.shotInfo.ballresulty = vResultPos.y;
        msg.shotInfo.ballresultz = vResultPos.z;

        if (Singleton<RoomManager>.Instance.IsLongPuttingOrNearPinRule())
        {
            // Under long-putting and near-pin rules, the stop position is also kept in
            // m_CLastShotInfo.
            m_CLastShotInfo.m_sShotStopPos = vResultPos;
        }

        // shotInfo.distance
        msg.shotInfo.distance = CUtilPlugin.Instance.GetDistXZ(vStartPos, vResultPos);

        // shotInfo.remainDistnace
        msg.shotInfo.remainDistance = CUtilPlugin.Instance.GetDistXZ(CTerrain.Instance().GetHolePos(), vResultPos);

        msg.shotInfo.startAreaType                  = (sbyte)CPhysics.Instance.m_CShotInfo.m_eShotStartTerrainType;
        msg.shotInfo.gaugePowerPercent              = (sbyte)m_CGauge.GetPowerPercent();
        msg.shotInfo.endAreaType                    = (sbyte)CPhysics.Instance.m_CShotInfo.m_eShotStopTerrainType;
        msg.shotInfo.gaugeCatchzoneType = (sbyte)((int)CPhysics.Instance.m_CShotInfo.m_eShotImpactZone + 1);

        msg.shotInfo.clubType = (sbyte)CUtil.Instance.GetServerClubType(CPhysics.Instance.m_CShotInfo.m_eShotClubType);
        msg.shotInfo.skillUse = (byte)CPhysics.Instance.m_CShotInfo.m_nShotSkillUse;
        msg.shotInfo.skillInfo.skillId = (UInt16)CPhysics.Instance.m_CShotInfo.m_eShotSkill;
        msg.shotInfo.skillInfo.level = (byte)GetCurSkillLevel();
        msg.shotInfo.shotType = 1; // 임시 0:일반, 3:터프그린, 5:스트로크, 6:벙커

        if (m_passhole)
            msg.shotInfo.passHole = 1;
        else
            msg.shotInfo.passHole = 0;

        // 드라이버 거리 add
        var ability = Singleton<RoomManager>.Instance.MyPlayer.GetTotalAbility();
        // Driver distance uses RoomManager's MyPlayer total ability and level rather than this
        // player's stats, and no tournament cap is applied.
        CHAR_INFO_ temp = Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo;
        msg.shotInfo.driverDistance = CStatData.Instance.GetAbilityDriverDistanceMeter(ability, (int)temp.level);

        // }}}

        // 샷궤적 벡터 전송
        for (int i = 0; i < CConst.SHOT_BEZIERPOINT_COUNT; ++i)
        {
            // 보간값에 해당하는 샘플링 값 계산
            int sampleTraceIndex = i * sampleOffset / (CConst.SHOT_BEZIERPOINT_COUNT - 1);

            // 특정순간에 대한 상대시간
            float t_sec = sampleTraceIndex * CConst.T_UNIT_SEC;

            // The index i * offset / (count - 1) spreads the points evenly from record 0 to record
            // sampleOffset using integer division. With 5 points and an offset of 100 it picks 0,
            // 25, 50, 75 and 100. m_sBallPosRecord therefore needs at least sampleOffset + 1
            // entries.
            Vector3 v = CPhysics.Instance.m_sBallPosRecord[sampleTraceIndex];

            msg.shotInfo.fshotbezier[i, 0] = v.x;
            msg.shotInfo.fshotbezier[i, 1] = v.y;
            msg.shotInfo.fshotbezier[i, 2] = v.z;
            // Time is sent as whole milliseconds: with T_UNIT_SEC at 0.01, index 25 gives 250.
            msg.shotInfo.lshotbeziertime[i] = (int)(t_sec * 1000.0f);
        }

        // The shot's records, merged into my records after the round's result.
        Singleton<RecordDataManager>.Instance.AccrueRecordData(msg.shotInfo);
        // Recording happens before the send, and the quest and archive checks below run in every
        // room type, single-player included.
        if (Singleton<RoomManager>.Instance.IsMultiGame())
            Singleton<CNetwork>.Instance.GAME_REQ_GAME_SHOT_EX2(msg);
        // 퀘스트 체크
        Singleton<QuestManager>.Instance.CheckProgressQuestGameShotResult(msg);
        // 아카이브 체크
        Singleton<ArchiveManager>.Instance.CheckProgressGameShotResult(msg);
    }

    #endregion
}
