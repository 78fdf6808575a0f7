/// <summary>
/// GuiScrollX_EX1 whose page gap, mWidthOffset, is always given.
/// </summary>
public class GuiScrollX_EX2 : GuiScrollX_EX1
{
    public GuiScrollX_EX2(GuiControl parent, TextureMgr.AlignOPT alignOpt, float marginx, float marginy, float sizex, float sizey,
        float pageSize, float widthOffset)
        : base(parent, alignOpt, marginx, marginy, sizex, sizey, pageSize, widthOffset)
    {
    }
}
