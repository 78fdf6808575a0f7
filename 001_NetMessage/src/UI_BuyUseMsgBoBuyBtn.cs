/*
 * A buy button that sends a click with no error to one of four purchases. It uses a limited-stock
 * package request when the shop ID has limited package data, a package buy for life goods or
 * packages, a use-item buy with the money type, or an in-app store purchase when built from in-app
 * data.
 */
using gs;
using UnityEngine;

public class UI_BuyUseMsgBoBuyBtn : UI_BuyPriceBuyBtn
{
	private int m_nShopID;

	public UI_BuyUseMsgBoBuyBtn(GuiControl parent, string imgName, string downImage, string btnText, string fontName, Color color, TextureMgr.AlignOPT alignOpt, float marginx, float marginy, GoodsBase kGoods) : base(parent, imgName, downImage, btnText, fontName, color, alignOpt, marginx, marginy, kGoods)
	{
		this.m_nShopID = kGoods.m_iGoodsID;
	}

	public UI_BuyUseMsgBoBuyBtn(GuiControl parent, string imgName, string downImage, string btnText, string fontName, Color color, TextureMgr.AlignOPT alignOpt, float marginx, float marginy, InAppData aInAppData) : base(parent, imgName, downImage, btnText, fontName, color, alignOpt, marginx, marginy, aInAppData)
	{
		this.m_nShopID = aInAppData._nShopId;
		// Setting the goods to null marks the in-app path, so ClickAction ends in
		// InAppManager.BuyItem.
		this.mGoods = null;
	}

	public override void ClickAction()
	{
		base.ClickAction();
		if (this.mErrorType == eErrorType.eErrorType_NONE)
		{
			// The limited-stock check comes first, so it takes priority even for goods that are
			// packages.
			if (Singleton<PackageExpansionManager>.Instance.GetLimitedPackageExpansionData(this.m_nShopID) != null)
			{
				Singleton<CNetwork>.Instance.GAME_REQ_PACKAGE_LIMIT_STOCK(this.m_nShopID);
			}
			else if (this.mGoods != null)
			{
				if (this.mGoods.m_eBuyCategory == BUY_CATEGORY_TYPE.TYPE_LIFE || this.mGoods.m_bPackage)
				{
					Singleton<CNetwork>.Instance.GAME_REQ_PACKAGE_BUY(this.mGoods.m_iGoodsID);
				}
				else
				{
					Singleton<CNetwork>.Instance.GAME_REQ_USE_BUY(this.mGoods.m_iGoodsID, (byte)this.mMoneyType);
				}
			}
			else
			{
				Singleton<InAppManager>.Instance.BuyItem(this.m_nShopID, false);
			}
		}
	}
}
