using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Popup of the waiting room that lists the players who wait in the lobby, to invite them (the
/// friend kind of invite). bCustom: the room is a custom competition's anteroom, whose lobby list CustomConpetitionMgr keeps.
/// </summary>
public class UI_FriendlyMatch_PlayerAdd_Popup : UIBase
{
    public UIText m_txtCount;
    public UIText m_txtList;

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
        // a line each, as the old GUI's invite list draws them
        if (m_txtList != null)
            m_txtList.text = string.Join("\n", m_lstPlayer.ConvertAll(p => string.Format("Lv.{0} {1}", p.GetJoinInfo().level, p.LoginID)));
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
