using UnityEngine;

/// <summary>
/// Base of the 1:1 lobbies (skins match, PvP tournament): the player's bar at the bottom and the
/// rival coming and going.
/// </summary>
public class UI_LobbyPVPBase : GuiControl
{
    protected UI_LobbyBottom mPlayerBtn;
    protected NetPlayerBase mRival = null;
    protected UI_PVP_PinSlot m_Pinslot;          // the equipped pin and ball, hidden once the rival is in
    protected UI_PVP_BallSlot m_Ballslot;
    protected TexInfo mVSBG = TaiManager.Instance.GetInfo("ios_pvp_vs_bg");

    public UI_LobbyPVPBase(GuiControl parent)
    {
        OriginalInfo info = TextureMgr.AdjRect(parent.ControlRt, TextureMgr.AlignOPT.LEFT_TOP, 0, 0, parent.ControlRt.width / SCALE, parent.ControlRt.height / SCALE);
        Init(parent, info);
        mPlayerBtn = new UI_LobbyBottom(this);
        m_Pinslot = new UI_PVP_PinSlot(this, TextureMgr.AlignOPT.LEFT_TOP, 0, 133);
        m_Ballslot = new UI_PVP_BallSlot(this, TextureMgr.AlignOPT.LEFT_TOP, 0, 236);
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
