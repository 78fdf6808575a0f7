/*
 * Button that buys one more enchant try for the item held by EnchantActionMgr, and it registers
 * itself with GolfShopActionMgr. Each Update rereads the enchant info that matches the current
 * enchant type. The button is enabled only while no enchant is running and the item's try maximum
 * is below EnchantInfoManager.MaxEnchantCount, and a looping animation is shown or hidden to
 * match. A click sends a try-expansion request in pack mode, choosing the club or golf bag request
 * from the item's type.
 */
using NetMessage;

public class UI_EnchantItem_AddBtn : Gui2ImgBtn
{
    private int mTryCount;
    private int mTryCountMax;
    public bool mEnchant_ing;
    private int mEnchantRank;

    private GuiOneShotAni _ani;

    public UI_EnchantItem_AddBtn(GuiControl parent, string imgName, string downImage, TextureMgr.AlignOPT alignOpt, float marginx, float marginy)
        : base(parent, imgName, downImage, alignOpt, marginx, marginy, ConstEHeader.EHTYPE.BuyTryCount, 1.0f)
    {
        // The animation is centred on the button and is re-centred on every Update.
        _ani = new GuiOneShotAni(this, @"TinyAni/cash+_B",
                    new UnityEngine.Vector2(mRect.x + mRect.width / 2, mRect.y + mRect.height / 2), null, true);
        mDisableImageName = TaiManager.Instance.GetInfo(@"ios_btn_info_cash+_non");
        GolfShopActionMgr.Instance.mEnchantItemAddBtn = this;
    }

    public override void Update(int timeElapsed)
    {
        byte nEnchantRankMax = 10;
        if (Singleton<EnchantActionMgr>.Instance.mEnchantType == EnchantStruct.ENCHANT_TYPE.ENCHANT_TYPE_CLUB)
        {
            InvenClubItem invenClub = Singleton<EnchantActionMgr>.Instance.Item as InvenClubItem;
            if (invenClub != null)
            {
                nEnchantRankMax = invenClub.m_Inven.enchantInfo.enchantRankMax;
                mEnchantRank = invenClub.m_Inven.enchantInfo.enchantRank;
                // mTryCount holds the remaining tries, which is the maximum minus the tries used.
                // If the item is missing or of another type, these fields keep the values from the
                // previous frame.
                mTryCount = invenClub.m_Inven.enchantInfo.enchantTryCountMax - invenClub.m_Inven.enchantInfo.enchantTryCount;
                mTryCountMax = (int)invenClub.m_Inven.enchantInfo.enchantTryCountMax;
            }
        }
        else if (Singleton<EnchantActionMgr>.Instance.mEnchantType == EnchantStruct.ENCHANT_TYPE.ENCHANT_TYPE_GOLFBAG)
        {
            InvenGolfBagItem invenGolfBag = Singleton<EnchantActionMgr>.Instance.Item as InvenGolfBagItem;
            if (invenGolfBag != null)
            {
                nEnchantRankMax = invenGolfBag.m_Inven.enchantInfo.enchantRankMax;
                mEnchantRank = invenGolfBag.m_Inven.enchantInfo.enchantRank;
                mTryCount = invenGolfBag.m_Inven.enchantInfo.enchantTryCountMax - invenGolfBag.m_Inven.enchantInfo.enchantTryCount;
                mTryCountMax = (int)invenGolfBag.m_Inven.enchantInfo.enchantTryCountMax;
            }
        }

        // mEnchant_ing is public and is set from outside. While it is set, the button stays
        // disabled regardless of the try counts.
        if (mEnchant_ing)
        {
            Enable = false;
        }
        else 
        {
            // For example, with MaxEnchantCount at 10, a try maximum of 8 enables the button and
            // shows the animation, while a try maximum of 10 disables it and hides the animation.
            if (Singleton<EnchantInfoManager>.Instance.MaxEnchantCount > mTryCountMax)
            {
                Enable = true;
                _ani.Show();
            }
            else
            {
                Enable = false;
                _ani.Hide();
            }
        }
        // Re-centring the animation every frame keeps it on the button if the button's rect moves.
        if (_ani != null)
        {
            _ani.SetAniPos(new UnityEngine.Vector2(mRect.x + mRect.width / 2, mRect.y + mRect.height / 2));
        }

        base.Update(timeElapsed);
    }

    public override void ClickAction()
    {
        // The method returns without a request when there is no current item or when its item
        // definition is unknown.
        if (Singleton<EnchantActionMgr>.Instance.Item == null)
        {
            return;
        }
        ItemBase item = Singleton<ItemManager>.Instance.GetItem(Singleton<EnchantActionMgr>.Instance.Item.m_iItemID);
        if (item == null)
        {
            return;
        }
        // Only club and golf bag items send a request, and both pass the item's inventory index.
        // Other item types do nothing.
        switch (item.m_eItemType)
        {
            case gs.ITEM_TYPE.GT_CLUB:
                Singleton<CNetwork>.Instance.GAME_REQ_CLUB_ENCHANTMAX_EXPANSION(eENCHANT_EXPANSION_TYPE.eENCHANT_EXPANSION_TYPE_TRY,
                    eENCHANT_EXPANSION_MODE.eENCHANT_EXPANSION_MODE_PACK, Singleton<EnchantActionMgr>.Instance.Item.m_shInvenIndex);
                break;
            case gs.ITEM_TYPE.GT_GOLFBAG:
                Singleton<CNetwork>.Instance.GAME_REQ_GOLFBAG_ENCHANTMAX_EXPANSION(eENCHANT_EXPANSION_TYPE.eENCHANT_EXPANSION_TYPE_TRY,
                    eENCHANT_EXPANSION_MODE.eENCHANT_EXPANSION_MODE_PACK, Singleton<EnchantActionMgr>.Instance.Item.m_shInvenIndex);
                break;
        }
    }

    public override void Draw(UnityEngine.Material mat)
    {
        base.Draw(mat);
    }
}
