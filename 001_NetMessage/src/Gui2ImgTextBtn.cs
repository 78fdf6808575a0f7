/*
 * Adds a one-line text to an image button. Every constructor stores the text settings through
 * SetText, and Draw paints the base image first and the text over it at the rectangle centre. The
 * text takes the down colour while mMouseDown is set, and an optional design-unit offset moves it
 * unless perfect centring is on.
 */
using UnityEngine;

/// <summary>
/// Image button with a text drawn over its centre. The text takes the down colour while the
/// button is pressed; textPosXModify/YModify move it in design units unless mPerfectCenter is set.
/// </summary>
public class Gui2ImgTextBtn : Gui2ImgBtn
{
    protected string mBtnText;
    protected string mFontName;
    protected Color mTextColor;
    protected Color mTextDownColor;
    protected float mTextScale = 1.0f;
    protected bool mPerfectCenter;
    protected float mTextPosXModify;
    protected float mTextPosYModify;

    /// <summary>
    /// Passes the same colour as normal and down colour, so the text keeps its colour while
    /// pressed; the text offset stays 0.
    /// </summary>
    public Gui2ImgTextBtn(GuiControl parent, string imgName, string downImage, string btnText, string fontName, Color color,
        TextureMgr.AlignOPT alignOpt, float marginx, float marginy, ConstEHeader.EHTYPE eType, float fTextScale = 1.0f, bool bPerfectCenter = false)
        : this(parent, imgName, downImage, btnText, fontName, color, color, alignOpt, marginx, marginy, eType, fTextScale, bPerfectCenter)
    {
    }

    /// <summary>
    /// The image scale goes to the base button only; the text size is set by fTextScale alone, and
    /// the text has no offset.
    /// </summary>
    public Gui2ImgTextBtn(GuiControl parent, string imgName, string downImage, float scale, string btnText, string fontName, Color color,
        TextureMgr.AlignOPT alignOpt, float marginx, float marginy, ConstEHeader.EHTYPE eType, float fTextScale = 1.0f, bool bPerfectCenter = false)
        : base(parent, imgName, downImage, alignOpt, marginx, marginy, eType, scale)
    {
        SetText(btnText, fontName, color, color, fTextScale, bPerfectCenter, 0, 0);
    }

    public Gui2ImgTextBtn(GuiControl parent, string imgName, string downImage, string btnText, string fontName, Color color, Color downColor,
        TextureMgr.AlignOPT alignOpt, float marginx, float marginy, ConstEHeader.EHTYPE eType, float fTextScale = 1.0f, bool bPerfectCenter = false,
        float textPosXModify = 0, float textPosYModify = 0)
        : base(parent, imgName, downImage, alignOpt, marginx, marginy, eType)
    {
        SetText(btnText, fontName, color, downColor, fTextScale, bPerfectCenter, textPosXModify, textPosYModify);
    }

    private void SetText(string btnText, string fontName, Color color, Color downColor, float fTextScale, bool bPerfectCenter,
        float textPosXModify, float textPosYModify)
    {
        mBtnText = btnText;
        mFontName = fontName;
        mTextColor = color;
        mTextDownColor = downColor;
        mTextScale = fTextScale;
        mPerfectCenter = bPerfectCenter;
        mTextPosXModify = textPosXModify;
        mTextPosYModify = textPosYModify;
    }

    public void SetBtnText(string btnText)
    {
        mBtnText = btnText;
    }

    protected virtual Color GetTextColor()
    {
        return mMouseDown ? mTextDownColor : mTextColor;
    }

    protected virtual void DrawText()
    {
        // A null or empty text draws nothing.
        if (string.IsNullOrEmpty(mBtnText))
            return;

        float x = mRect.center.x;
        float y = mRect.center.y;
        if (!mPerfectCenter)
        {
            // Offsets are in design units and are turned into pixels by SCALE, e.g. a y offset of
            // 2 with SCALE 1.5 moves the text 3 pixels.
            x += mTextPosXModify * SCALE;
            y += mTextPosYModify * SCALE;
        }

        TextureMgr.Instance.DrawFont(mFontName, x, y, mBtnText, GetTextColor(), TextureMgr.AlignOPT.CENTER_MID, 0, mTextScale);
    }

    public override void Draw(Material mat)
    {
        // The base image is drawn first so the text lies on top of it.
        base.Draw(mat);

        DrawText();
    }
}
