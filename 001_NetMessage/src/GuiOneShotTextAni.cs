/*
 * Shows a text banner that fades in, holds and fades out, repeating until its time runs out, then
 * runs a callback once and destroys itself after the final fade. mAlpha climbs to 750 and falls
 * back, and Draw clamps it to 255, so each pulse has a long fully opaque plateau. Update counts
 * the remaining time and reverses or ends the fade.
 */
using UnityEngine;

public class GuiOneShotTextAni : GuiControl
{
	private int					mRemainTicks;
	private string				mSmallTxt;
	private string				mBigTxt;
	
	protected FuncAfterOneShotAni 	mFuncAfterAni;

	private TexInfo				mBG;

	private int 				mAlpha;
	private int 				mAlphaDir;
	
	private Color32				mTxtColor;

	private const byte			LOWCOLOR = 0;

	private bool				mDestroyReserve = false;

	private float				mYpos;
		
	public GuiOneShotTextAni (GuiControl parent, string smallTxt, string bigTxt, Color32 color, int ticks, FuncAfterOneShotAni funcAfterAni = null, float ypos = 0)
	{
		mBG = TaiManager.Instance.GetInfo ("ios_ingame_text_back");
		
		OriginalInfo rt = TextureMgr.AdjRect (parent, TextureMgr.AlignOPT.CENTER_TOP,
		                                      0, 372, mBG.Width, mBG.Height);
		
		Init (parent, rt);

		// A ypos of 0 selects the default offset of 238.
		mYpos = ypos == 0 ? 238 : ypos;

		mFuncAfterAni = funcAfterAni;
		
		mRemainTicks = ticks;
		mSmallTxt = smallTxt;
		mBigTxt = bigTxt;
		
		mAlpha = 0;
		mAlphaDir = 1;

		// Only the RGB channels are read later; Draw supplies the alpha.
		mTxtColor = new Color32 (color.r, color.g, color.b, (byte)mAlpha);
	}

	public override void Draw (Material mat)
	{
		// With 16 ms ticks (+8 each), full opacity is reached at about 510 ms, the peak of 750 at
		// 1500 ms, and 0 again about 1500 ms after that.
		int alpha = mAlpha > 255 ? 255 : mAlpha;

		TextureMgr.Instance.DrawInfo (mBG, 
		                              new Vector2(mRect.center.x, (mRect.y - mYpos * SCALE)),
		                              new Vector2 (1f, 1f), new Color32 (255, 255, 255, (byte)alpha), 
		                              TextureMgr.AlignOPT.CENTER_MID);
		
		// A black copy 2*SCALE lower acts as a shadow under the coloured text.
		TextureMgr.Instance.DrawFont ("font20",
		                              mRect.center.x, (mRect.y - mYpos * SCALE) + 2.0f * SCALE, 
		                              mSmallTxt, new Color32 (0, 0, 0, (byte)alpha), 
		                              TextureMgr.AlignOPT.CENTER_MID, 0, 1.4f);
		
		TextureMgr.Instance.DrawFont ("font20",
		                              mRect.center.x, (mRect.y - mYpos * SCALE),
		                              mSmallTxt, new Color32 (mTxtColor.r, mTxtColor.g, mTxtColor.b, (byte)alpha), 
		                              TextureMgr.AlignOPT.CENTER_MID, 0, 1.4f);
		
		base.Draw (mat);
	}

	public override void Update (int timeElapsed)
	{
		base.Update (timeElapsed);
		
		mRemainTicks -= timeElapsed;
		
		// This runs once when time is up, so the callback fires a single time before the
		// fade ends.
		if (mRemainTicks < 0 && !mDestroyReserve)
		{
			if (mFuncAfterAni != null)
				mFuncAfterAni ();
			
			mDestroyReserve = true;
		}
		
		if (mAlphaDir > 0)
		{
			// The step is timeElapsed/2 cast to a byte, e.g. 16 ms adds 8.
			mAlpha += (byte)(timeElapsed / 2);
		}
		else if (mAlphaDir < 0)
		{
			mAlpha -= (byte)(timeElapsed / 2);
		}
		
		// Below zero, the banner either ends, if time is up, or starts fading in again.
		if (mAlpha < 0)
		{
			if (mDestroyReserve)
			{
				mAlpha = 0;
				mAlphaDir = 0;
				
				Destroy (false);
			}
			else
			{
				mAlpha = 0;
				mAlphaDir = 1;
			}
		}
		
		if (mAlpha > 750)
		{
			mAlpha = 750;
			mAlphaDir = -1;
		}
	}
}
