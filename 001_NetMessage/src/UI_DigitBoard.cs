using UnityEngine;

/// <summary>
/// Money counter of the old GUI: draws the number it was last given, with thousands separators, in
/// its font at the right edge of its rect. MoneyActionMgr rolls the GP and cash boards through
/// SetNumber while the money changes.
/// </summary>
public class UI_DigitBoard : GuiControl
{
    protected long mNumber;
    protected string mFontName;
    protected Color mColor;
    protected float mFontScale;

    public UI_DigitBoard(GuiControl parent, TextureMgr.AlignOPT alignOpt, float marginx, float marginy, float width, float height,
        string fontName = "font20", float fontScale = 1.0f)
    {
        Init(parent, TextureMgr.AdjRect(parent.ControlRt, alignOpt, marginx, marginy, width, height));
        mFontName = fontName;
        mFontScale = fontScale;
        mColor = Color.white;
    }

    public long Number
    {
        get { return mNumber; }
    }

    public Color FontColor
    {
        get { return mColor; }
        set { mColor = value; }
    }

    public void SetNumber(long number)
    {
        mNumber = number;
    }

    public override void Draw(Material mat)
    {
        TextureMgr.Instance.DrawFont(mFontName, mRect.x + mRect.width, mRect.y + mRect.height * 0.5f,
            mNumber.ToString("N0"), mColor, TextureMgr.AlignOPT.RIGHT_MID, 0, mFontScale);
        base.Draw(mat);
    }
}
