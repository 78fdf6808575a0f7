/*
 * A fixed 160 by 30 label that reads the room manager's total membership reward on every Draw, so
 * it follows changes without being rebuilt.
 */
using UnityEngine;

/// <summary>
/// The membership bonus of the friendly room's team, shown in the lobby.
/// </summary>
public class UI_FriendlyMatchMenuVIPTeam : GuiControl
{
    public UI_FriendlyMatchMenuVIPTeam(GuiControl parent, TextureMgr.AlignOPT alignOpt, float marginx, float marginy)
    {
        OriginalInfo info = TextureMgr.AdjRect(parent, alignOpt, marginx, marginy, 160f, 30f);
        Init(parent, info);
    }

    public override void Draw(Material mat)
    {
        base.Draw(mat);
        // A reward of 15 gives 15, then "% ", then the localized suffix.
        string text = Singleton<RoomManager>.Instance.GetMembershipTotalReward() + "% " + Singleton<LocalizedMgr>.Instance.GetLocalText("strkey_UP", false);
        TextureMgr.Instance.DrawFont("font20", mRect.center.x, mRect.center.y, text, Color.white, TextureMgr.AlignOPT.CENTER_MID);
    }
}
