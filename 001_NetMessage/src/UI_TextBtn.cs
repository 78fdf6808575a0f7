using UnityEngine;

/// <summary>
/// Text button that reports its args string to its parent through RunEvent when clicked. With
/// usebot the title sits along the bottom of the image instead of its centre.
/// </summary>
public class UI_TextBtn : Gui2ImgTextBtn
{
    protected string mArgs;
    protected bool mUseBot;

    public UI_TextBtn(GuiControl parent, string imgName, string downImage, string title, string args, TextureMgr.AlignOPT alignOpt,
        float marginx, float marginy, bool usebot = false, float scale = 1.0f)
        : this(parent, imgName, downImage, title, args, "font20", alignOpt, marginx, marginy, usebot, scale)
    {
    }

    protected UI_TextBtn(GuiControl parent, string imgName, string downImage, string title, string args, string fontName, TextureMgr.AlignOPT alignOpt,
        float marginx, float marginy, bool usebot, float scale)
        : base(parent, imgName, downImage, scale, title, fontName, Color.black, alignOpt, marginx, marginy, ConstEHeader.EHTYPE.GUI_EVENT_NONE)
    {
        mArgs = args;
        mUseBot = usebot;
    }

    public void SetTitle(string title)
    {
        mBtnText = title;
    }

    public void SetFontScale(float scale)
    {
        mTextScale = scale;
    }

    protected override void DrawText()
    {
        if (!mUseBot)
        {
            base.DrawText();
            return;
        }

        if (string.IsNullOrEmpty(mBtnText))
            return;

        TextureMgr.Instance.DrawFont(mFontName, mRect.center.x, mRect.yMax - 4f * SCALE, mBtnText, GetTextColor(), TextureMgr.AlignOPT.CENTER_BOT, 0, mTextScale);
    }

    public override void ClickAction()
    {
        base.ClickAction();
        RunEvent(this, mArgs);
    }
}
