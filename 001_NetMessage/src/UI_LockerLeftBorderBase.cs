/// <summary>
/// Left board of the locker, sized by its caller; it slides in from the left edge.
/// </summary>
public class UI_LockerLeftBorderBase : UI_RightBorder1
{
    public UI_LockerLeftBorderBase(GuiControl parent, TextureMgr.AlignOPT alignOpt, float marginx, float marginy, float sizex, float sizey)
        : base(parent, alignOpt, marginx, marginy, sizex, sizey)
    {
        mInfo1 = TaiManager.Instance.GetInfo("ios_img_shop_bg_new06_78%");
    }

    protected override void Init()
    {
        base.Init();

        mStartx = -mRect.width;
        SetAniPos();
    }
}
