/*
 * Button showing the player's star and GP totals; tapping it opens the in-app shop at its best
 * category.
 */
using gs;
using UnityEngine;
using NetMessage;

public class UI_PlayShopMoneyBtn : Gui2ImgBtn
{
	public UI_PlayShopMoneyBtn(GuiControl parent, TextureMgr.AlignOPT alignOpt, float marginx, float marginy) : base(parent, "ios_img_quickshop_stargpbg", "ios_img_quickshop_stargpbg", alignOpt, marginx, marginy, ConstEHeader.EHTYPE.EM_BTN_COMMON_1, 1f)
	{
	}

	public override bool onTap_1(Vector2 position)
	{
		Singleton<InAppManager>.Instance.InAppOpen(InAppData.eCategory.CATEGORY_BEST, 0, true);
		return true;
	}

	public override void Draw(Material mat)
	{
		float scale = TextureMgr.Instance.SCALE;
		base.Draw(mat);
		// Free and paid stars are shown as one total. For example, 120 and 30 show 150,
		// right-aligned at x 164.
		TextureMgr.Instance.DrawFont("font30_Main", mRect.x + 164f * scale, mRect.y + 10f * scale, (Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo.star + Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo.paidStar).ToString(), gsColor.Orange, TextureMgr.AlignOPT.RIGHT_TOP, 2, 0.9f, true, -1, true, false, eLANGUAGE_CODE.LANGUAGE_CODE_NUM);
		TextureMgr.Instance.DrawFont("font30_Main", mRect.x + 164f * scale, mRect.y + 48f * scale, (Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo.gpMoney + Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo.paidGpMoney).ToString(), Color.white, TextureMgr.AlignOPT.RIGHT_TOP, 2, 0.9f, true, -1, true, false, eLANGUAGE_CODE.LANGUAGE_CODE_NUM);
	}
}
