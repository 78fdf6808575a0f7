/*
 * Holds the enchant screen's shared state in one singleton: the selected button and its id, the
 * enchant panel, the item being enchanted, its enchant type and the right border, which the other
 * enchant controls read and set. StartEnchant and RefreshEnchantItem only forward to the
 * registered panel and button, so those fields must be assigned before the calls have any effect.
 */
using NetMessage;

public class EnchantActionMgr : Singleton<EnchantActionMgr>
{
    public EnchantStruct.ENCHANT_BTN_ID mSelecBtnID;
    public UI_EnchantItemBtnBase mSelectBtn;
    public UI_EnchantItemBlackPanel mEnchantPanel;
    protected InvenItemBase mItem;
    public EnchantStruct.ENCHANT_TYPE mEnchantType;
    public NetMessage.ENCHANTINFO mPreEnchantInfo;
    public UI_EnchantItemRightBoarder mEnchantItemRightBoarder;
    public NetMessage.FASHIONSLOTINFO mDrawFashionSlotInfo;
    public bool mSelectEnableItem = true;

    public InvenItemBase Item
    {
        get { return mItem; }
        set { mItem = value; }
    }

    public void StartEnchant()
    {
        if (mEnchantPanel != null)
        {
            mEnchantPanel.StartEnchant();
        }
        else
        {
            // With no panel registered, the request is only logged and no enchant starts.
            Singleton<LogManager>.Instance.LogUnity("Enchant Error");
        }
    }

    public void BuyQuickShopGoods(int nShopId)
    {
        // The shop id used is the quick-shop id looked up for the currently selected enchant
        // button.
        nShopId = Singleton<EnchantInfoManager>.Instance.GetEnchantQuickShopId((int)Singleton<EnchantActionMgr>.Instance.mSelecBtnID);
        GoodsBase goods = Singleton<GoodsManager>.Instance.GetGoods(nShopId);

        // An unknown shop id yields no goods, and then no purchase box opens.
        if (goods != null)
        {
            // Package goods open the package purchase box, and other goods open the plain purchase
            // box.
            if (goods.m_bPackage == true)
            {
                new UI_BuyUsePakageMsgBox(goods, false, false);
            }
            else
            {
                new UI_BuyUseMsgBox(goods);
            }
        }
    }

    public void RefreshEnchantItem()
    {
        if( mSelectBtn != null )
        {
            mSelectBtn.CheckItemEnable();
        }

        // The panel returns to the not-enchanting state after the selected button has rechecked
        // whether its item is enabled.
        if (mEnchantPanel != null)
        {
            mEnchantPanel.SetState(EnchantStruct.ENCHANT_STATE.ENCHANT_STATE_NOT);
        }
    }
}
