/*
 * Draws a 120 by 40 box. The ticket mark is fetched once, when the box is made, from the texture
 * PVPTournamentMgr names. The count is read from the manager on every draw, so it follows ticket
 * changes without a rebuild.
 */
using UnityEngine;

/// <summary>
/// The player's PvP tournament tickets, with the ticket's mark.
/// </summary>
public class UI_PVPTournamentTicketBox : GuiControl
{
    private TexInfo m_texTicket;

    public UI_PVPTournamentTicketBox(GuiControl parent, TextureMgr.AlignOPT alignOpt, float marginx, float marginy)
    {
        m_texTicket = TaiManager.Instance.GetInfo(Singleton<PVPTournamentMgr>.Instance.strTicketIMG);
        OriginalInfo info = TextureMgr.AdjRect(parent, alignOpt, marginx, marginy, 120f, 40f);
        Init(parent, info);
    }

    public override void Draw(Material mat)
    {
        base.Draw(mat);
        TextureMgr.Instance.DrawInfo(m_texTicket, new Vector2(mRect.x, mRect.center.y), new Vector2(1, 1), Color.white, TextureMgr.AlignOPT.LEFT_MID);
        // The count is right-aligned to the box's right edge; for example, 5 tickets show as x5.
        TextureMgr.Instance.DrawFont("font20", mRect.xMax, mRect.center.y, "x" + Singleton<PVPTournamentMgr>.Instance.MyTicket, Color.white, TextureMgr.AlignOPT.RIGHT_MID);
    }
}
