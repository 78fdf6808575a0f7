/*
 * Draws a bonus-claim button with extra layers over the base image: a background strip, a
 * localized caption, and two centred rows. The first row is a reward mark with "+bonus" and the
 * second is a cash-or-drink mark with a count. The constructor chooses the mark textures once from
 * imgType and useType. A click runs the base action, then passes the stored argument string to
 * RunEvent.
 */
using UnityEngine;
using NetMessage;

public class UI_BonusGetBtn : Gui2ImgBtn
{
	#region member variables
	string 		mArgs;
	TexInfo 	mMarkInfo;
	TexInfo 	mDrinkBG;
	protected byte 		mUseType;
	TexInfo 	mTypeInfo;
	int 		mBonus;
	ushort		mCountForBooster;
	#endregion
	
	public UI_BonusGetBtn(GuiControl parent, string imgName, string downImage, string disableImage, TextureMgr.AlignOPT alignOpt, float marginx, float marginy, ConstEHeader.EHTYPE eType, string args, int imgType, byte useType, int bonus, ushort countForBooster)
		:base(parent, imgName, downImage, alignOpt, marginx, marginy, eType)
	{
		mArgs = args;
		mUseType = useType;
		mBonus = bonus;
		mCountForBooster = countForBooster;

		mDisableImageName = TaiManager.Instance.GetTexInfo(disableImage);
		
		mDrinkBG = TaiManager.Instance.GetTexInfo("ios_btn_result_up_chargebg");

		// imgType 0 selects the GP mark; any other value selects the EXP mark.
		if(imgType == 0)
		{
			mMarkInfo = TaiManager.Instance.GetInfo("ios_img_popup_result_gp");
		}
		else
		{
			mMarkInfo = TaiManager.Instance.GetInfo("ios_img_popup_result_exp");
		}
		
		// useType 1 shows the cash mark; every other value shows the drink mark.
		if(mUseType == 1)
		{
			mTypeInfo = TaiManager.Instance.GetInfo("ios_img_shoplist_cashmark");
		}
		else
		{
			mTypeInfo = TaiManager.Instance.GetInfo("ios_img_shoplist_drink");
		}
	}

	public override void Draw (Material mat)
	{
		base.Draw (mat);
		
		float scale = TextureMgr.Instance.SCALE;
		
		TextureMgr.Instance.DrawInfo(mDrinkBG, mRect.x+(mRect.width* 0.5f), mRect.yMax-20f * scale, TextureMgr.AlignOPT.CENTER_BOT);	
		
		TextureMgr.Instance.DrawFont("font30", mRect.x+(mRect.width * 0.5f), mRect.y+32f * scale, Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_199", false), new Color(0f,0f,0f,0.5f), TextureMgr.AlignOPT.CENTER_MID, 0, 0.9f);	
		
		float valueScale = 0.5f;
		string bonusstr = "+";
		bonusstr += mBonus;
		
		Rect fRect = TextureMgr.Instance.GetDrawFontRect("font30", bonusstr, TextureMgr.AlignOPT.LEFT_TOP, 0, 1f);
		
		// Each row starts half of its combined icon-plus-text width left of centre; e.g. mark
		// width 80 at half scale, SCALE 1 and text 60 wide give a start 50 left of centre, and the
		// text begins 40 further right.
		TextureMgr.Instance.DrawInfo(mMarkInfo, new Vector2(mRect.x + mRect.width * 0.5f- ((mMarkInfo.Width*valueScale*scale + fRect.width) / 2), mRect.yMax - 73 * scale), new Vector2(valueScale, valueScale), Color.white, TextureMgr.AlignOPT.LEFT_MID);
		TextureMgr.Instance.DrawFont("font30", mRect.x + mRect.width * 0.5f - (mMarkInfo.Width*valueScale*scale + fRect.width) / 2 + mMarkInfo.Width * valueScale * scale, mRect.yMax - 73 * scale, bonusstr, Color.black, TextureMgr.AlignOPT.LEFT_MID, 0);	
		
		
		string countstr = mCountForBooster.ToString();
		Rect gRect = TextureMgr.Instance.GetDrawFontRect("font20", countstr, TextureMgr.AlignOPT.LEFT_TOP, 0, 1f);
		
		// The count row centres the same way but draws its mark at full size, so only SCALE
		// multiplies the mark width.
		TextureMgr.Instance.DrawInfo(mTypeInfo, mRect.x + mRect.width * 0.5f- ((mTypeInfo.Width * scale + gRect.width) / 2), mRect.yMax - 34f * scale, TextureMgr.AlignOPT.LEFT_MID);
		TextureMgr.Instance.DrawFont("font20", mRect.x + mRect.width * 0.5f - (mTypeInfo.Width * scale + gRect.width) / 2 + mTypeInfo.Width*scale, mRect.yMax - 34f * scale, countstr, Color.white, TextureMgr.AlignOPT.LEFT_MID, 0);	
	}
	public override void ClickAction ()
	{
		base.ClickAction ();

		RunEvent(this, mArgs);
	}
}
