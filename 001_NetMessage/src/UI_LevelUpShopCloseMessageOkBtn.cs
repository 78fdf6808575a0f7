/*
 * OK button of the close confirmation: it draws its own image and label without the base drawing,
 * and a click closes the box and then the level-up shop.
 */
using UnityEngine;

public class UI_LevelUpShopCloseMessageOkBtn : Gui2ImgBtn 
{
	public UI_LevelUpShopCloseMessageOkBtn(GuiControl parent, TextureMgr.AlignOPT alignOpt, float marginx, float marginy) 
		: base(parent, "ios_btn_popup_01_normal", "ios_btn_popup_01_click", alignOpt, marginx, marginy, ConstEHeader.EHTYPE.LOBBY, 1f)
	{
	}
	
	public override void ClickAction ()
	{
		// 레벨업 숍 완전 종료
		base.ClickAction ();
		mParentControl.Destroy(false);
		// The shop may already be gone, so it is destroyed only while LevelUpShopManager still
		// holds one.
		if (Singleton<LevelUpShopManager>.Instance.mLevelUpShop != null)
		{
			Singleton<LevelUpShopManager>.Instance.mLevelUpShop.Destroy(false);
		}
	}

	public override void Draw (Material mat)
	{
		TexInfo info = GetImgName();
		TextureMgr.Instance.DrawInfo(info, new Vector2(mRect.x + mRect.width * 0.5f, mRect.y + mRect.height * 0.5f), new Vector2(mImgScale, mImgScale), new Color(1f, 1f, 1f, mAlpha), TextureMgr.AlignOPT.CENTER_MID);
		TextureMgr.Instance.DrawFont("font30", mRect.x + mRect.width * 0.5f, mRect.y + mRect.height * 0.5f, Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_72", false), Color.black, TextureMgr.AlignOPT.CENTER_MID, 0, 0.85f, true, -1, true);
	}
}
