/// <summary>
/// Item list of the shop and locker boards.
/// </summary>
public class UI_ShopScroll : GuiScrollY_EX2
{
    public UI_ShopScroll(GuiControl parent, TextureMgr.AlignOPT alignOpt, float marginx, float marginy, float sizex, float sizey)
        : base(parent, alignOpt, marginx, marginy, sizex, sizey, 0f)
    {
    }
}
