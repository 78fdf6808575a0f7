/// <summary>
/// Board sized by its caller that drops in from above the top edge; CloseBoarder lifts it back
/// to mEndY.
/// </summary>
public class UI_UpBorder1 : UI_RightBorder1
{
    public UI_UpBorder1(GuiControl parent, TextureMgr.AlignOPT alignOpt, float marginx, float marginy, float sizex, float sizey)
        : base(parent, alignOpt, marginx, marginy, sizex, sizey)
    {
        mInfo1 = TaiManager.Instance.GetInfo("ios_img_popup_bg");
    }

    protected override void Init()
    {
        base.Init();

        mStartx = mRect.x;
        mEndY = -mRect.height;
        SetAniPos();
    }
}
