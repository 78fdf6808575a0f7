/*
 * One slot in the link package row. Either constructor resolves the slot's link level from the
 * package manager's expansion data and loads its background, lock, arrow and icon textures. It
 * sizes itself to the background and adds a buy button and a chance-info button. The button image
 * names depend on how the level compares with the manager's active level and on whether the
 * remaining buy count is used up. Each frame Update checks whether this is the parent's last
 * child, and Draw uses the same level comparison to pick active, passed or locked art, adds an
 * arrow toward the next slot, and shows an optional lucky pack badge.
 */
using UnityEngine;

public class UI_LinkPackShopListCtrlElement : GuiControl
{
    //이름
    string mItemName;
    GoodsBase kGoods;
    //List btn across
    TexInfo mItemListBtn;
    TexInfo mBG;
    //Icon
    TexInfo mIconImg;
    TexInfo mBonusBG;
    TexInfo mBGDisable;
    TexInfo mBGLock;
    //ㄴ 블럭 남은곳 버튼
    TexInfo mArrow;
    TexInfo mArrowPrevious;
    //시즌값.
    float mRate;
    Color mBonusColor = Color.white;
    string mBonusValue = string.Empty;
    Color mItemNameColor;
    bool mBigBG = true;
    bool mInApp = false;
    //마지막 element라면 우측에 화살표 생략.
    bool mIsLastElement = false;

    bool mIsLuckyPack = false;
    TexInfo mLuckyIcon;

    /// <summary>
    /// True when the manager's remaining link buy count is 0 or less at construction. It greys the
    /// slot, adds the lock overlay and forces the unbuyable button images.
    /// </summary>
    bool mOverReset = false;
    /// <summary>
    /// Sell level of this slot's package. It stays 0 when no expansion data is found, which puts
    /// the slot below any active level of 1 or more, so it draws as already passed.
    /// </summary>
    int mLinkLevel = 0;
   
