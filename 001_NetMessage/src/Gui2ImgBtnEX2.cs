/*
 * Draws the three-piece button of the base class and then writes one single-colour text centred on
 * its rectangle. The button height handed to the base is read from the centre image's texture info
 * before the base constructor runs.
 */
using UnityEngine;

/// <summary>
/// Three-piece button of Gui2ImgBtnEX1 with a text over its centre; the height is the centre
/// image's height.
/// </summary>
public class Gui2ImgBtnEX2 : Gui2ImgBtnEX1
{
    protected string mBtnText;
    protected string mFontName;
    protected Color mTextColor;

    public Gui2ImgBtnEX2(GuiControl parent, string text, string fontName, Color textColor,
                        string imgLeftName, string imgCenterName, string imgRightName,
                        string imgDownLeftName, string imgDownCenterName, string imgDownRightName,
                        TextureMgr.AlignOPT alignOpt, float marginx, float marginy, float width,
                        ConstEHeader.EHTYPE eType)
        : base(parent, imgLeftName, imgCenterName, imgRightName, imgDownLeftName, imgDownCenterName, imgDownRightName,
            alignOpt, marginx, marginy, width, ImageHeight(imgCenterName), eType)
    {
        mBtnText = text;
        mFontName = fontName;
        mTextColor = textColor;
    }

    /// <summary>
    /// Static because it is evaluated as a base-constructor argument, before the instance exists; a
    /// name with no texture info gives a height of 0.
    /// </summary>
    private static float ImageHeight(string imgName)
    {
        TexInfo info = TaiManager.Instance.GetInfo(imgName);
        return info == null ? 0 : info.Height;
    }

    public override void Draw(Material mat)
    {
        base.Draw(mat);

        TextureMgr.Instance.DrawFont(mFontName, mRect.center.x, mRect.center.y, mBtnText, mTextColor, TextureMgr.AlignOPT.CENTER_MID);
    }
}
