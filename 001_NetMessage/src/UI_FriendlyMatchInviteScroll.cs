using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Old-GUI list of the players waiting in the custom/friendly lobby who can be invited: one name
/// line each, the friends first (AlignSortChild keeps that order when the friend list changes).
/// </summary>
public class UI_FriendlyMatchInviteScroll : GuiScrollY_EX2
{
    public static UI_FriendlyMatchInviteScroll Instance = null;
    private List<NetPlayerBase> m_lstPlayer = new List<NetPlayerBase>();

    public UI_FriendlyMatchInviteScroll(GuiControl parent, TextureMgr.AlignOPT alignOpt, float marginx, float marginy, float sizex, float sizey)
        : base(parent, alignOpt, marginx, marginy, sizex, sizey, 60.0f)
    {
        Instance = this;
        MakeWaitingPlayerList();
    }

    public void MakeWaitingPlayerList()
    {
        m_lstPlayer = new List<NetPlayerBase>(Singleton<CustomConpetitionMgr>.Instance.GetWaitingPlayerList());
        AlignSortChild();
    }

    public void AlignSortChild()
    {
        m_lstPlayer.Sort((a, b) =>
            (Singleton<FriendManager>.Instance.IsMyFriend(b.LoginID) ? 1 : 0).CompareTo(Singleton<FriendManager>.Instance.IsMyFriend(a.LoginID) ? 1 : 0));
        AlignChild();
    }

    public override void Draw(Material mat)
    {
        base.Draw(mat);
        for (int i = 0; i < m_lstPlayer.Count; i++)
            TextureMgr.Instance.DrawFont("font20", mRect.x + 20 * SCALE, mRect.y + (30 + 60 * i) * SCALE, m_lstPlayer[i].LoginID, Color.white, TextureMgr.AlignOPT.LEFT_MID);
    }

    public override void onDestroy()
    {
        base.onDestroy();
        if (Instance == this)
            Instance = null;
    }
}

/// <summary>
/// Old-GUI border of the friendly match team seats; a seat's emotion waits while it animates.
/// </summary>
public class UI_FriendlyMatchFriendTeamBorder : GuiControl
{
    public static UI_FriendlyMatchFriendTeamBorder Instance = null;
    private float m_fAniEnd = 0f;

    public UI_FriendlyMatchFriendTeamBorder(GuiControl parent)
    {
        Instance = this;
        Init(parent, TextureMgr.AdjRect(parent.ControlRt));
        m_fAniEnd = Time.realtimeSinceStartup + 0.5f;  // the open animation
    }

    public bool IsAni()
    {
        return Time.realtimeSinceStartup < m_fAniEnd;
    }

    public override void onDestroy()
    {
        base.onDestroy();
        if (Instance == this)
            Instance = null;
    }
}
