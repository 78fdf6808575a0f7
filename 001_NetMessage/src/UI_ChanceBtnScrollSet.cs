using UnityEngine;

/// <summary>
/// The chance board's list of box buttons (the lucky box shop's list, ChanceShopBase), scrolled
/// vertically. A result's repeat button is kept as its sub button; IsEnd tells the board's down arrow when the list shows its last row.
/// </summary>
public class UI_ChanceBtnScrollSet : ChanceShopBase
{
    private GuiControl m_SubButton;

    public UI_ChanceBtnScrollSet(GuiControl parent, TextureMgr.AlignOPT alignOpt, float marginx, float marginy, float sizex, float sizey, float pageSize)
        : base(parent, alignOpt, marginx, marginy, sizex, sizey, pageSize)
    {
    }

    public GuiControl SubButton
    {
        get { return m_SubButton; }
    }

    public void SetSubButton(GuiControl button)
    {
        m_SubButton = button;
    }

    /// <summary>Scrolls back to the top (the offsets are design units from the top).</summary>
    public void SetDefaultPosition(int x, int y)
    {
        SetPos(-y * SCALE);
    }

    /// <summary>True when the list is scrolled to its end (or all of it fits).</summary>
    public bool IsEnd()
    {
        return mStartY <= MinStartY + 0.5f;
    }
}
