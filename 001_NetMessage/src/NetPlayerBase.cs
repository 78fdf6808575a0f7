using UnityEngine;
using System;
using System.Xml;
using NetMessage;
using gs;

/// <summary>
/// A player in the room as the server describes it (join info, nick, nation); the local player
/// and the AI players derive from it.
/// </summary>
public class NetPlayerBase : PLAYER_INFO
{
    public string m_strNick = string.Empty;
    public string m_strNatinalCode = string.Empty;
    protected int m_iWinningStreakCount = 0;

    public NetPlayerBase()
    {
    }

    public NetPlayerBase(JOIN_INFO joininfo, int nTeam = 0)
    {
        SetJoinInfo(joininfo);
    }

    /// <summary>
    /// The join info under the name most callers use.
    /// </summary>
    public JOIN_INFO m_JoinInfo
    {
        get { return joinInfo; }
        set { joinInfo = value; }
    }

    public void SetJoinInfo(JOIN_INFO joininfo)
    {
        if (joininfo == null)
            return;
        joinInfo = joininfo;
        string loginId = CUtilPlugin.Instance.MakeString(joininfo.loginId);
        if (!string.IsNullOrEmpty(loginId))
            m_strNick = loginId;
    }

    /// <summary>
    /// Players are known by their login id, which is also the nick shown.
    /// </summary>
    public string LoginID
    {
        get { return m_strNick; }
    }

    public void SetNick(string nick)
    {
        m_strNick = nick;
        CopyLoginId(nick, joinInfo.loginId);
    }

    /// <summary>
    /// Writes a login id into a fixed char array of a packet, zero-filled after it.
    /// </summary>
    public static void CopyLoginId(string loginId, char[] dest)
    {
        Array.Clear(dest, 0, dest.Length);
        if (loginId == null)
            return;
        loginId.CopyTo(0, dest, 0, Math.Min(loginId.Length, dest.Length));
    }

    public ushort UniqueID
    {
        get { return joinInfo.uniqueId; }
    }

    public void SetUniqueID(ushort uniqueId)
    {
        joinInfo.uniqueId = uniqueId;
    }

    public int PlayerIndex
    {
        get { return joinInfo.playerIndex; }
    }

    public virtual int WinningStreakCount
    {
        get { return m_iWinningStreakCount; }
    }

    public virtual void ResetWinningStreakCount()
    {
        m_iWinningStreakCount = 0;
    }

    public virtual void IncWinningStreakCount()
    {
        m_iWinningStreakCount++;
    }

    public void SetWinningStreakCount(int count)
    {
        m_iWinningStreakCount = count;
    }

    /// <summary>
    /// Reads the player from a saved or scripted element: nick, nation and join values.
    /// </summary>
    public virtual bool Load(XmlElement kElement)
    {
        if (kElement == null)
            return false;
        if (joinInfo == null)
            joinInfo = new JOIN_INFO();

        string nick = kElement.GetAttribute("name");
        if (!string.IsNullOrEmpty(nick))
            SetNick(nick);
        m_strNatinalCode = kElement.GetAttribute("nation");

        int value;
        if (int.TryParse(kElement.GetAttribute("level"), out value)) joinInfo.level = (byte)value;
        if (int.TryParse(kElement.GetAttribute("grade"), out value)) joinInfo.grade = (byte)value;
        if (int.TryParse(kElement.GetAttribute("charType"), out value)) joinInfo.charType = (byte)value;
        for (int i = 0; i < joinInfo.ability.Length; i++)
        {
            if (int.TryParse(kElement.GetAttribute("ability" + i), out value))
                joinInfo.ability[i] = (short)value;
        }
        return true;
    }

    public virtual short[] MakeBaseBody()
    {
        return (short[])joinInfo.baseBody.Clone();
    }

    /// <summary>
    /// The fashion meshes of the equipped costume (1 = the default mesh of a slot).
    /// </summary>
    public virtual int[] MakeEquipFashionIndex()
    {
        int[] index = new int[] { 1, 1, 1, 1, 1, 1, 1, 1 };
        index[(int)FASHION_INDEX.SEX] = joinInfo.baseBody[(int)BASE_BODY.SEX];
        index[(int)FASHION_INDEX.SKIN] = joinInfo.baseBody[(int)BASE_BODY.SKIN];
        return index;
    }

    public virtual int[] MakeEquipFashionTextureIndex()
    {
        return new int[] { 1, 1, 1, 1, 1, 1, 1, 1 };
    }

    public virtual int MakeEquipClubIndex()
    {
        return (joinInfo.clubs == null || joinInfo.clubs.itemId == 0) ? 1 : joinInfo.clubs.itemId;
    }

    public virtual int MakeEquipClubTextureIndex()
    {
        return 1;
    }
}
