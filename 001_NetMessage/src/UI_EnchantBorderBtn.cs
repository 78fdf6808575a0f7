/*
 * A tab button for one enchant type that also acts as the start button. A click on it is passed to
 * UI_EnchantBorderBtns so it becomes the selected tab. If mClicked is set after the base click
 * handling, it either buys the needed item through the quick shop or sends the enchant request at
 * the current price. Update recomputes the enabled state, currency icon and price each frame. Draw
 * shows the title or start label, then the price (crossed out and replaced when discounted) or a
 * MAX label when no more tries can be added.
 */
using NetMessage;
using gs;


using UnityEngine;

public class UI_EnchantBorderBtn : Gui2ImgBtn
{
    /// <summary>
    /// Read by UI_EnchantBorderBtns to set the parent's CurrentTap when this button is selected.
    /// </summary>
    public EnchantManager.eEnchantTYPE m_TapType;

    /// <summary>
    /// Undiscounted price from EnchantManager, refreshed in Update; Draw compares it with
    /// m_CurPrice to decide whether to show a strike-through.
    /// </summary>
    private int m_PrePrice;
    /// <summary>
    /// Price actually sent with the enchant request; it equals m_PrePrice unless Update applied the
    /// discount item.
    /// </summary>
    private int m_CurPrice;
    private TexInfo m_MoneyType;

    private string m_strTitle = string.Empty;
    private string mstrEnchantStart = string.Empty;

    public UI_EnchantBorderBtn(GuiControl parent, EnchantManager.eEnchantTYPE taptype, TextureMgr.AlignOPT alignOpt, float marginx, float marginy, ConstEHeader.EHTYPE eType)
        : base(parent, "ios_enchant_start_btn", "ios_enchant_start_btn_on", alignOpt, marginx, marginy, eType, 1f)
    { 
        m_TapType = taptype;
        mDisableImageName = TaiManager.Instance.GetInfo("ios_enchant_start_btn");

        mstrEnchantStart = Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_107", false);
        SetInfo();
    }
    private void SetInfo()
    {
        // Only VIP and VVIP get a title; any other type keeps the empty string.
        switch (m_TapType)
        {
            case EnchantManager.eEnchantTYPE.VIP:
                m_strTitle = Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_6", false);
                break;
            case EnchantManager.eEnchantTYPE.VVIP:
                m_strTitle = Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_7", false);
                break;
        }
    }
    /// <summary>
    /// Type 0 maps to the gp mark and 1 to the cash mark; any other value also falls back to the gp
    /// mark.
    /// </summary>
    private TexInfo GetMoneyTypeTex(byte type)
    {
        if (type == (byte)0)
            return TaiManager.Instance.GetTexInfo("ios_img_main_gpmark");

        if (type == (byte)1)
            return TaiManager.Instance.GetTexInfo("ios_img_main_cashmark");

        return TaiManager.Instance.GetTexInfo("ios_img_main_gpmark");


    }
    public override void ClickAction()
    {
        base.ClickAction();

        // Clicks are ignored while the board's effect is still playing, so no request or tab
        // change happens mid-effect.
        if (UI_EnchantLeftBoarder.m_CurrentGui.GetCurrentEffectState() 
            == UI_EnchantBaseBoard.eEFFECT_STATE.ING)
            return;

        if (mClicked == true)
        {
            // When IsNeedItem is false, the quick-shop purchase runs and the method returns, so
            // the tab toggle below is skipped for that click.
            if (Singleton<EnchantManager>.Instance.IsNeedItem(m_TapType) == false)
            {
                int shopid = Singleton<EnchantInfoManager>.Instance.GetEnchantQuickShopId((int)m_TapType);
               
                Singleton<EnchantManager>.Instance.BuyQuickShopGoods((int)m_TapType, shopid);
                return;
            }
            else
            {
                // Sends the price computed in the last Update, which may already include the
                // discount.
                Singleton<EnchantManager>.Instance.SendEnchant_Item(m_TapType, m_CurPrice);
            }

        }

        // The toggle runs only when the parent is the tab container.
        if(mParentControl is UI_EnchantBorderBtns)
        {
            (mParentControl as UI_EnchantBorderBtns).ToggleBtnClick(this);
        }
    }
    public override void Update(int timeElapsed)
    {
        base.Update(timeElapsed);

        // Enabled only while a main item exists, IsEnchantTRYAdd is true and the item's maximum
        // try count is above zero.
        Enable = Singleton<EnchantManager>.Instance.MainItem != null
            && Singleton<EnchantManager>.Instance.IsEnchantTRYAdd()
            && Singleton<EnchantManager>.Instance.MainItem.m_Item.m_iEnchantTryMaxCount > 0;
        if (Singleton<EnchantManager>.Instance.MainItem != null)
        {
            m_MoneyType = GetMoneyTypeTex((byte)Singleton<EnchantManager>.Instance.GetMoneyType(m_TapType));

            m_PrePrice = Singleton<EnchantManager>.Instance.GetPrice(m_TapType);
            m_CurPrice = m_PrePrice;
            
            EnchantUseItem.EnchantShowItem StonePrice = Singleton<EnchantManager>.Instance.GetUseItem(eITEM_EFFECT_TYPE.ENCHANT_CHANGE_PERSENT);
           
            EnchantUseItem NeedItems = Singleton<EnchantInfoManager>.Instance.GetEnchantNeedItem(m_TapType);

            if (StonePrice != null && NeedItems != null
                && NeedItems.GetShowList().ContainsKey(StonePrice.ItemID))
            {
                // Integer maths with the multiplication first: 999 at 15 percent gives 999 - 14985
                // / 100 = 999 - 149 = 850.
                m_CurPrice = m_PrePrice - m_PrePrice * StonePrice.Percent / 100;
            }
        }
    }
    
