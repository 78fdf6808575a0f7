/// <summary>
/// Button of the locker's function bar; mFontSize scales the title its subclasses draw.
/// </summary>
public class UI_LockerLeftBtn : Gui2ImgBtn
{
    protected float mFontSize;

    public UI_LockerLeftBtn(GuiControl parent, string imgName, string downImage, TextureMgr.AlignOPT alignOpt, float marginx, float marginy,
        ConstEHeader.EHTYPE eType, float fontSize = 1f)
        : base(parent, imgName, downImage, alignOpt, marginx, marginy, eType)
    {
        mFontSize = fontSize;
    }
}