    public UI_LinkPackShopListCtrlElement(GuiControl parent, TextureMgr.AlignOPT alignOpt, GoodsBase aGoods, bool aIsLuckyPack = false)
    {
        mOverReset = (Singleton<PackageExpansionManager>.Instance.m_nLinkRemainCount <= 0);
        //인앱 아님.
        mIsLuckyPack = aIsLuckyPack;
        mLuckyIcon = TaiManager.Instance.GetInfo("limit_luckypack_info_list_img");

        //Out Group Level Check 해서 Lock처리.
        //Level.
        mInApp = false;
        // Goods slots look up their level by the goods ID.
        PackageExpansionData aExpansionData = Singleton<PackageExpansionManager>.Instance.GetLinkPackageExpansionData(aGoods.m_iGoodsID);
        if (aExpansionData != null)
        {
            mLinkLevel = aExpansionData.m_btSellLevel;
        }

        mBG = TaiManager.Instance.GetInfo("upgrade_buy_slot01");     
        mBGDisable = TaiManager.Instance.GetInfo("upgrade_buy_slot02");
        mBGLock = TaiManager.Instance.GetInfo("upgrade_buy_slot02_lock");

        mArrow = TaiManager.Instance.GetInfo("upgrade_next_01");
        mArrowPrevious = TaiManager.Instance.GetInfo("upgrade_next_02");

        //window_slot_base_xx 이미지를 마진 -32없이 출력.!
        OriginalInfo Rt = TextureMgr.AdjRect(parent.ControlRt, alignOpt, 0.0f, 0.0f, mBG.Width, mBG.Height);
        Init(parent, Rt);

        string name = gs.gsString.GetItemTextureName(aGoods.m_Item);
        mIconImg = TaiManager.Instance.GetInfo(name);

        //설명 텍스트
        mItemName = Singleton<LocalizedMgr>.Instance.GetLocalText(aGoods.m_Item.m_strName);
        // This name colour is used only for the active slot with buys left. Every other state
        // draws the name grey.
        mItemNameColor = new Color((75.0f / 255.0f), (32.0f / 255.0f), (  0.0f / 255.0f), 1.0f);

        //button====================
        //구매 버튼 및 개임

        string strEnterBtnImageName = "upgrade_btn_buy03_off";   
        string strEnterBtnClickedImageName = "upgrade_btn_buy03_off";      
        
        //재화
        //미존재, 컨티뉴 단방향.
        if (aGoods.m_bLimitSale || aGoods.m_bSaleItem)
        {
            if (aGoods.m_ePriceType == gs.PRICE_TYPE.GOLDBAR)
            {
                if (mLinkLevel == Singleton<PackageExpansionManager>.Instance.m_nLinkShopActiveLevel)
                {                 
                    strEnterBtnImageName = "upgrade_btn_buy01_off";
                    strEnterBtnClickedImageName = "upgrade_btn_buy01_on";
                }
                else if (mLinkLevel < Singleton<PackageExpansionManager>.Instance.m_nLinkShopActiveLevel)
                {                   
                    strEnterBtnImageName = "upgrade_btn_buy04";
                    strEnterBtnClickedImageName = "upgrade_btn_buy04";
                }
                else
                {
                    strEnterBtnImageName = "upgrade_btn_buy05";
                    strEnterBtnClickedImageName = "upgrade_btn_buy05";
                }

                // Applied after the level choice, so a used-up buy count overrides even the active
                // level with the later-level image.
                if (mOverReset)
                {
                    strEnterBtnImageName = "upgrade_btn_buy05";
                    strEnterBtnClickedImageName = "upgrade_btn_buy05";
                }
            }
            else 
            {
                if (mLinkLevel == Singleton<PackageExpansionManager>.Instance.m_nLinkShopActiveLevel)
                {                   
                    strEnterBtnImageName = "upgrade_btn_buy02_off";
                    strEnterBtnClickedImageName = "upgrade_btn_buy02_on";
                }
                else if (mLinkLevel < Singleton<PackageExpansionManager>.Instance.m_nLinkShopActiveLevel)
                {                    
                    strEnterBtnImageName = "upgrade_btn_buy04";
                    strEnterBtnClickedImageName = "upgrade_btn_buy04";
                }
                else
                {
                    strEnterBtnImageName = "upgrade_btn_buy06";
                    strEnterBtnClickedImageName = "upgrade_btn_buy06";
                }

                if (mOverReset)
                {
                    strEnterBtnImageName = "upgrade_btn_buy06";
                    strEnterBtnClickedImageName = "upgrade_btn_buy06";
                }
            }
        }
        else
        {
            // Non-sale goods use buy03_off for both pressed states on the active level with buys
            // left, and buy04 everywhere else.
            if (mLinkLevel == Singleton<PackageExpansionManager>.Instance.m_nLinkShopActiveLevel
                && !mOverReset)
            {                
                strEnterBtnImageName = "upgrade_btn_buy03_off";
                strEnterBtnClickedImageName = "upgrade_btn_buy03_off";
            }
            else 
            {                
                strEnterBtnImageName = "upgrade_btn_buy04";
                strEnterBtnClickedImageName = "upgrade_btn_buy04";
            }
        }

        // Both child buttons receive the same level and lucky flag. The buy button is centred with
        // a y margin of 110, and the chance-info button sits at the top right at 0.7 scale.
        new UI_LinkPackShopListCtrlElementBuyBtn(this, strEnterBtnImageName, strEnterBtnClickedImageName, aGoods, TextureMgr.AlignOPT.CENTER_MID, 0.0f, 110.0f, mLinkLevel, mIsLuckyPack, 1.0f);
        new UI_LinkPackShopListCtrlElementChanceInfo(this, "ios_btn_chance_info_normal", "ios_btn_chance_info_click", aGoods, TextureMgr.AlignOPT.RIGHT_TOP, 10.0f, 10.0f, mLinkLevel, mIsLuckyPack, 0.7f);
    }

