/*
 * Buy button on one link package slot, built from either a goods item or an in-app product
 * together with the slot's link level. It records once whether the remaining buy count is used up.
 * It draws price text according to the item source, the level and the sale state. On click it
 * opens the matching purchase dialog, but only for the active level while buys remain.
 */
using UnityEngine;

public class UI_LinkPackShopListCtrlElementBuyBtn : UI_PackageExpansionListCtrlElementBuyBtn
{
     TexInfo mSaleLine = TaiManager.Instance.GetInfo("NoticeItem_buy_complete_btn_01_line");
     bool mOverReset = false;
     bool mIsLuckyPack = false;

     private int mLinkLevel = 0;

     public UI_LinkPackShopListCtrlElementBuyBtn(GuiControl parent, string aImgName, string aClickedImgeName, GoodsBase aGoods, TextureMgr.AlignOPT aAlignOpt, float aMarginx, float aMarginy, int aLinkLevel, bool aIsLuckyPack, float aScale = 1f) : base(parent, aImgName, aClickedImgeName, aGoods, aAlignOpt, aMarginx, aMarginy ,aScale)
     {
         mLinkLevel = aLinkLevel;
         mIsLuckyPack = aIsLuckyPack;

         // Captured once at construction, so a later change in the remaining count is not seen
         // until the button is rebuilt.
         mOverReset = (Singleton<PackageExpansionManager>.Instance.m_nLinkRemainCount <= 0);
     }

     public UI_LinkPackShopListCtrlElementBuyBtn(GuiControl parent, string aImgName, string aClickedImgeName, InAppData aInAppData, TextureMgr.AlignOPT aAlignOpt, float aMarginx, float aMarginy, int aLinkLevel, bool aIsLuckyPack, float aScale = 1f) :
         base (parent, aImgName, aClickedImgeName, aInAppData, aAlignOpt, aMarginx, aMarginy,aScale)
     {
         mLinkLevel = aLinkLevel;
         mIsLuckyPack = aIsLuckyPack;

         mOverReset = (Singleton<PackageExpansionManager>.Instance.m_nLinkRemainCount <= 0);
     }
	
	public override void Draw(Material mat) 
	{
		base.Draw(mat);
		
		if(mInApp)
		{
			// In-app prices are drawn in the language the store reports rather than the UI
			// default.
			NetMessage.eLANGUAGE_CODE shopLanguage = Singleton<InAppManager>.Instance.CurrentCodeToLanguage(true);
			TextureMgr.Instance.DrawFont("font20", mRect.center.x, mRect.center.y, mStrPrice, new Color(0, 0, 0, 1.0f), TextureMgr.AlignOPT.CENTER_MID,0,1.0f,true,-1,true,false,shopLanguage);
		}
		else if(null != mGoodsBase)
		{
            // Levels already passed show a fixed localized label instead of a price. Once the buy
            // count is used up, they fall through to the sale or plain price branches below.
            if(mLinkLevel < Singleton<PackageExpansionManager>.Instance.m_nLinkShopActiveLevel
                && !mOverReset)
            {
                TextureMgr.Instance.DrawFont("font20", mRect.center.x, mRect.center.y, Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_164"), new Color(0, 0, 0, 1.0f), TextureMgr.AlignOPT.CENTER_MID);
            }
            //할인  (maxSale, 50 , 30 gray)
            //미존재, 컨티뉴 단방향.
            else if (mGoodsBase.m_bLimitSale || mGoodsBase.m_bSaleItem)
            {
                // In the sale layout the old price sits on the left at 0.7 scale with the line
                // image drawn across it, and the current price sits on the right.
                TextureMgr.Instance.DrawFont("font20", mRect.center.x + -63.0f * SCALE, mRect.center.y, mStrPreSalePrice, new Color(0, 0, 0, 1.0f), TextureMgr.AlignOPT.CENTER_MID, 0, 0.7f);
                TextureMgr.Instance.DrawFont("font20", mRect.center.x + 85.0f * SCALE, mRect.center.y, mStrPrice, new Color(0, 0, 0, 1.0f), TextureMgr.AlignOPT.CENTER_MID, 0, 1.0f);
                TextureMgr.Instance.DrawInfo(this.mSaleLine, new Vector2(mRect.center.x + (-62.0f * SCALE), mRect.center.y), new Vector2(0.85f, 1.0f), Color.black, TextureMgr.AlignOPT.CENTER_MID);
            }
            else
            {
                // Non-sale goods draw the currency icon to the left of a centred price.
                TextureMgr.Instance.DrawInfo(this.mCurrencyIcon, new Vector2(mRect.center.x + (-70.0f * SCALE), mRect.center.y), new Vector2(1.0f, 1.0f), Color.white, TextureMgr.AlignOPT.CENTER_MID);
                TextureMgr.Instance.DrawFont("font20", mRect.center.x, mRect.center.y, mStrPrice, new Color(0, 0, 0, 1.0f), TextureMgr.AlignOPT.CENTER_MID, 0, 1.0f);                
            }
		}
        
    }

    public override void ClickAction()
    {
         // Clicks on any level other than the active one, or after the buy count is used up,
         // return early, so base.ClickAction is not reached either.
         if (mLinkLevel != Singleton<PackageExpansionManager>.Instance.m_nLinkShopActiveLevel)
            return;

         if (mOverReset)
             return;

        //오픈.
        OpenPurchaseBox();

        base.ClickAction();
    }

    public void OpenPurchaseBox()
    {
        //구매메시지 창
		if(mInApp)
		{
			// A missing in-app record only writes a log line and opens nothing.
			if(mInAppData != null)
			{
                new UI_BuyUsePakageMsgBox(mInAppData, false, mIsLuckyPack);
			}
			else
			{
				Singleton<LogManager>.Instance.Log("mInAppData is null.");
			}
		}
		else
		{
			if(null != mGoodsBase)
			{
				// The shop action manager is given the goods before the package UI is created for
				// them.
				GolfShopActionMgr.Instance.Goods = mGoodsBase;
                UIManager.Instance.CreatePackageUI(mGoodsBase, false);
			}
			else
			{
				Singleton<LogManager>.Instance.Log("mGoodsBase is null.");
			}
		}
    }
}
