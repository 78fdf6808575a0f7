using UnityEngine;

/// <summary>
/// Board that slides in from the left edge; otherwise like UI_RightBorder1.
/// </summary>
public class UI_LeftBorder1 : UI_RightBorder1
{
    public UI_LeftBorder1(GuiControl parent, TextureMgr.AlignOPT alignOpt, float marginx, float marginy, int loopCount)
        : base(parent, alignOpt, marginx, marginy, loopCount)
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
