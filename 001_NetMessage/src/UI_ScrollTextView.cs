/*
 * Scrolls one line of text horizontally inside a clipped rectangle. The constructor measures the
 * text once, Update shifts it left by elapsed time times speed, and Draw renders it at that
 * offset. Measuring and drawing choose the same font from the small-text flag, so the wrap-around
 * width matches the drawn text.
 */
using UnityEngine;
public class UI_ScrollTextView : GuiControl
{
	#region member variables
	protected string		mMsg;
	protected float		mScrollPos;
	protected float		mTextWidth;
	protected Color		mTextColor;
	protected bool			mUseSmallText;
	protected float			mScrollSpeed;
	protected bool			mScrolling = true;
	#endregion
	
	public UI_ScrollTextView(GuiControl parent, TextureMgr.AlignOPT alignOpt, float marginx, float marginy, float sizex, float sizey, string msg, Color textcolor, bool useSmallText = false, float scrollSpeed = 0.1f, bool autoStop = false)
	{
		OriginalInfo	oriInfo = TextureMgr.AdjRect(parent, alignOpt, marginx, marginy, sizex, sizey);
		
		Init(parent, oriInfo);
		
		mUseSmallText = useSmallText;
		mScrollSpeed = scrollSpeed;
		
		mMsg = msg;
		
		string	id = (mUseSmallText)? "font20" : "font30";
		
		Rect	fontRect = TextureMgr.Instance.GetDrawFontRect(id, mMsg, TextureMgr.AlignOPT.LEFT_BOT, 0, 1f);
		mTextWidth = fontRect.width;
		
		// With autoStop, text that fits never scrolls; without it, scrolling runs even when the
		// text fits.
		if(mRect.width >= mTextWidth && autoStop)
			mScrolling = false;
		
		mUseClipRect = true;

		mTextColor = textcolor;
	}
	
	public override void	Update (int timeElapsed)
	{
		if(mScrolling == true)
		{
			mScrollPos -= (timeElapsed * mScrollSpeed);
			
			// Once the text's right edge passes the left side, it restarts at the right edge; e.g.
			// width 200, text 300: the position falls from 0 past -300, then jumps to 200.
			if(mScrollPos < -mTextWidth)
			{
				mScrollPos = mRect.width;
			}
		}
	}
	
	public override void	Draw (Material mat)
	{
		base.Draw (mat);
		
		string	id = (mUseSmallText)? "font20" : "font30";
		
		TextureMgr.Instance.DrawFont(id, mRect.x + mScrollPos, mRect.y + mRect.height*0.5f, mMsg, mTextColor, TextureMgr.AlignOPT.LEFT_MID, 0);
	}
}
