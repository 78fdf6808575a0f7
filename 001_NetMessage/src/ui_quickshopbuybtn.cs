/*
 * Draws a purchase button that shows the title alone when the amount is zero or less. Otherwise it
 * shows a smaller title above an icon and the amount, which meet at the button's centre. Each
 * click raises its argument string and then disables the button, so later clicks return early
 * until something re-enables it.
 */
using UnityEngine;
public class UI_QuickShopBuyBtn : Gui2ImgBtn
{
	#region member variables
	string		mArgs;
	TexInfo		mIconInfo;
	
	string		mTitle;
	int			mAmount;
	
	float		mOutputWidth;
	#endregion
	
	
	
	public UI_QuickShopBuyBtn(GuiControl parent, string imgName, string downImage, TextureMgr.AlignOPT alignOpt, float marginx, float marginy, ConstEHeader.EHTYPE eType, string args, string iconName, string title, int amount)
		:base(parent, imgName, downImage, alignOpt, marginx, marginy, eType)
	{
		mArgs = args;
		mTitle = title;
		mIconInfo = TaiManager.Instance.GetInfo(iconName);
		mAmount = amount;
		
		Rect	iRect = TextureMgr.Instance.GetDrawFontRect("font55", mAmount.ToString(), TextureMgr.AlignOPT.CENTER_MID, 0, 1f);
		
		mOutputWidth = iRect.width + mIconInfo.Width + 6*TextureMgr.Instance.SCALE;
		
		mDisableImageName = TaiManager.Instance.GetInfo("ios_btn_result_AD_buy_non");
	}
	
	public override void Draw (Material mat)
	{
		base.Draw (mat);
		
		float	scale = TextureMgr.Instance.SCALE;
		
		if(mAmount <= 0)
		{
			TextureMgr.Instance.DrawFont("font55", mRect.x + mRect.width*0.5f, mRect.y + mRect.height*0.5f, mTitle, Color.black, TextureMgr.AlignOPT.CENTER_MID, 0);
		}
		else
		{
			TextureMgr.Instance.DrawFont("font30", mRect.x+mRect.width*0.5f, mRect.y + mRect.height*0.28f, mTitle, Color.black, TextureMgr.AlignOPT.CENTER_MID, 0);

			// The icon is right-aligned and the amount left-aligned to the same centre x, so they
			// meet in the middle whatever the amount's width.
			TextureMgr.Instance.DrawInfo(mIconInfo, new Vector2(mRect.x + mRect.width*0.5f, mRect.y + mRect.height*0.62f), new Vector2(0.6f, 0.6f), Color.white, TextureMgr.AlignOPT.RIGHT_MID);
			TextureMgr.Instance.DrawFont("font55", mRect.x + mRect.width*0.5f, mRect.y + mRect.height*0.64f, mAmount.ToString(), Color.black, TextureMgr.AlignOPT.LEFT_MID, 0, 1f, true);
		}
	}
	
	public override void ClickAction ()
	{
		if(!mEnable) return;
		
		base.ClickAction ();

		RunEvent(this, mArgs);
		
		// Clearing the flag after RunEvent makes the early return above block repeated purchases
		// from rapid taps.
		mEnable = false;
	}
}
