/*
 * An info button whose click opens a tooltip bubble showing a text description; the button only
 * stores the bubble's alignment, margins, text and vertical text offset until then. The bubble
 * sizes a three-part background to the measured text width plus fixed padding on each side and
 * places it relative to the button's parent. It registers itself on a full-screen rect under the
 * GUI canvas and accepts every position, so the next tap anywhere destroys it.
 */
using UnityEngine;

public class UI_WorldRank_ModeInfoBtn : Gui2ImgBtn
{
    private float _fTextBoxMarginx;
    private float _fTextBoxMarginy;
    private string _strTextDesc;

    private UI_MyInfo_InfoMsg2 _mTextBoxControl;

    private float _offsetY;

    private TextureMgr.AlignOPT _textBoxAlign;

    public UI_WorldRank_ModeInfoBtn(GuiControl parent, string ImgName,
                           TextureMgr.AlignOPT alignOpt, float marginx, float marginy,
                           string strDesc, TextureMgr.AlignOPT textBoxAlign, float textBoxMarginx, float textBoxMarginy, float offsetY = 0.0f)
        : base(parent, ImgName, ImgName, alignOpt, marginx, marginy, ConstEHeader.EHTYPE.CUSTOM_CONTROLSTART, 1.0f)
    {
        _fTextBoxMarginx = textBoxMarginx;
        _fTextBoxMarginy = textBoxMarginy;
        _strTextDesc = strDesc;

        _offsetY = offsetY;
        _textBoxAlign = textBoxAlign;
    }

    public override void ClickAction()
    {
        float fScale = TextureMgr.Instance.SCALE;

        // Each click builds a new tip and the button keeps no reference to it, so only the tip's
        // own tap handler removes it.
        new UI_WorldRank_ModeTipMsg(mParentControl, _textBoxAlign, _fTextBoxMarginx, _fTextBoxMarginy, _strTextDesc, _offsetY);

        base.ClickAction();
    }
}

public class UI_WorldRank_ModeTipMsg : GuiControl
{
    private string mStrDesc;
    private float mMsgOffset;
    private float mMsgSize;
    private float mMsgBoxWidth;

    private TexInfo mLeftBox;
    private TexInfo mCenterBox;
    private TexInfo mRightBox;

    private float mTextY;

    private float mFx;
    private float mFy;

    public UI_WorldRank_ModeTipMsg(GuiControl parent, TextureMgr.AlignOPT alignOpt, float marginX, float marginY, string strDesc, float offsetY)
    {
        float fScale = TextureMgr.Instance.SCALE;

        mStrDesc = strDesc;

        mLeftBox = TaiManager.Instance.GetInfo("ios_img_help_txtbg_left");
        mCenterBox = TaiManager.Instance.GetInfo("ios_img_help_txtbg_center");
        mRightBox = TaiManager.Instance.GetInfo("ios_img_help_txtbg_right");

        Rect size = TextureMgr.Instance.GetDrawFontRect("font20", strDesc, TextureMgr.AlignOPT.LEFT_TOP, 0, 1.0f);
        // The measured width is divided by scale to give unscaled units, like the other layout
        // values that Draw multiplies by scale again.
        mMsgSize = size.width / fScale;

        mMsgOffset = 35.0f;
        // Box width is 35 units of padding on each side plus the text, so 200 units of text give
        // 270.
        mMsgBoxWidth = ((mMsgOffset * 2.0f) + mMsgSize);

        // The text centre is half the left cap's height down, moved by offsetY.
        mTextY = (mLeftBox.mHeight / 2) + offsetY;

        // The box position is worked out against the parent, and only its x and y are kept for
        // Draw.
        OriginalInfo info = TextureMgr.AdjRect(parent, alignOpt, marginX, marginY, mMsgBoxWidth, mLeftBox.mHeight);
        mFx = info.rt.x;
        mFy = info.rt.y;

        OriginalInfo info2 = TextureMgr.AdjRect(new Rect(0, 0, Screen.width, Screen.height));
        // The control itself covers the whole screen and hangs from the canvas rather than from
        // parent, so together with IsContains returning true the tip claims every tap.
        Init(GuiManager.Instance.Canvas, info2);
    }

    public override void Draw(Material mat)
    {
        float fScale = TextureMgr.Instance.SCALE;

        float x = mFx;
        float y = mFy;

        TextureMgr.Instance.DrawInfo3Img(mLeftBox, mRightBox, mCenterBox, x, y, mMsgBoxWidth * fScale, Color.white);
        TextureMgr.Instance.DrawFont("font20", x + mMsgOffset * fScale, y + mTextY * fScale, mStrDesc, Color.white, TextureMgr.AlignOPT.LEFT_MID, 0, 1.0f, true, 10);

        base.Draw(mat);
    }

    public override bool IsContains(Vector2 pos)
    {
        return true;
    }

    public override bool onTap_1(Vector2 position)
    {
        Destroy(false);
        return true;
    }
}
