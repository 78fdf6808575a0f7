/*
 * A tab button for the enchant left border that passes its construction and its clicks unchanged
 * to UI_EnchantItemTapBtnBase.
 */
using gs;

public class UI_EnchantItemBtn : UI_EnchantItemTapBtnBase
{
    public UI_EnchantItemBtn(GuiControl parent, TextureMgr.AlignOPT alignOpt, string text, float marginx, float marginy, float sizex, float sizey, bool bDottedLine)
        : base(parent, alignOpt, text, marginx, marginy, sizex, sizey, bDottedLine)
    {

    }

    public override void ClickAction()
    {
        base.ClickAction();
    }
}
