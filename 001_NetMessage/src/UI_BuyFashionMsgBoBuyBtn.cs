using gs;
using UnityEngine;

/// <summary>
/// Sends the fashion set's buy only when there is no error: a set is bought as a package, whose answer gives its
/// fashion (CNetwork.OnGameAnsPackageBuy).
/// </summary>
public class UI_BuyFashionMsgBoBuyBtn : UI_BuyPriceBuyBtn
{
	public UI_BuyFashionMsgBoBuyBtn(GuiControl parent, string imgName, string downImage, string btnText, string fontName, Color color, TextureMgr.AlignOPT alignOpt, float marginx, float marginy, GoodsBase kGoods) : base(parent, imgName, downImage, btnText, fontName, color, alignOpt, marginx, marginy, kGoods)
	{
	}

	public override void ClickAction()
	{
		base.ClickAction();
		if (this.mErrorType == eErrorType.eErrorType_NONE)
		{
			Singleton<CNetwork>.Instance.GAME_REQ_PACKAGE_BUY(this.mGoods.m_iGoodsID);
		}
	}
}
