/// <summary>
/// Right board of the friend, guild and locker screens; it slides in like UI_RightBorder1.
/// </summary>
public class UI_RightBorder2 : UI_RightBorder1
{
    public UI_RightBorder2(GuiControl parent, TextureMgr.AlignOPT alignOpt, float marginx, float marginy, int loopCount)
        : base(parent, alignOpt, marginx, marginy, loopCount)
    {
        mInfo1 = TaiManager.Instance.GetInfo("ios_img_shop_bg_new07_78%");
    }

    // For boards sized by their caller.
    protected UI_RightBorder2(GuiControl parent, TextureMgr.AlignOPT alignOpt, float marginx, float marginy, float sizex, float sizey)
        : base(parent, alignOpt, marginx, marginy, sizex, sizey)
    {
        mInfo1 = TaiManager.Instance.GetInfo("ios_img_shop_bg_new07_78%");
    }
}
