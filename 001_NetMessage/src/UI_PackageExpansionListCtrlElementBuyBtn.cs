using UnityEngine;

/// <summary>
/// The buy button of a package shop row: the goods (priced in game money, with its money's icon
/// and its price before the sale) or the in-app product (priced in the store's currency) it sells.
/// Subclasses draw the price and open the purchase box.
/// </summary>
public class UI_PackageExpansionListCtrlElementBuyBtn : Gui2ImgBtn
{
    protected GoodsBase mGoodsBase;
    protected InAppData mInAppData;
    protected bool mInApp;
    protected string mStrPrice = string.Empty;
    protected string mStrPreSalePrice = string.Empty;
    protected TexInfo mCurrencyIcon;

    public UI_PackageExpansionListCtrlElementBuyBtn(GuiControl parent, string aImgName, string aClickedImgName, GoodsBase aGoods, TextureMgr.AlignOPT aAlignOpt, float aMarginx, float aMarginy, float aScale = 1f)
        : base(parent, aImgName, aClickedImgName, aAlignOpt, aMarginx, aMarginy, ConstEHeader.EHTYPE.GUI_EVENT_NONE, aScale)
    {
        mInApp = false;
        mGoodsBase = aGoods;
        if (aGoods != null)
        {
            mStrPrice = string.Format("{0:n0}", Singleton<GoodsManager>.Instance.GetPrice(aGoods));
            mStrPreSalePrice = string.Format("{0:n0}", aGoods.m_nSalePrePrice);
            mCurrencyIcon = aGoods.m_ePriceType == gs.PRICE_TYPE.PRICE_TYPE_CASH
                ? CUtil.GetMoneyTex(NetMessage.eMONEY_TYPE.MONEY_STAR) : CUtil.GetMoneyTex(NetMessage.eMONEY_TYPE.MONEY_GOLD);
        }
    }

    public UI_PackageExpansionListCtrlElementBuyBtn(GuiControl parent, string aImgName, string aClickedImgName, InAppData aInAppData, TextureMgr.AlignOPT aAlignOpt, float aMarginx, float aMarginy, float aScale = 1f)
        : base(parent, aImgName, aClickedImgName, aAlignOpt, aMarginx, aMarginy, ConstEHeader.EHTYPE.GUI_EVENT_NONE, aScale)
    {
        mInApp = true;
        mInAppData = aInAppData;
        if (aInAppData != null)
        {
            Singleton<InAppManager>.Instance.GetPrice(aInAppData, out mStrPrice, out mStrPreSalePrice);
        }
    }
}