    public UI_LinkPackShopListCtrlElement(GuiControl parent, TextureMgr.AlignOPT alignOpt, InAppData aInAppGoods, bool aIsLuckyPack = false)
    {
        // Same snapshot as the goods constructor, taken when this in-app slot is built.
        mOverReset = (Singleton<PackageExpansionManager>.Instance.m_nLinkRemainCount <= 0);

        mIsLuckyPack = aIsLuckyPack;
        mLuckyIcon = TaiManager.Instance.GetInfo("limit_luckypack_info_list_img");

        //Out Group Level Check 해서 Lock처리.
        //Level.
        mInApp = true;
        // In-app slots look up their level by the in-app shop ID.
        PackageExpansionData aExpansionData = Singleton<PackageExpansionManager>.Instance.GetLinkPackageExpansionData(aInAppGoods._nShopId);
        if (aExpansionData != null)
        {
            mLinkLevel = aExpansionData.m_btSellLevel;
        }

        mBG = TaiManager.Instance.GetInfo("upgrade_buy_slot01");
        mBGDisable = TaiManager.Instance.GetInfo("upgrade_buy_slot02");
        mBGLock = TaiManager.Instance.GetInfo("upgrade_buy_slot02_lock");

        mArrow = TaiManager.Instance.GetInfo("upgrade_next_01");
        mArrowPrevious = TaiManager.Instance.GetInfo("upgrade_next_02");

        //window_slot_base_xx 이미지를 마진 -32없이 출력.!
        OriginalInfo Rt = TextureMgr.AdjRect(parent.ControlRt, alignOpt, 0.0f, 0.0f, mBG.Width, mBG.Height);       
        Init(parent, Rt);

        string name = gs.gsString.GetItemTextureName(aInAppGoods._nItemId);
        mIconImg = TaiManager.Instance.GetInfo(name);

        //설명 텍스트
        aExpansionData = Singleton<PackageExpansionManager>.Instance.GetLinkPackageExpansionData(aInAppGoods._nShopId);

        string strNameKey = string.Empty;

        if (aExpansionData != null)
            strNameKey = aExpansionData.m_strNameKey;

        mItemName = Singleton<LocalizedMgr>.Instance.GetLocalText(strNameKey);

        mItemNameColor = new Color((75.0f / 255.0f), (32.0f / 255.0f), (0.0f / 255.0f), 1.0f);

         //button====================
        //구매 버튼 및 개임

        string strEnterBtnImageName = null;
        string strEnterBtnClickedImageName = null;
        
        //재화
        //미존재, 컨티뉴 단방향.
        if (mLinkLevel == Singleton<PackageExpansionManager>.Instance.m_nLinkShopActiveLevel
            && !mOverReset)
        {
            strEnterBtnImageName = "upgrade_btn_buy03_off";
            strEnterBtnClickedImageName = "upgrade_btn_buy03_on";
        }
        else
        {
            strEnterBtnImageName = "upgrade_btn_buy04";
            strEnterBtnClickedImageName = "upgrade_btn_buy04";
        }

        new UI_LinkPackShopListCtrlElementBuyBtn(this, strEnterBtnImageName, strEnterBtnClickedImageName, aInAppGoods, TextureMgr.AlignOPT.CENTER_MID, 0.0f, 110.0f, mLinkLevel, mIsLuckyPack, 1.0f);
        new UI_LinkPackShopListCtrlElementChanceInfo(this, "ios_btn_chance_info_normal", "ios_btn_chance_info_click", aInAppGoods, TextureMgr.AlignOPT.RIGHT_TOP, 10.0f, 10.0f, mLinkLevel, mIsLuckyPack, 0.7f);
    } 

    public override void Update(int timeElapsed)
    {      
        //마지막이라면 화살표.
        mIsLastElement = (Parent.GetLastChildControl() == this);

        base.Update(timeElapsed);
    }

