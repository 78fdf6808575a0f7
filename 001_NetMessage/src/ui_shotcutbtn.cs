/*
 * Draws a shortcut button with an icon at the left, its title in large font and a fixed localized
 * subtitle beneath, with offsets scaled by TextureMgr.SCALE. A click calls the base action, then
 * raises the stored argument string through RunEvent.
 */
using UnityEngine;
public class UI_ShotCutBtn : Gui2ImgBtn
{
	#region member variables
	string		mArgs;
	TexInfo		mIconInfo;
	
	string		mTitle;
	#endregion
	
	
	
	public UI_ShotCutBtn(GuiControl parent, string imgName, string downImage, TextureMgr.AlignOPT alignOpt, float marginx, float marginy, ConstEHeader.EHTYPE eType, string args, string iconName, string title)
		:base(parent, imgName, downImage, alignOpt, marginx, marginy, eType)
	{
		mArgs = args;
		mIconInfo = TaiManager.Instance.GetInfo(iconName);
		mTitle = title;
	}
	
	public override void Draw (Material mat)
	{
		base.Draw (mat);
		
		// The x offsets 30, 115 and 120 are multiplied by SCALE so the layout keeps the same
		// proportions as the screen scale changes.
		TextureMgr.Instance.DrawInfo(mIconInfo, mRect.x + 30*TextureMgr.Instance.SCALE, mRect.y + mRect.height*0.5f, TextureMgr.AlignOPT.LEFT_MID);
		TextureMgr.Instance.DrawFont("font55", mRect.x + 115*TextureMgr.Instance.SCALE, mRect.y + mRect.height*0.45f, mTitle, Color.black, TextureMgr.AlignOPT.LEFT_MID, 0, 0.7f);
		TextureMgr.Instance.DrawFont("font30", mRect.x + 120*TextureMgr.Instance.SCALE, mRect.y + mRect.height*0.65f, Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_203", false), new Color(0,0,0,0.5f), TextureMgr.AlignOPT.LEFT_MID, 0, 0.8f);
	}
	
	public override void ClickAction ()
	{
		base.ClickAction ();

		RunEvent(this, mArgs);
	}
}