    public override void Draw(Material mat)
    {
        base.Draw(mat);

        if (mClicked == true)
        {
            TextureMgr.Instance.DrawFont("font20", mRect.center.x, mRect.y + 25 * SCALE,
            mstrEnchantStart, new Color(1f, 0.92f, 0.7f),
            TextureMgr.AlignOPT.CENTER_TOP, 0, 1f,true);
        }
        else
        {
            TextureMgr.Instance.DrawFont("font20", mRect.center.x, mRect.y + 25 * SCALE,
                    m_strTitle, new Color(1f, 0.92f, 0.7f),
                    TextureMgr.AlignOPT.CENTER_TOP, 0, 1f,true);
        }

        if (Singleton<EnchantManager>.Instance.MainItem != null)
        {
            if(Singleton<EnchantManager>.Instance.IsEnchantTRYAdd())
            {
                Color MoneyTypeColor = CUtil.Instance.GetCheckPriceColor(m_CurPrice
                    , Singleton<EnchantManager>.Instance.GetMoneyType(m_TapType));

                // A differing price means the discount applies, so the old price is shown small
                // and struck through with the new one to its right.
                if (m_PrePrice != m_CurPrice)
                {
                    TextureMgr.Instance.DrawInfo(m_MoneyType, new Vector2(mRect.x + 45 * SCALE, mRect.y + 80 * SCALE), new Vector2(0.7f, 0.7f), Color.white, TextureMgr.AlignOPT.CENTER_MID);

                    Rect push = TextureMgr.Instance.DrawFont("font20", mRect.x + 60 * SCALE, mRect.y + 80 * SCALE,
                      m_PrePrice.ToString(), Color.black,
                      TextureMgr.AlignOPT.LEFT_MID, 0, 0.9f, true);

                    // A 2-unit-high bar through the old price's vertical centre, running from half
                    // the returned text width left of its x to its right edge.
                    Rect line = new Rect(push.x - push.width / 2, push.center.y, push.width + push.width / 2, 2);
                    TextureMgr.Instance.DrawSolidRect(line, Color.black);

                    TextureMgr.Instance.DrawInfo(m_MoneyType, new Vector2(push.xMax + 30 * SCALE, push.center.y), new Vector2(1f, 1f), Color.white, TextureMgr.AlignOPT.CENTER_MID);
                    TextureMgr.Instance.DrawFont("font20", push.xMax + 50 * SCALE, push.center.y,
                       m_CurPrice.ToString(), MoneyTypeColor,
                       TextureMgr.AlignOPT.LEFT_MID, 0, 1.2f, true);
                }
                else
                {
                    TextureMgr.Instance.DrawInfo(m_MoneyType, new Vector2(mRect.x + 103 * SCALE, mRect.y + 81 * SCALE), new Vector2(1f, 1f), Color.white, TextureMgr.AlignOPT.CENTER_MID);
                    TextureMgr.Instance.DrawFont("font20", mRect.x + 122 * SCALE, mRect.y + 82 * SCALE,
                      m_CurPrice.ToString(), MoneyTypeColor,
                      TextureMgr.AlignOPT.LEFT_MID, 0, 1.2f, true);
                }
                
            }
            else
            {
                // Shown when no further enchant try can be added.
                TextureMgr.Instance.DrawFont("font20", mRect.center.x, mRect.y + 68 * SCALE,
                Singleton<LocalizedMgr>.Instance.GetLocalText("strkey_MAX", true), gsColor.Orange,
                TextureMgr.AlignOPT.CENTER_TOP, 0, 1f,true);
            }
        }
    }
}
