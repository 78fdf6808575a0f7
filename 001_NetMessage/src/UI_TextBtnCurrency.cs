/// <summary>
/// UI_TextBtn whose title is a price, drawn in the larger font.
/// </summary>
public class UI_TextBtnCurrency : UI_TextBtn
{
    public UI_TextBtnCurrency(GuiControl parent, string imgName, string downImage, string price, string args, TextureMgr.AlignOPT alignOpt,
        float marginx, float marginy, bool usebot = false)
        : base(parent, imgName, downImage, price, args, "font30", alignOpt, marginx, marginy, usebot, 1.0f)
    {
    }
}
