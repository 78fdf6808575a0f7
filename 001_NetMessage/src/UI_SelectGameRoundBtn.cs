using UnityEngine;

/// <summary>
/// A round button of the career board (index 0..3), in the division's colors; one is pressed at a
/// time.
/// </summary>
public class UI_SelectGameRoundBtn : Gui2ImgTextBtn
{
    private int m_iIndex;

    public UI_SelectGameRoundBtn(GuiControl parent, string imgName, string downImage, string btnText, string fontName, Color color,
        TextureMgr.AlignOPT alignOpt, float marginx, float marginy, int idx, Color normalColor, Color clickColor)
        : base(parent, imgName, downImage, btnText, fontName, normalColor, clickColor, alignOpt, marginx, marginy, ConstEHeader.EHTYPE.GUI_EVENT_NONE)
    {
        m_iIndex = idx;
    }

    public override void ClickAction()
    {
        UI_SelectGameBoard board = mParentControl as UI_SelectGameBoard;
        if (board != null)
            board.ChildClick(this);
        LobbyActionMgr.Instance.SelectRoundIndex = m_iIndex;
        base.ClickAction();
    }
}
