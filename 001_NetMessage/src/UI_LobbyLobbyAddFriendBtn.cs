/// <summary>
/// The plus button on a lobby player row: sends a friend request to that player by nickname.
/// </summary>
public class UI_LobbyLobbyAddFriendBtn : Gui2ImgBtn
{
    private string m_strName;

    public UI_LobbyLobbyAddFriendBtn(GuiControl parent, string strName, string imgName, string downImage, TextureMgr.AlignOPT alignOpt, float marginx, float marginy)
        : base(parent, imgName, downImage, alignOpt, marginx, marginy)
    {
        m_strName = strName;
    }

    public override void ClickAction()
    {
        base.ClickAction();
        Singleton<CNetwork>.Instance.GAME_REQ_FRIEND_ADD(m_strName);
    }
}
