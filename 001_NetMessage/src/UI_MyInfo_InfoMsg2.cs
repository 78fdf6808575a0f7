/*
 * Builds a one-line text message box that closes on a tap. The constructor measures the text in
 * font20 and sizes a three-piece background (left, center, right) to fit it, with padding on each
 * side. It then places the box against the parent and registers the control on the full-screen
 * canvas. Draw paints the background and then the text. Because IsContains accepts every point, a
 * tap anywhere destroys the box.
 */
using UnityEngine;
using NetMessage;

public class UI_MyInfo_InfoMsg2 : GuiControl
{
    private string mStrDesc;
    private float mMsgOffset;
    private float mMsgSize;  
    private float mMsgBoxWidth;

    private TexInfo	mLeftBox;
    private TexInfo	mCenterBox;
    private TexInfo mRightBox;

    private float mTextY;

    private float mFx;
    private float mFy;

    public UI_MyInfo_InfoMsg2(GuiControl parent, TextureMgr.AlignOPT alignOpt, float marginX, float marginY, string strDesc, float offsetY = 0f) 
    {
        float SCALE = TextureMgr.Instance.SCALE;        
        mStrDesc = strDesc;
        
        mLeftBox = TaiManager.Instance.GetInfo("ios_img_help_txtbg_left");
        mCenterBox = TaiManager.Instance.GetInfo("ios_img_help_txtbg_center");
        mRightBox = TaiManager.Instance.GetInfo("ios_img_help_txtbg_right");

        Rect fontRect = TextureMgr.Instance.GetDrawFontRect("font20", strDesc, TextureMgr.AlignOPT.LEFT_TOP, 0, 1.0f, true);
        // The width is kept in unscaled units, and Draw multiplies it back by SCALE; for example,
        // a 200-pixel text at SCALE 2 gives 100.
        mMsgSize = fontRect.width / SCALE;
        mMsgOffset = 35.0f;

        // With 35 units of padding on each side, a mMsgSize of 100 gives a box width of 170.
        mMsgBoxWidth = mMsgOffset * 2.0f + mMsgSize; 
        // The text's vertical anchor is the middle of the left piece's height, shifted by offsetY.
        mTextY = mLeftBox.mHeight / 2 + offsetY;

		
		OriginalInfo orgInfo = TextureMgr.AdjRect(parent, alignOpt, marginX, marginY, mMsgBoxWidth, (float)mLeftBox.mHeight);
		
		mFx = orgInfo.rt.x;
		mFy = orgInfo.rt.y;

		// The control's own rectangle covers the whole screen rather than just the box, so taps
		// are received anywhere.
		OriginalInfo graphicRootInfo = TextureMgr.AdjRect( new UnityEngine.Rect(0, 0, Screen.width, Screen.height) );

		base.Init(GuiManager.Instance.Canvas, graphicRootInfo);
    }


    public override void Draw(Material mat)
    {
        float scale = TextureMgr.Instance.SCALE;

        float temp_fx = mFx;
        float temp_fy = mFy;

        TextureMgr.Instance.DrawInfo3Img(mLeftBox, mRightBox, mCenterBox, temp_fx, temp_fy, mMsgBoxWidth * scale, Color.white);

        TextureMgr.Instance.DrawFont("font20", temp_fx + mMsgOffset * scale, temp_fy  + mTextY  * scale, 
                                            mStrDesc, Color.white, 
                                            TextureMgr.AlignOPT.LEFT_MID, 0, 1.0f, true, 10, true, false, eLANGUAGE_CODE.CODE_KR);
        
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
