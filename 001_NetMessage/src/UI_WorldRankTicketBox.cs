/*
 * Shows the player's ticket count in a box sized to its background texture and aligned within the
 * parent. Draw paints the background at the top-left, then the count from WorldRankManager,
 * right-aligned 20 units inside the right edge and vertically centred. Releasing a touch on the
 * box opens an OK message box before the base handler runs.
 */
using UnityEngine;

public class UI_WorldRankTicketBox : GuiControl
{
    TexInfo m_BG = TaiManager.Instance.GetInfo("worldrank_ticket_add");

    public UI_WorldRankTicketBox(GuiControl parent, TextureMgr.AlignOPT alignOpt, float marginx, float marginy)
    {
        OriginalInfo info = TextureMgr.AdjRect(parent, alignOpt, marginx, marginy, m_BG.Width, m_BG.Height);
        Init(parent, info);

        
    }

    public override void Draw(Material mat)
    {
        float scale = TextureMgr.Instance.SCALE;
        base.Draw(mat);
        TextureMgr.Instance.DrawInfo(m_BG, mRect.x, mRect.y, TextureMgr.AlignOPT.LEFT_TOP);

        TextureMgr.Instance.DrawFont("font30_Main",
            (mRect.x + mRect.width) - 20 * scale,
             mRect.y + mRect.height / 2,             
             WorldRankManager.Instance.Ticket.ToString(),
             Color.white, 
             TextureMgr.AlignOPT.RIGHT_MID, 
             0, 0.9f);
    }

    public override bool onTouchUp_1(Vector2 position)
    {
        CUtil.Instance.CreateMessageBoxOK(Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_1343"), ConstEHeader.EHTYPE.CGuiObjectMgr);
        return base.onTouchUp_1(position);
    }
}
