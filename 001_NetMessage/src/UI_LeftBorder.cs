/// <summary>
/// Board the size of its image that slides in from the left edge.
/// </summary>
public class UI_LeftBorder : UI_RightBorder1
{
    public UI_LeftBorder(GuiControl parent, string imgName, TextureMgr.AlignOPT alignOpt, int marginx, int marginy)
        : base(parent, alignOpt, marginx, marginy, ImageWidth(imgName), ImageHeight(imgName))
    {
        // The image info is fetched again after the base constructor, because the static helpers
        // only supplied the board's size.
        mInfo1 = TaiManager.Instance.GetInfo(imgName);
    }

    private static float ImageWidth(string imgName)
    {
        TexInfo info = TaiManager.Instance.GetInfo(imgName);
        // An unknown image gives a size of zero rather than failing.
        return info == null ? 0 : info.Width;
    }

    private static float ImageHeight(string imgName)
    {
        TexInfo info = TaiManager.Instance.GetInfo(imgName);
        return info == null ? 0 : info.Height;
    }

    protected override void Init()
    {
        base.Init();

        // A start x of minus the board's width places it fully off the left edge; SetAniPos
        // applies that start.
        mStartx = -mRect.width;
        SetAniPos();
    }
}
