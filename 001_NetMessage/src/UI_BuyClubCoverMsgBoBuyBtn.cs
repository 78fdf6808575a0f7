/*
 * A button for buying a cover. On click it runs the base price-button error handling, and only if
 * no error was set does it send the cover purchase request with the goods ID and money type byte.
 */
using gs;
using UnityEngine;

public class UI_BuyClubCoverMsgBoBuyBtn : UI_BuyPriceBuyBtn
{
	public UI_BuyClubCoverMsgBoBuyBtn(GuiControl parent, string imgName, string downImage, string btnText, string fontName, Color color, TextureMgr.AlignOPT alignOpt, float marginx, float marginy, GoodsBase kGoods) : base(parent, imgName, downImage, btnText, fontName, color, alignOpt, marginx, marginy, kGoods)
	{
	}

	public override void ClickAction()
	{
		base.ClickAction();
		if (this.mErrorType == eErrorType.eErrorType_NONE)
		{
			Singleton<CNetwork>.Instance.GAME_REQ_CORVER_BUY(this.mGoods.m_iGoodsID, (byte)this.mMoneyType);
		}
	}
}
