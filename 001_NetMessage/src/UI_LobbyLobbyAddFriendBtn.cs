using UnityEngine;

/// <summary>
/// "+" button on a lobby member's seat: asks the server to add that member as a friend, once.
/// </summary>
public class UI_LobbyLobbyAddFriendBtn : Gui2ImgBtn
{
    private string m_strLoginID;
    private bool m_bSent = false;

    public UI_LobbyLobbyAddFriendBtn(GuiControl parent, string loginId, string imgName, string downImage, TextureMgr.AlignOPT alignOpt, float marginx, float marginy)
        : base(parent, imgName, downImage, alignOpt, marginx, marginy, ConstEHeader.EHTYPE.EH_UNKNOWN, 1f)
    {
        m_strLoginID = loginId;
    }

    public override void ClickAction()
    {
        base.ClickAction();
        if (m_bSent || string.IsNullOrEmpty(m_strLoginID))
            return;
        m_bSent = true;
        Singleton<CNetwork>.Instance.GAME_REQ_FRIEND_ADD(m_strLoginID);
        Hide();
    }
}
