/*
 * A buy button for miscellaneous goods that can add a confirmation step. With no error and the
 * confirm flag set, a click opens an OK/Cancel window built with this button and skips the base
 * click handling. Otherwise it runs the base checks and sends the buy request directly.
 */
using gs;
using UnityEngine;

public class UI_BuyEtcMsgBoBuyBtn : UI_BuyPriceBuyBtn
{
	protected bool m_bAdditionalOkCancel;

	public UI_BuyEtcMsgBoBuyBtn(GuiControl parent, string imgName, string downImage, string btnText, string fontName, Color color, TextureMgr.AlignOPT alignOpt, float marginx, float marginy, GoodsBase kGoods, bool showsaleinfo = false, bool additionalokcancel = false) : base(parent, imgName, downImage, btnText, fontName, color, alignOpt, marginx, marginy, kGoods)
	{
		this.m_bShowSaleInfo = showsaleinfo;
		this.m_bAdditionalOkCancel = additionalokcancel;
	}

	public override void ClickAction()
	{
		if (this.mErrorType == eErrorType.eErrorType_NONE && this.m_bAdditionalOkCancel)
		{
			new UI_BuyEtcMsgBoBuyOKCancelWindow(this, Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_1021", false));
		}
		else
		{
			base.ClickAction();
			if (this.mErrorType == eErrorType.eErrorType_NONE)
			{
				Singleton<CNetwork>.Instance.GAME_REQ_ETC_BUY(this.mGoods.m_iGoodsID);
			}
		}
	}

	/// <summary>
	/// Sends the buy without running the base click checks again, then destroys the parent control.
	/// </summary>
	public void onOkClicked()
	{
		Singleton<CNetwork>.Instance.GAME_REQ_ETC_BUY(this.mGoods.m_iGoodsID);
		this.mParentControl.Destroy(false);
	}
}
