using UnityEngine;

/// <summary>
/// The board of the friendly lobby from which players are invited: friends, or those who wait in
/// the lobby.
/// </summary>
public class UI_FriendlyMatchInviteBoard : GuiControl
{
    public enum FRIENDLYMATCH_INVITE_TYPE
    {
        FRIENDLYMATCH_INVITE_TYPE_FRIEND,
        FRIENDLYMATCH_INVITE_TYPE_WAITING,
    }

    public UI_FriendlyMatchInviteBoard(GuiControl parent)
    {
        OriginalInfo info = TextureMgr.AdjRect(parent.ControlRt, TextureMgr.AlignOPT.LEFT_TOP, 0, 0, parent.ControlRt.width / SCALE, parent.ControlRt.height / SCALE);
        Init(parent, info);
    }
}
