/// <summary>
/// UI_TextBtn with the larger title font.
/// </summary>
public class UI_TextBtnMiddle : UI_TextBtn
{
    /// <summary>
    /// Fixes the title font to font30 and passes false for the base's usebot flag, leaving only the
    /// scale to the caller.
    /// </summary>
    public UI_TextBtnMiddle(GuiControl parent, string imgName, string downImage, string title, string args, TextureMgr.AlignOPT alignOpt,
        float marginx, float marginy, float scale = 1.0f)
        : base(parent, imgName, downImage, title, args, "font30", alignOpt, marginx, marginy, false, scale)
    {
    }

    public void SetDisableImg(string imgName)
    {
        // Stores what GetInfo returns for the name, not the name string itself.
        mDisableImageName = TaiManager.Instance.GetInfo(imgName);
    }
}
