/*
 * A horizontal slider: the bar image is drawn cut off at the current fraction, and a knob sits at
 * that fraction along the control. Taps and drags set the fraction from the touch x, clamped to
 * the control's width. GetValue returns the fraction, which stays in 0..1 after any touch. The hit
 * area is larger than the drawn bar, so touches near it also move the knob.
 */
using System;
using System.Linq;
using UnityEngine;
using gs;

public class UI_Slider : GuiControl
{
	protected TexInfo mImgTex;
	protected TexInfo mPointTex;

	protected float mPointPos = 0f;
	

	public UI_Slider(GuiControl parent, string imgName, string pointImgName, TextureMgr.AlignOPT alignOpt, float marginx, float marginy, float nPointPos = 0)
	{
		mImgTex = TaiManager.Instance.GetInfo(imgName);
		mPointTex = TaiManager.Instance.GetInfo(pointImgName);
		
		OriginalInfo info = TextureMgr.AdjRect(parent.ControlRt, alignOpt, marginx, marginy, mImgTex.Width, mImgTex.Height);
		
		Init(parent, info);
		mPointPos = nPointPos;
	}

    protected virtual float GetPointScale()
    {
        return 1.0f;
    }

    public override void Draw(Material mat)
    {
        float SCALE = TextureMgr.Instance.SCALE;
        // Source width is texture width × fraction, so at 0.25 only the left quarter of the bar
        // image is shown.
        Rect imgRt = new Rect(0, 0, mImgTex.Width * mPointPos, (float)mImgTex.Height);
        TextureMgr.Instance.DrawInfo(mImgTex, new Vector2(mRect.x, mRect.y), imgRt, new Vector2(1.0f, 1.0f), Color.white, TextureMgr.AlignOPT.LEFT_TOP);

        float scale = GetPointScale();
        // The knob is centred vertically at mRect.x + width × fraction; subclasses can resize it
        // through GetPointScale.
        TextureMgr.Instance.DrawInfo(mPointTex, new Vector2(mRect.x + mRect.width * mPointPos, mRect.y + mRect.height / 2), new Vector2(scale, scale), Color.white, TextureMgr.AlignOPT.CENTER_MID);

        base.Draw(mat);
    }

	public override bool onTap_1(Vector2 position)
	{
		SetPointPos(position.x);
		return base.onTap_1(position);
	}

	public override bool onDrag_1(Gesture_1drag h)
	{
		SetPointPos(h.Pos.x);
		return base.onDrag_1(h);
	}

	private void SetPointPos(float x)
	{
		// Clamping keeps the fraction in 0..1 for touches outside the bar, which the enlarged hit
		// area lets through; with mRect.x 100 and width 200, x 150 gives 0.25 and x 20 gives 0.
		if(x < mRect.x)
		{
			x = mRect.x;
		}
		else if(x > mRect.x + mRect.width)
		{
			x = mRect.x + mRect.width;
		}

		float calX = x - mRect.x;
		mPointPos = calX / mRect.width;
	}

	public float GetValue()
	{
		return mPointPos;
	}

	public override bool IsContains(UnityEngine.Vector2 pos)
	{
		float SCALE = TextureMgr.Instance.SCALE;
		// Pads the rect by 50 scaled units left and right and 30 above and below.
		Rect rect = new Rect(mRect.x - 50*SCALE, mRect.y-30*SCALE, mRect.width + 100 * SCALE, mRect.height + 60*SCALE);
		if(rect.Contains(pos))
		{
			return true;
		}
		return false;
	}
}
