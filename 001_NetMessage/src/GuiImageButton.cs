/*
 * A button drawn from a named texture, whose width and height from TaiManager size the control at
 * a left-top offset inside the parent. A tap raises the draw scale to mScaleValue, and Update
 * shrinks it back to 1.0, which gives a short pop.
 */
using UnityEngine;

public class GuiImageButton : GuiButton
{
	protected string mImageName;
	protected TexInfo mTexInfo;

	protected float mScale = 1.0f;
	protected float mAlpha = 1.0f;
	protected float mScaleValue = 1.2f;


	public GuiImageButton(GuiControl parent, string imgName, float posx, float posy, ConstEHeader.EHTYPE eType)
	 : base(parent, eType)
	{
		mImageName = imgName;
		mTexInfo = TaiManager.Instance.GetInfo(mImageName);
		OriginalInfo info = TextureMgr.AdjRect(parent.ControlRt, TextureMgr.AlignOPT.LEFT_TOP, posx, posy, mTexInfo.Width, mTexInfo.Height);
		Init(parent, info);
		
	}

	public override void Update(int timeElapsed)
	{
		base.Update(timeElapsed);

		if(mScale > 1)
		{
			// Example: at 1.2 with timeElapsed 16, the scale drops by 0.032 per frame and is
			// clamped to 1.0 on the seventh frame.
			mScale -= 0.002f * (float)timeElapsed;

			if(mScale <= 1.0f)
				mScale = 1.0f;
		}
	}

	public override void Draw(Material mat)
	{ 
		if (mImageName != null)
			TextureMgr.Instance.DrawImage(mImageName, new Vector2(mRect.x, mRect.y), new Vector2(mScale,mScale), new Color(1.0f,1.0f,1.0f,mAlpha), TextureMgr.AlignOPT.LEFT_TOP);
		base.Draw(mat);
	}

	public override bool onTap_1(Vector2 position)
	{
		// Only the scale changes, and returning true consumes the tap.
		mScale = mScaleValue;

		return true;
	}

		
}
