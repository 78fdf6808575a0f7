/*
 * Covers its parent's whole area. Each frame it draws the localized text for the player's grade,
 * read from PVPTournamentMgr at draw time. CloseBoarder removes it.
 */
using UnityEngine;

/// <summary>
/// The PvP tournament's result over the lobby: the grade reached; its button closes it.
/// </summary>
public class UI_PVPTournamentResult : GuiControl
{
    public UI_PVPTournamentResult(GuiControl parent)
    {
        // The parent's rect is in screen pixels, so it is divided by SCALE to pass unscaled width
        // and height.
        OriginalInfo info = TextureMgr.AdjRect(parent.ControlRt, TextureMgr.AlignOPT.LEFT_TOP, 0, 0, parent.ControlRt.width / SCALE, parent.ControlRt.height / SCALE);
        Init(parent, info);
    }

    public override void Draw(Material mat)
    {
        // Children are drawn first, so the grade text lies on top of them.
        base.Draw(mat);
        PVPTournamentMgr kMgr = Singleton<PVPTournamentMgr>.Instance;
        TextureMgr.Instance.DrawFont("font30", mRect.center.x, mRect.center.y,
            Singleton<LocalizedMgr>.Instance.GetLocalText(kMgr.GetTextKey_withRound(kMgr.MyGrade)), Color.white, TextureMgr.AlignOPT.CENTER_MID);
    }

    public void CloseBoarder()
    {
        Destroy(false);
    }
}
