/*
 * Player level panel of the play shop. It shows the level, the exp against what the level needs,
 * and a progress bar. Below the maximum level, it offers to buy exp through a child button or a
 * touch on the panel. Update hides the button once the maximum level is reached.
 */
using gs;
using UnityEngine;
using NetMessage;

public class UI_PlayShopMyInfo : GuiControl
{
	private UI_PlayShopMyInfoBuyBtn buyBtn;

	public UI_PlayShopMyInfo(GuiControl parent, TextureMgr.AlignOPT alignOpt, float marginx, float marginy)
	{
		OriginalInfo rect = TextureMgr.AdjRect(parent, alignOpt, marginx, marginy, 205f, 94f);
		Init(parent, rect);
		if (Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo.level < Singleton<CLevelData>.Instance.MAX_LEVEL)
		{
			// The button is created only below the maximum level. It is never recreated later,
			// only hidden.
			buyBtn = new UI_PlayShopMyInfoBuyBtn(this, TextureMgr.AlignOPT.LEFT_TOP, 107f, -4f);
		}
	}

	public override void Update(int timeElapsed)
	{
		if (buyBtn != null && Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo.level >= Singleton<CLevelData>.Instance.MAX_LEVEL)
		{
			buyBtn.Hide();
		}
		base.Update(timeElapsed);
	}

	public override void Draw(Material mat)
	{
		float scale = TextureMgr.Instance.SCALE;
		string text = string.Format("{0}{1}", Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_136", false), Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo.level);
		TextureMgr.Instance.DrawFont("font55_Main", mRect.x + 0f * scale, mRect.y + 0f * scale, text, Color.white, TextureMgr.AlignOPT.LEFT_TOP, 2, 0.8f, true, -1, true, false, eLANGUAGE_CODE.LANGUAGE_CODE_NUM);
		string text2 = string.Format("###4{0}###4/{1}", Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo.exp, Singleton<CLevelData>.Instance.NeedExp);
		TextureMgr.Instance.DrawFont("font20_Main", mRect.x + 0f * scale, mRect.y + 43f * scale, text2, Color.white, TextureMgr.AlignOPT.LEFT_TOP, 2, 1f, true, -1, true, false, eLANGUAGE_CODE.LANGUAGE_CODE_NUM);
		TextureMgr.Instance.DrawSolidRect(mRect.x + 0f * scale, mRect.y + 64f * scale, mRect.x + 160f * scale, mRect.y + 72f * scale, Color.white);
		// The bar fills in proportion to exp over needed exp on a 160-unit track. For example, 300
		// of 1200 exp gives 40 units.
		float num = 160f * ((float)Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo.exp / (float)Singleton<CLevelData>.Instance.NeedExp);
		TextureMgr.Instance.DrawSolidRect(mRect.x + 0f * scale, mRect.y + 64f * scale, mRect.x + num * scale, mRect.y + 72f * scale, gsColor.Orange);
		base.Draw(mat);
	}

	public override bool onTouchUp_1(Vector2 position)
	{
		// A touch anywhere on the panel also buys exp, but only below the maximum level.
		if (Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo.level < Singleton<CLevelData>.Instance.MAX_LEVEL)
		{
			Singleton<PlayShopMgr>.Instance.BuyExp();
		}
		return base.onTouchUp_1(position);
	}
}
public class UI_PlayShopMyInfoBuyBtn : Gui2ImgBtn
{
	public UI_PlayShopMyInfoBuyBtn(GuiControl parent, TextureMgr.AlignOPT alignOpt, float marginx, float marginy) : base(parent, "ios_btn_info_cash+_normal", "ios_btn_info_cash+_click", alignOpt, marginx, marginy, ConstEHeader.EHTYPE.EM_BTN_COMMON_1, 1f)
	{
	}

	public override void ClickAction()
	{
		Singleton<PlayShopMgr>.Instance.BuyExp();
		base.ClickAction();
	}
}
