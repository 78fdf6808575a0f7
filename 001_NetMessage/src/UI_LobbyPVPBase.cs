using UnityEngine;

/// <summary>
/// Base of the 1:1 lobbies (skins match, PvP tournament): the player's bar at the bottom and the
/// rival coming and going.
/// </summary>
public class UI_LobbyPVPBase : GuiControl
{
    protected UI_LobbyBottom mPlayerBtn;
    protected NetPlayerBase mRival = null;

    public UI_LobbyPVPBase(GuiControl parent)
    {
        OriginalInfo info = TextureMgr.AdjRect(parent.ControlRt, TextureMgr.AlignOPT.LEFT_TOP, 0, 0, parent.ControlRt.width / SCALE, parent.ControlRt.height / SCALE);
        Init(parent, info);
        mPlayerBtn = new UI_LobbyBottom(this);
    }

    public virtual void OnShow()
    {
        Show();
    }

    public virtual void OnEnterRival(NetPlayerBase kPlayer)
    {
        mRival = kPlayer;
        Singleton<PVPLobbyManager>.Instance.RivalEntered = true;
        Singleton<PVPLobbyManager>.Instance.isShowVS = true;
    }

    public virtual void OnLeaveRival()
    {
        mRival = null;
        Singleton<PVPLobbyManager>.Instance.RivalEntered = false;
    }
}