    public override void Draw(Material mat)
    {
        // The full background is used only for the active level with buys left. Passed, later and
        // used-up slots all use the disabled background.
        if(mLinkLevel ==  Singleton<PackageExpansionManager>.Instance.m_nLinkShopActiveLevel
            && !mOverReset)
            TextureMgr.Instance.DrawInfo(this.mBG, new Vector2(mRect.x, mRect.y), new Vector2(1.0f, 1.0f), Color.white, TextureMgr.AlignOPT.LEFT_TOP);
         else
            TextureMgr.Instance.DrawInfo(this.mBGDisable, new Vector2(mRect.x, mRect.y), new Vector2(1.0f, 1.0f), Color.white, TextureMgr.AlignOPT.LEFT_TOP);


        //여기서 그림.
        TextureMgr.Instance.DrawInfo(mIconImg, new Vector2(mRect.center.x, mRect.center.y + (-90.0f * SCALE)), new Vector2(1.2f, 1.2f), Color.white, TextureMgr.AlignOPT.CENTER_MID);

        // Later levels get a grey name and the lock overlay. Passed levels get a grey name, with
        // the lock only when the buy count is used up, and that condition also locks the active
        // slot. For example, with active level 3 and buys left, level 4 is locked, level 2 is grey
        // without a lock, and level 3 uses the active name colour.
        if (mLinkLevel > Singleton<PackageExpansionManager>.Instance.m_nLinkShopActiveLevel
            && !mOverReset)
        {
            TextureMgr.Instance.DrawFont("font20", mRect.center.x, mRect.center.y + 20.0f * SCALE, mItemName, new Color(0.5f, 0.5f, 0.5f, 1.0f), TextureMgr.AlignOPT.CENTER_MID, 1);
            TextureMgr.Instance.DrawInfo(this.mBGLock, new Vector2(mRect.x, mRect.y), new Vector2(1.0f, 1.0f), Color.white, TextureMgr.AlignOPT.LEFT_TOP);
        }
        else if (mLinkLevel < Singleton<PackageExpansionManager>.Instance.m_nLinkShopActiveLevel
            || mOverReset)
        {
            TextureMgr.Instance.DrawFont("font20", mRect.center.x, mRect.center.y + 20.0f * SCALE, mItemName, new Color(0.5f, 0.5f, 0.5f, 1.0f), TextureMgr.AlignOPT.CENTER_MID, 1);

            if(mOverReset)
                TextureMgr.Instance.DrawInfo(this.mBGLock, new Vector2(mRect.x, mRect.y), new Vector2(1.0f, 1.0f), Color.white, TextureMgr.AlignOPT.LEFT_TOP);

        }
        else
        {
            TextureMgr.Instance.DrawFont("font20", mRect.center.x, mRect.center.y + 20.0f * SCALE, mItemName, mItemNameColor, TextureMgr.AlignOPT.CENTER_MID, 1);
        }

		//=================================================
		if (!mIsLastElement)
		{
            // The arrow toward the next slot sits 50 scaled units past the right edge. It uses the
            // highlight image only on the active slot with buys left.
            if (mLinkLevel == Singleton<PackageExpansionManager>.Instance.m_nLinkShopActiveLevel
                && !mOverReset)
                TextureMgr.Instance.DrawInfo(this.mArrow, new Vector2(mRect.xMax +  50.0f * SCALE, mRect.center.y), new Vector2(1.0f, 1.0f), Color.white, TextureMgr.AlignOPT.CENTER_MID);
            else
                TextureMgr.Instance.DrawInfo(this.mArrowPrevious, new Vector2(mRect.xMax + 50.0f * SCALE, mRect.center.y), new Vector2(1.0f, 1.0f), Color.white, TextureMgr.AlignOPT.CENTER_MID);
		}



        //Lucky Pack Icon
        if (mIsLuckyPack)
            TextureMgr.Instance.DrawInfo(mLuckyIcon, new Vector2(mRect.center.x + -90.0f * SCALE, mRect.center.y + -120.0f * SCALE), new Vector2(1.0f, 1.0f), Color.white, TextureMgr.AlignOPT.CENTER_MID);

		// Runs after all slot art, so the base class draws after the slot.
		base.Draw(mat);
    }
    //메세지 팝업 연결 다음 및 이벤트 버튼들
    public override bool onTouchUp_1(Vector2 position)
    {
        // The touch is always reported as handled, whatever the base returns.
        base.onTouchUp_1(position);
        return true;
    }
}
