/*
 * Works like the cover button. After the base error handling, a click with no pending error sends
 * the club purchase request with the goods ID and the money type narrowed to a byte.
 */
using gs;
using UnityEngine;

public class UI_BuyClubMsgBoBuyBtn : UI_BuyPriceBuyBtn
{
	public UI_BuyClubMsgBoBuyBtn(GuiControl parent, string imgName, string downImage, string btnText, string fontName, Color color, TextureMgr.AlignOPT alignOpt, float marginx, float marginy, GoodsBase kGoods) : base(parent, imgName, downImage, btnText, fontName, color, alignOpt, marginx, marginy, kGoods)
	{
	}

	public override void ClickAction()
	{
		base.ClickAction();
		if (this.mErrorType == eErrorType.eErrorType_NONE)
		{
			Singleton<CNetwork>.Instance.GAME_REQ_CLUB_BUY(this.mGoods.m_iGoodsID, (byte)this.mMoneyType);
		}
	}
}
