/*
 * A lobby control that draws one background texture sized to its own rect. It publishes itself
 * through the static Instance from construction until onDestroy clears it. Only the most recently
 * constructed control is held there.
 */
using UnityEngine;

public class UI_MainLobbyFriendGP : GuiControl
{
    public static UI_MainLobbyFriendGP Instance = null;

    private TexInfo m_imgBG = TaiManager.Instance.GetInfo("ios_img_main_friend_gp");

    public UI_MainLobbyFriendGP(GuiControl parent, TextureMgr.AlignOPT alignOpt, float marginx, float marginy)
    {
        OriginalInfo rt = TextureMgr.AdjRect(parent, alignOpt, marginx, marginy, m_imgBG.Width, m_imgBG.Height);
        Init(parent, rt);
        Instance = this;
    }

    public override void Draw(Material mat)
    {
        base.Draw(mat);


        TextureMgr.Instance.DrawInfo(m_imgBG, mRect.x, mRect.y, TextureMgr.AlignOPT.LEFT_TOP);
    }

    public override bool onTouchUp_1(Vector2 position)
    {
        return base.onTouchUp_1(position);
    }
    public override void onDestroy()
    {
        Instance = null;
        base.onDestroy();
    }
}
