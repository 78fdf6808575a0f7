/// <summary>
/// Right board of the room lobby; it slides in like UI_RightBorder1.
/// </summary>
public class UI_RightBorder3 : UI_RightBorder1
{
    public UI_RightBorder3(GuiControl parent, TextureMgr.AlignOPT alignOpt, float marginx, float marginy, int loopCount)
        : base(parent, alignOpt, marginx, marginy, loopCount)
    {
        mInfo1 = TaiManager.Instance.GetInfo("ios_img_shop_bg_new05_78%");
    }
}
