using UnityEngine;
using System;
using System.Collections.Generic;
using NetMessage;
using gs;

/// <summary>
/// The waiting room (anteroom) of a custom competition: its players and gallery, the room and
/// competition the server names, and whether the room waits or is being matched. When the match
/// is found its roster is copied into RealRoomManager.
/// </summary>
public class CustomConpetitionRoomManager : RealRoomManager
{
    public static new CustomConpetitionRoomManager Instance
    {
        get { return Singleton<CustomConpetitionRoomManager>.Instance; }
    }

    public new ROOM_INFO_V2 RoomInfo = null;
    public CUSTOM_MATCH_INFO CustomMatchInfo = new CUSTOM_MATCH_INFO();
    public CUSTOMMATCH_ROOM_STATE RoomState = CUSTOMMATCH_ROOM_STATE.CUSTOMMATCH_ROOM_STATE_WAITING;

    // Set before a channel move made to enter a custom room; the login after the move reads it.
    public bool ChannelMove = false;
    public CUSTOMMATCH_CHANNEL_MOVE mChannelMoveState = CUSTOMMATCH_CHANNEL_MOVE.CUSTOMMATCH_CHANNEL_MOVE_ENTER;

    private IEnumerator<NetPlayerBase> m_itGallery = null;

    public int GallaryCount
    {
        get { return m_dicGallery.Count; }
    }

    /// <summary>
    /// bClearUI also drops the screen's add/remove callbacks (the room is left).
    /// </summary>
    public void Reset(bool bClearUI)
    {
        Reset();
        RoomInfo = null;
        CustomMatchInfo = new CUSTOM_MATCH_INFO();
        RoomState = CUSTOMMATCH_ROOM_STATE.CUSTOMMATCH_ROOM_STATE_WAITING;
        m_itGallery = null;
        if (bClearUI)
        {
            m_kAddUser = null;
            m_kDelUser = null;
            m_kChangeUser = null;
            m_kAddGallery = null;
            m_kDelGallery = null;
        }
    }

    public void SetCustomMatchInfo(byte matchingStartId, DBTIMESTAMP gameCreateTime, byte matchScale, char[] hostLoginId)
    {
        CustomMatchInfo.matchingStartId = matchingStartId;
        CustomMatchInfo.gameCreateTime = gameCreateTime;
        CustomMatchInfo.matchScale = matchScale;
        if (hostLoginId != null)
            CustomMatchInfo.hostLoginId = hostLoginId;
        if (RoomInfo != null)
        {
            CustomMatchInfo.tournamentId = RoomInfo.tournamentId;
            CustomMatchInfo.courseIndex = RoomInfo.courseId;
            CustomMatchInfo.gameMode = RoomInfo.gameMode;
            CustomMatchInfo.holeCount = RoomInfo.holeCount;
            CustomMatchInfo.teeId = RoomInfo.teeId;
            CustomMatchInfo.useItem = RoomInfo.itemUse;
            CustomMatchInfo.useSkill = RoomInfo.skillUse;
        }
    }

    public NetPlayerBase GetFirstGallery()
    {
        m_itGallery = new List<NetPlayerBase>(m_dicGallery.Values).GetEnumerator();
        return GetNextGallery();
    }

    public NetPlayerBase GetNextGallery()
    {
        if (m_itGallery == null || !m_itGallery.MoveNext())
            return null;
        return m_itGallery.Current;
    }

    /// <summary>
    /// Long-putting and near-pin competitions: no tee, one shot rule.
    /// </summary>
    public bool IsSpecialGameMode()
    {
        if (RoomInfo == null)
            return false;

        Tournament kTournament = Singleton<DivisionManager>.Instance.GetTournament(RoomInfo.tournamentId);
        return kTournament != null && (kTournament.IsLongputtingGame() || kTournament.IsNearPinGame());
    }

    /// <summary>
    /// A team competition: the room was set to the team game type.
    /// </summary>
    public bool IsTeamPlaying()
    {
        return IsGameType(gs.Tournament.GAME_TYPE.GAME_TYPE_CUSTOMCONPETITION_TEAM);
    }

    /// <summary>
    /// The host asks the server to find the match for the room.
    /// </summary>
    public void StartMathcing()
    {
        Singleton<CNetwork>.Instance.GAME_REQ_CUSTOM_MATCH_START_MATCHING();
    }
}
