using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Popup of the waiting room that lists the players who wait in the lobby, to invite them (the
/// friend kind of invite). bCustom: the room is a custom competition's anteroom, whose lobby list CustomConpetitionMgr keeps.
/// </summary>
public class UI_FriendlyMatch_PlayerAdd_Popup : UIBase
{
    public UIText m_txtCount;

    private bool m_bCustom = false;
    private List<NetPlayerBase> m_lstPlayer = new List<NetPlayerBase>();

    public override bool IsPopup { get { return true; } }

    public void Init(UI_FriendlyMatchInviteBoard.FRIENDLYMATCH_INVITE_TYPE eType, bool bCustom = false)
    {
        m_bCustom = bCustom;
        MakeWaitingPlayerList();
        // the lobby's waiting players are asked again; the answer makes the list anew
        if (m_bCustom)
            Singleton<CNetwork>.Instance.GAME_REQ_CUSTOM_MATCH_LOBBY_USER();
        else
            Singleton<CNetwork>.Instance.GAME_REQ_FRIENDLY_MATCH_LOBBY_USER();
    }

    public void MakeWaitingPlayerList()
    {
        RefreshWaitingPlayerList(true);
    }

    /// <summary>
    /// The lobby's waiting players again; bRemake also sorts them.
    /// </summary>
    public void RefreshWaitingPlayerList(bool bRemake)
    {
        m_lstPlayer = m_bCustom ? Singleton<CustomConpetitionMgr>.Instance.GetWaitingPlayerList() : Singleton<FriendlyMatchRemakeMgr>.Instance.GetWaitingPlayerList();
        if (bRemake)
            AlignSortChild();
        if (m_txtCount != null)
            m_txtCount.text = m_lstPlayer.Count.ToString();
    }

    // By level, highest first, then by name.
    public void AlignSortChild()
    {
        m_lstPlayer.Sort((a, b) => a.GetJoinInfo().level != b.GetJoinInfo().level ? b.GetJoinInfo().level.CompareTo(a.GetJoinInfo().level) : string.Compare(a.LoginID, b.LoginID));
    }

    public void OnClose()
    {
        Pop(false);
    }
}
