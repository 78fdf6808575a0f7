/*
 * Keeps a gallery of observers beside the room players that RoomManager holds, keyed by unique id.
 * Callbacks registered with InitGallery are called through the inherited CallUser whenever an
 * observer is added or removed. Reset clears the base room, fires the delete callback for each
 * observer and then empties the gallery. The two MakeJoinInfo overloads build a new JOIN_INFO,
 * either as a copy of a player's join info or from an observer record.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using NetMessage;
using gs;

/// <summary>
/// The matched room of the friendly/custom match lobby, kept apart from the playing room of
/// RoomManager; it also holds the gallery (the observers of the waiting room).
/// </summary>
public class RealRoomManager : RoomManager
{
    /// <summary>
    /// Hides RoomManager.Instance, so this returns the RealRoomManager singleton and never the
    /// RoomManager one.
    /// </summary>
    public static new RealRoomManager Instance
    {
        get { return Singleton<RealRoomManager>.Instance; }
    }

    // 관전자 재접속
    public bool GalleryReconnect = false;

    protected Dictionary<int, NetPlayerBase> m_dicGallery = new Dictionary<int, NetPlayerBase>();
    protected tempFunc m_kAddGallery = null;
    protected tempFunc m_kDelGallery = null;

    public void InitGallery(tempFunc addGallery, tempFunc delGallery)
    {
        m_kAddGallery = addGallery;
        m_kDelGallery = delGallery;
        // An add callback that registers late still gets every observer already in the gallery.
        if (m_kAddGallery != null)
        {
            foreach (NetPlayerBase p in m_dicGallery.Values)
                CallUser(m_kAddGallery, p);
        }
    }

    public void AddGalleryPlayer(NetPlayerBase player)
    {
        if (player == null)
            return;
        // A unique id already present is overwritten, and the add callback runs for it again.
        m_dicGallery[(int)player.UniqueID] = player;
        CallUser(m_kAddGallery, player);
    }

    public void DelGalleryPlayer(int uniqueId)
    {
        NetPlayerBase player;
        // Unknown ids are ignored, so the delete callback fires only for observers that were in
        // the gallery.
        if (!m_dicGallery.TryGetValue(uniqueId, out player))
            return;
        m_dicGallery.Remove(uniqueId);
        CallUser(m_kDelGallery, player);
    }

    public NetPlayerBase GetGalleryByLoginId(string loginId)
    {
        foreach (NetPlayerBase p in m_dicGallery.Values)
        {
            if (p.LoginID == loginId)
                return p;
        }
        return null;
    }

    public NetPlayerBase GetGalleryByUniqueId(int uniqueId)
    {
        NetPlayerBase player;
        m_dicGallery.TryGetValue(uniqueId, out player);
        return player;
    }

    /// <summary>
    /// A player of the matched room as the join answers list it.
    /// </summary>
    public JOIN_INFO MakeJoinInfo(JOIN_INFO joinInfo)
    {
        JOIN_INFO info = new JOIN_INFO();
        if (joinInfo == null)
            return info;
        info.hubUniqueId = joinInfo.hubUniqueId;
        info.uniqueId = joinInfo.uniqueId;
        info.playerIndex = joinInfo.playerIndex;
        // The arrays are cloned, so the returned info does not share them with the source.
        info.loginId = (char[])joinInfo.loginId.Clone();
        info.charType = joinInfo.charType;
        info.grade = joinInfo.grade;
        info.level = joinInfo.level;
        info.ability = (short[])joinInfo.ability.Clone();
        info.baseBody = (short[])joinInfo.baseBody.Clone();
        info.team = joinInfo.team;
        info.roomMaster = joinInfo.roomMaster;
        info.aiPlayer = joinInfo.aiPlayer;
        return info;
    }

    /// <summary>
    /// A spectator's own player, made from its observer record (no abilities or looks of its own).
    /// </summary>
    public JOIN_INFO MakeJoinInfo(OBSERVERJOIN_INFO observer)
    {
        JOIN_INFO info = new JOIN_INFO();
        if (observer == null)
            return info;
        info.hubUniqueId = observer.hubUniqueId;
        info.uniqueId = observer.uniqueId;
        // Copies only as many chars as both arrays hold; the fields not set here keep the defaults
        // of a new JOIN_INFO.
        System.Array.Copy(observer.loginId, info.loginId, System.Math.Min(observer.loginId.Length, info.loginId.Length));
        info.grade = observer.grade;
        info.level = observer.level;
        return info;
    }

    public override void Reset()
    {
        base.Reset();
        // The loop runs over a copy of the values, so a callback that changes the gallery cannot
        // break the enumeration.
        foreach (NetPlayerBase p in new List<NetPlayerBase>(m_dicGallery.Values))
            CallUser(m_kDelGallery, p);
        m_dicGallery.Clear();
        GalleryReconnect = false;
    }
}
