/*
 * A popup tip that draws one line of text on a three-part background sized to fit the text, then
 * removes itself when tapped anywhere or after three seconds. The constructor measures the text
 * and works out the box position once; Draw uses those stored values. The control itself spans the
 * whole screen, so any tap reaches it and closes it.
 */
using gs;
using UnityEngine;

public class UI_EventMatch_TipMsg : GuiControl
{
	public UI_EventMatch_TipMsg(GuiControl parent, TextureMgr.AlignOPT alignOpt, float marginX, float marginY, string strDesc, float offsetY)
	{
		float scale = TextureMgr.Instance.SCALE;
		this.mStrDesc = strDesc;
		this.mLeftBox = TaiManager.Instance.GetInfo("ios_img_help_txtbg_left");
		this.mCenterBox = TaiManager.Instance.GetInfo("ios_img_help_txtbg_center");
		this.mRightBox = TaiManager.Instance.GetInfo("ios_img_help_txtbg_right");
		Rect drawFontRect = TextureMgr.Instance.GetDrawFontRect("font20", strDesc, TextureMgr.AlignOPT.LEFT_TOP, 0, 1f, true);
		// Divided by SCALE so the width is in unscaled units like the 35 padding; Draw multiplies
		// by SCALE again.
		this.mMsgSize = drawFontRect.width / scale;
		this.mMsgOffset = 35f;
		// Padding on both sides plus the text, e.g. text 200 wide gives 35 * 2 + 200 = 270.
		this.mMsgBoxWidth = this.mMsgOffset * 2f + this.mMsgSize;
		this.mTextY = (float)(this.mLeftBox.mHeight / 2) + offsetY;
		// Only the top-left corner of this rect is kept as the drawing origin; the control's own
		// bounds are set from the screen below.
		OriginalInfo originalInfo = TextureMgr.AdjRect(parent, alignOpt, marginX, marginY, this.mMsgBoxWidth, (float)this.mLeftBox.mHeight);
		this.mFx = originalInfo.rt.x;
		this.mFy = originalInfo.rt.y;
		this.mCreateTime = Singleton<TimeManager>.Instance.GetCurrentTime().Ticks;
		OriginalInfo screenInfo = TextureMgr.AdjRect(new Rect(0f, 0f, (float)Screen.width, (float)Screen.height));
		// Bound to the full screen on the canvas rather than to the parent, which together with
		// IsContains returning true lets a tap anywhere reach onTap_1.
		base.Init(GuiManager.Instance.Canvas, screenInfo);
	}

	public override void Draw(Material mat)
	{
		float scale = TextureMgr.Instance.SCALE;
		float x = this.mFx;
		float y = this.mFy;
		// Box width is scaled back to screen units to match the scaled origin.
		TextureMgr.Instance.DrawInfo3Img(this.mLeftBox, this.mRightBox, this.mCenterBox, x, y, this.mMsgBoxWidth * scale, Color.white);
		TextureMgr.Instance.DrawFont("font20", x + this.mMsgOffset * scale, y + this.mTextY * scale, this.mStrDesc, Color.white, TextureMgr.AlignOPT.LEFT_MID, 0, 1f, true, 10, true, false, NetMessage.eLANGUAGE_CODE.eLANGUAGE_CODE_CHINESE);
		base.Draw(mat);
	}

	public override bool IsContains(Vector2 pos)
	{
		return true;
	}

	public override bool onTap_1(Vector2 position)
	{
		base.Destroy(false);
		return true;
	}

	public override void Update(int timeElapsed)
	{
		long ticks = Singleton<TimeManager>.Instance.GetCurrentTime().Ticks;
		// DateTime ticks are 100 ns, so dividing by 10000 gives milliseconds; past 3000 the tip
		// removes itself.
		double elapsedMs = (double)((float)(ticks - this.mCreateTime) / 10000f);
		if (elapsedMs > 3000.0)
		{
			base.Destroy(false);
		}
		base.Update(timeElapsed);
	}

	private long mCreateTime;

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
}
