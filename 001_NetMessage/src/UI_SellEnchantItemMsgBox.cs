/*
 * Shows the popups used to sell inventory items and sends the sell request. For enchanted
 * equipment, UI_SellEnchantItemMsgBox looks up a GP payout and an optional reward item by rank and
 * enchant level, and it sets an error flag when the inventory check on that reward fails.
 * UI_SellMsgBox shows the resale price of one item or a whole stack, and UI_SellMsgBoxCountNeeded
 * adds a count picker on top of it. The picker publishes itself through a static Instance. Its two
 * press-and-hold buttons and UI_SellMsgBoxBtn read that Instance, and it is cleared when the
 * picker is destroyed. UI_SellMsgBoxBtn sends a request chosen by item type and then removes the
 * message box.
 */
#region USING

using UnityEngine;
using System.Collections.Generic;

#endregion

/// <summary>
/// Confirmation box for trading an enchanted item for GP and possibly a reward item, with a close
/// button and a sell button that gets the error flag.
/// </summary>
public class UI_SellEnchantItemMsgBox : UI_MessageBox
{
    protected string mTitle;
    protected string mDesc;

    protected TexInfo mItemTexBg;
    protected TexInfo mItemTex;
    protected TexInfo mGPTex;
    protected TexInfo mBGTex;

    protected Rect mTextRect;

    protected string mBoxName;

    protected int mSellPrice;
    /// <summary>
    /// -1 means the resale table named no reward item; this picks the single-price layout in
    /// DrawMsg and skips the inventory check.
    /// </summary>
    protected int mRewardItemID = -1;
    protected int mRewardItemCount;
    protected TexInfo mRewardItemTex;
    protected int mItemEnchantRank;

    /// <summary>
    /// True only when a reward item is due and CheckUseInventoryCondition rejects its ID and count;
    /// it picks the warning text and is handed to the sell button.
    /// </summary>
    protected bool mError = false;

    /// <summary>
    /// UI_SellEnchantItemMsgBox Constructor
    /// </summary>
    public UI_SellEnchantItemMsgBox(InvenItemBase kInvenItem, gs.ITEM_TYPE eItemType)
        // 객체를 생성한다.
        : base(string.Empty, false, eMsgBoxAlign.CENTER)
    {
        // The content area is a fixed 572 by 430 rect centred in the control, and every DrawMsg
        // offset is measured from its corner and multiplied by the scale.
        OriginalInfo orgInfo = TextureMgr.AdjRect(this.ControlRt,
                                                   TextureMgr.AlignOPT.CENTER_MID, 0f, 0f,
                                                   572f, 430f);
        mTextRect = orgInfo.rt;

        // With no item, only mTextRect is set; the texts, textures and both buttons stay
        // unassigned.
        if (kInvenItem == null)
            return;

        mBoxName = Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_297");
        mBGTex = TaiManager.Instance.GetInfo("ios_img_popup_buyitem");
        mItemTexBg = TaiManager.Instance.GetInfo("ios_img_popup_result_itembg");
        ItemBase kItem = Singleton<ItemManager>.Instance.GetItem(kInvenItem.m_iItemID);
        mItemTex = TaiManager.Instance.GetInfo(gs.gsString.GetItemTextureName(kItem));
        // The fields are passed by ref, so anything the table does not supply keeps its default:
        // price 0, reward ID -1, reward count 0, enchant level 0.
        SetSellInfo(kItem, kInvenItem, ref mSellPrice, ref mRewardItemID, ref mRewardItemCount, ref mItemEnchantRank);
        // The final price is the table GP plus the item's base resale price; e.g. table GP 500 and
        // resale 120 give 620, and with no table entry only the 120 remains.
        mSellPrice += kItem.m_iReSellPrice; //받는 기본 골드
        mGPTex = TaiManager.Instance.GetInfo("ios_img_popup_result_gp");

        if (mRewardItemID != -1)
            mRewardItemTex = TaiManager.Instance.GetInfo(gs.gsString.GetItemTextureName(mRewardItemID));

        mTitle = Singleton<LocalizedMgr>.Instance.GetLocalText(kItem.m_strName); //팔 아이템
        if (mRewardItemID == -1)
            mError = false;
        else
            mError = !CUtil.Instance.CheckUseInventoryCondition(mRewardItemID, mRewardItemCount); //팔 충분한 수량이 있는지

        // The description is the convert question when selling can go ahead, otherwise a shortage
        // warning.
        if (!mError)
            mDesc = Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_573"); //GP로 전환하시겠습니까?
        else
            mDesc = Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_514"); //팔 아이템이 부족합니다.

        //창 닫기 버튼
        rightButton = new UI_TextBtn(this, "ios_btn_popup_close_normal", "ios_btn_popup_close_click",
            string.Empty, "OK",
            TextureMgr.AlignOPT.CENTER_MID, 269f, -200f, false);

        // 왼쪽 버튼
        leftButton = new UI_SellEnchantItemMsgBoxBtn(this, 
                                            "ios_btn_popup_01_normal", "ios_btn_popup_01_click",
                                            Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_72"),//판매하기
                                            "font30", Color.black, TextureMgr.AlignOPT.CENTER_MID, 0f, 163f,
                                            kInvenItem.m_shInvenIndex, eItemType, mError);
    }

    /// <summary>
    /// Only the close button's "OK" argument is handled; the box is destroyed first and then
    /// control returns to the chance shop menu.
    /// </summary>
    protected override void RunEvent(GuiControl sender, string args)
    {
        if (args == "OK")
        {
            Destroy(false);
            Singleton<ChanceShopDataManager>.Instance.BackToChanceMenu();
        }
    }

    public override void DrawBG()
    {
        float fscale = TextureMgr.Instance.SCALE;

        // The background is centred on the whole control rect rather than on mTextRect.
        TextureMgr.Instance.DrawInfo(mBGTex, mRect.x + mRect.width / 2,
                                                   mRect.y + mRect.height / 2, TextureMgr.AlignOPT.CENTER_MID);
    }

    public override void DrawMsg()
    {
        float fscale = TextureMgr.Instance.SCALE;

        TextureMgr.Instance.DrawFont("font20", mTextRect.x + mTextRect.width / 2, mTextRect.y + 37 * fscale,
                                      mBoxName, Color.white, TextureMgr.AlignOPT.CENTER_MID, 0, 1.5f);
        TextureMgr.Instance.DrawFont("font20", mTextRect.x + mTextRect.width / 2, mTextRect.y + 96 * fscale,
                                      mTitle, gs.gsColor.Orange, TextureMgr.AlignOPT.CENTER_MID, 0);

        TextureMgr.Instance.DrawFont("font20", mTextRect.x + 234 * fscale, mTextRect.y + 326 * fscale,
                                      mDesc, new Color(1, 1, 1, 1), TextureMgr.AlignOPT.LEFT_BOT, 0, 1f, true, 10);

        TextureMgr.Instance.DrawInfo(mItemTexBg, mTextRect.x + 138 * fscale, mTextRect.y + 228 * fscale,
                                     TextureMgr.AlignOPT.CENTER_MID);
        TextureMgr.Instance.DrawInfo(mItemTex, mTextRect.x + 138 * fscale, mTextRect.y + 210 * fscale,
                                     TextureMgr.AlignOPT.CENTER_MID);

        // The enchant level shows as "+N" beside the item icon only when it is above zero, so
        // items with level 0 get no badge.
        if (mItemEnchantRank > 0)
        {
            string strEnchantRank = ("+" + mItemEnchantRank.ToString());
            TextureMgr.Instance.DrawFont("font28ItemGrade", mTextRect.x + 153f * fscale,
               mTextRect.y + 173f * fscale, strEnchantRank, Color.white, TextureMgr.AlignOPT.LEFT_TOP);
        }

        // With no reward item there is one large GP figure, and the GP mark is placed 78 scaled
        // units left of the rect that DrawFont returns for the number.
        if (mRewardItemID == -1)
        {
            Rect gpPosRect = TextureMgr.Instance.DrawFont("font55_Main", mTextRect.x + 300 * fscale, mTextRect.y + 200 * fscale,
                mSellPrice.ToString(), Color.white, TextureMgr.AlignOPT.LEFT_MID, 0, 0.92f);

            TextureMgr.Instance.DrawInfo(mGPTex, new Vector2(gpPosRect.x - 78f * fscale, mTextRect.y + 200 * fscale),
            new Vector2(0.9f, 0.9f), Color.white, TextureMgr.AlignOPT.LEFT_MID);
        }
        else
        {
            // With a reward item the GP amount and the reward count share the space as two smaller
            // rows at y 175 and 227, each with its icon at x 233.
            TextureMgr.Instance.DrawFont("font55_Main", mTextRect.x + 295 * fscale, mTextRect.y + 175 * fscale,
            mSellPrice.ToString(), Color.white, TextureMgr.AlignOPT.LEFT_MID, 0, 0.8f);

            TextureMgr.Instance.DrawInfo(mGPTex, new Vector2(mTextRect.x + 233 * fscale, mTextRect.y + 175 * fscale),
            new Vector2(0.6f, 0.6f), Color.white, TextureMgr.AlignOPT.LEFT_MID);

            TextureMgr.Instance.DrawFont("font55_Main", mTextRect.x + 295 * fscale, mTextRect.y + 227 * fscale,
            'x' + mRewardItemCount.ToString(), Color.white, TextureMgr.AlignOPT.LEFT_MID, 0, 0.8f);

            TextureMgr.Instance.DrawInfo(mRewardItemTex, new Vector2(mTextRect.x + 233 * fscale, mTextRect.y + 227 * fscale),
           new Vector2(0.5f, 0.5f), Color.white, TextureMgr.AlignOPT.LEFT_MID);
        }
    }

    private void SetSellInfo(ItemBase kItem, InvenItemBase kInvenItem,
                             ref int sellPrice, ref int rewardItemID, ref int rewardItemCount, ref int enchantRank)
    {
        // Rank starts at normal; for item types other than club, golf bag and cover, the rank
        // stays normal and enchantRank keeps the value passed in.
        NetMessage.eITEM_RANK eItemRank = NetMessage.eITEM_RANK.NORMAL_RANK;
        if (kItem.m_eItemType == gs.ITEM_TYPE.CLUB)
        {
            // The inventory entry is fetched by inventory index, not item ID, and read as
            // EQUIPITEM to get rank and enchant level; the same pattern repeats for golf bags and
            // covers.
            InvenClubItem kClubItem = Singleton<InvenManager>.Instance.GetClubItem(kInvenItem.m_shInvenIndex);
            eItemRank = (NetMessage.eITEM_RANK)((NetMessage.EQUIPITEM)kClubItem.m_Inven).itemRank;
            enchantRank = (((NetMessage.EQUIPITEM)kClubItem.m_Inven).enchantInfo).enchantLevel;
        }
        else if (kItem.m_eItemType == gs.ITEM_TYPE.GOLFBAG)
        {
            InvenGolfBagItem kGolfBagItem = Singleton<InvenManager>.Instance.GetGolfBagItem(kInvenItem.m_shInvenIndex);
            eItemRank = (NetMessage.eITEM_RANK)((NetMessage.EQUIPITEM)kGolfBagItem.m_Inven).itemRank;
            enchantRank = (((NetMessage.EQUIPITEM)kGolfBagItem.m_Inven).enchantInfo).enchantLevel;
        }
        else if (kItem.m_eItemType == gs.ITEM_TYPE.COVER)
        {
            InvenCoverItem kCoverItem = Singleton<InvenManager>.Instance.GetCoverItem(kInvenItem.m_shInvenIndex);
            eItemRank = (NetMessage.eITEM_RANK)((NetMessage.EQUIPITEM)kCoverItem.m_Inven).itemRank;
            enchantRank = (((NetMessage.EQUIPITEM)kCoverItem.m_Inven).enchantInfo).enchantLevel;
        }

        // The table is keyed by rank and enchant level; a null result leaves all three outputs
        // unchanged, so the caller falls back to the base resale price alone.
        EnchantItemResellInfo info = Singleton<EnchantInfoManager>.Instance.GetSellInfo(eItemRank, enchantRank);

        if (info != null)
        {
            sellPrice = info.mGP;
            rewardItemID = info.mItemID;
            rewardItemCount = info.mItemCount;
        }
    }
}

/// <summary>
/// Sell button that turns a click into the network sell request matching the item type it was built
/// with.
/// </summary>
public class UI_SellMsgBoxBtn : Gui2ImgTextBtn
{
    /// <summary>
    /// Inventory slot of the item; club and golf bag requests narrow it to sbyte.
    /// </summary>
    private int mInvenIndex = -1;
    private gs.ITEM_TYPE mItemType;

    public UI_SellMsgBoxBtn(GuiControl parent, string imgName, string downImage,
        string btnText, string fontName, Color color, TextureMgr.AlignOPT alignOpt,
        float marginx, float marginy, int nInvenIndex, gs.ITEM_TYPE eItemType)
        : base(parent, imgName, downImage, btnText, fontName, color,
                alignOpt, marginx, marginy, ConstEHeader.EHTYPE.CUR_MESSAGEBOX, 0.8f, false)
    {
        mInvenIndex = nInvenIndex;
        mItemType = eItemType;
    }

    public override void ClickAction()
    {
        if (mItemType == gs.ITEM_TYPE.CLUB)
        {
            // Club and golf bag sells send only the slot; use and etc sells also send a count.
            Singleton<CNetwork>.Instance.GAME_REQ_CLUB_SELL((sbyte)mInvenIndex);
        }
        else if (mItemType == gs.ITEM_TYPE.GOLFBAG)
        {
            Singleton<CNetwork>.Instance.GAME_REQ_GOLFBAG_SELL((sbyte)mInvenIndex);
        }
        else if (mItemType == gs.ITEM_TYPE.USE)
        {
            // A slot with no use item sends nothing, but the box is still removed below.
            InvenUseItem useItem = Singleton<InvenManager>.Instance.GetUseItem((sbyte)mInvenIndex);
            if (useItem != null)
            {
                int count = 0;
                // While a count picker box is open, its chosen count is sold; otherwise the whole
                // stack is. E.g. a stack of 8 with the picker at 3 sends 3.
                if(UI_SellMsgBoxCountNeeded.Instance != null)
                {
                    count = UI_SellMsgBoxCountNeeded.Instance.mSellingCount;
                }
                else
                {
                    count = useItem.m_Inven.itemCount;                    
                }
                Singleton<CNetwork>.Instance.GAME_REQ_USE_SELL(mInvenIndex, count);
            }
        }
        else if (mItemType == gs.ITEM_TYPE.ETC)
        {
            InvenEtcItem etcItem = Singleton<InvenManager>.Instance.GetEtcItem((sbyte)mInvenIndex);
            if (etcItem != null)
            {
                int count = 0;
                if(UI_SellMsgBoxCountNeeded.Instance != null)
                {
                    count = UI_SellMsgBoxCountNeeded.Instance.mSellingCount;
                }
                else
                {
                    count = etcItem.m_Inven.itemCount;
                }
                Singleton<CNetwork>.Instance.GAME_REQ_ETC_SELL(mInvenIndex, count);
            }
        }

        // Runs after every click, including item types with no branch here, so the box always
        // closes even when no request went out.
        CUtil.Instance.RemoveMessageBox();
    }
}

/// <summary>
/// Plain sell confirmation showing the item, its stack size and its price with a GP or coin mark;
/// closing it returns to the chance shop menu.
/// </summary>
public class UI_SellMsgBox : UI_MessageBox
{
    protected string mTitle;
    protected string mDesc;
    
    protected TexInfo mItemTexBg;
    protected TexInfo mItemTex;
    /// <summary>
    /// Currency mark texture, chosen by GetSellMoney from the price source.
    /// </summary>
    protected TexInfo mPriceMark;
    protected TexInfo mBGTex;
    protected TexInfo mItemCountBGTex;

    protected Rect mTextRect;

    protected string mBoxName;

    protected int mSellPrice;
    /// <summary>
    /// Stack size, set only for use and etc items and left 0 otherwise; it drives the "xN" badge
    /// and is the picker subclass's maximum.
    /// </summary>
    protected int mItemCount;
    protected int mItemEnchantRank;

    /// <summary>
    /// UI_SellMsgBox Constructor
    /// </summary>
    public UI_SellMsgBox(InvenItemBase kInvenItem, gs.ITEM_TYPE eItemType)
        // 객체를 생성한다.
        : base(string.Empty, false, eMsgBoxAlign.CENTER)
    {
        OriginalInfo orgInfo = TextureMgr.AdjRect(this.ControlRt,
                                                   TextureMgr.AlignOPT.CENTER_MID, 0f, 0f,
                                                   572f, 430f);
        mTextRect = orgInfo.rt;

        // A null item leaves only mTextRect set, with no buttons or textures.
        if (kInvenItem == null)
            return;

        mBoxName = Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_62");
        mBGTex = TaiManager.Instance.GetInfo("ios_img_popup_buyitem");

        //창 닫기 버튼
        rightButton = new UI_FashionCollectionMgsBoxCloseBtn(this, "ios_btn_popup_close_normal", "ios_btn_popup_close_click",
            TextureMgr.AlignOPT.CENTER_MID, 269f, -200f);

        // 왼쪽 버튼
        leftButton = new UI_SellMsgBoxBtn(this, 
                                            "ios_btn_popup_01_normal", "ios_btn_popup_01_click",
                                            Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_72"),//판매하기
                                            "font30", Color.black, TextureMgr.AlignOPT.CENTER_MID, 0f, 163f,
                                            kInvenItem.m_shInvenIndex, eItemType);
        mItemTexBg = TaiManager.Instance.GetInfo("ios_img_popup_result_itembg");
        ItemBase kItem = Singleton<ItemManager>.Instance.GetItem(kInvenItem.m_iItemID);
        mItemTex = TaiManager.Instance.GetInfo(gs.gsString.GetItemTextureName(kItem));
        mItemCountBGTex = TaiManager.Instance.GetInfo("ios_img_shop_usebg");
        string kStrType = string.Empty;
        // The returned string equals kStrType and is not used; the out values fill the price, the
        // mark name and the enchant level.
        GetSellMoney(kItem, kInvenItem, out kStrType, out mSellPrice, out mItemEnchantRank);
        mPriceMark = TaiManager.Instance.GetInfo(kStrType);

        mTitle = Singleton<LocalizedMgr>.Instance.GetLocalText(kItem.m_strName); //아이템 이름
        mDesc = Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_298"); //판매하시겠습니까?

        // Stack size comes from the typed inventory lookup, and a missing entry leaves it at 0.
        if(eItemType == gs.ITEM_TYPE.USE)
        {
            InvenUseItem useItem = Singleton<InvenManager>.Instance.GetUseItem(kInvenItem.m_shInvenIndex);
            if (useItem != null)
            {
                mItemCount = useItem.m_Inven.itemCount;
            }
        }
        else if(eItemType == gs.ITEM_TYPE.ETC)
        {
            InvenEtcItem etcItem = Singleton<InvenManager>.Instance.GetEtcItem(kInvenItem.m_shInvenIndex);
            if (etcItem != null)
            {
                mItemCount = etcItem.m_Inven.itemCount;
            }
        }
    }

    public override void DrawBG()
    {
        float fscale = TextureMgr.Instance.SCALE;

        TextureMgr.Instance.DrawInfo(mBGTex, mRect.x + mRect.width / 2,
                                                   mRect.y + mRect.height / 2, TextureMgr.AlignOPT.CENTER_MID);
    }

    public override void DrawMsg()
    {
        float fscale = TextureMgr.Instance.SCALE;

        TextureMgr.Instance.DrawFont("font20", mTextRect.x + mTextRect.width / 2, mTextRect.y + 37 * fscale,
                                      mBoxName, Color.white, TextureMgr.AlignOPT.CENTER_MID, 0, 1.5f);
        TextureMgr.Instance.DrawFont("font20", mTextRect.x + mTextRect.width / 2, mTextRect.y + 96 * fscale,
                                      mTitle, gs.gsColor.Orange, TextureMgr.AlignOPT.CENTER_MID, 0);
        
        TextureMgr.Instance.DrawFont("font20", mTextRect.x + 234 * fscale, mTextRect.y + 326 * fscale,
                                      mDesc, new Color(1, 1, 1, 1), TextureMgr.AlignOPT.LEFT_BOT, 0, 1f, true, 10);

        TextureMgr.Instance.DrawInfo(mItemTexBg, mTextRect.x + 138 * fscale, mTextRect.y + 228 * fscale,
                                     TextureMgr.AlignOPT.CENTER_MID);
        TextureMgr.Instance.DrawInfo(mItemTex, mTextRect.x + 138 * fscale, mTextRect.y + 210 * fscale,
                                     TextureMgr.AlignOPT.CENTER_MID);

        if (mItemEnchantRank > 0)
        {
            string strEnchantRank = ("+" + mItemEnchantRank.ToString());
            TextureMgr.Instance.DrawFont("font28ItemGrade", mTextRect.x + 153f * fscale,
               mTextRect.y + 173f * fscale, strEnchantRank, Color.white, TextureMgr.AlignOPT.LEFT_TOP);
        }

        // The count badge is hidden for single items and for types that never set mItemCount.
        if (mItemCount > 1)
        {
            TextureMgr.Instance.DrawFont("font20OutLine", mTextRect.x + 177 * fscale, mTextRect.y + 292 * fscale,
            'x' + mItemCount.ToString(), new Color(0, 1, 1, 1), TextureMgr.AlignOPT.CENTER_MID, 2);
        }

        // The price is drawn first so that the mark can be placed 78 scaled units left of where
        // the number actually landed.
        Rect gpPosRect = TextureMgr.Instance.DrawFont("font55", mTextRect.x + 300 * fscale, mTextRect.y + 200 * fscale,
            mSellPrice.ToString(), Color.white, TextureMgr.AlignOPT.LEFT_MID, 0, 0.92f);

        TextureMgr.Instance.DrawInfo(mPriceMark, new Vector2(gpPosRect.x - 78f * fscale, mTextRect.y + 200 * fscale),   
            new Vector2(0.9f,0.9f), Color.white, TextureMgr.AlignOPT.LEFT_MID);
    }

    /// <summary>
    /// For clubs and golf bags the price is the per-rank table entry: a positive entry gives that
    /// amount with the coin mark, and anything else falls back to the GP mark and base resale
    /// price. Use and etc items price the whole stack, e.g. resale 30 times 5 gives 150. Other
    /// types use the base resale price with enchant level 0.
    /// </summary>
    private string GetSellMoney(ItemBase kItem, InvenItemBase kInvenItem, out string strMoneyType, out int sellPrice, out int itemEnchantRank)
    {
        // Per-rank price table read by casting itemRank to int, so valid ranks are 0 to 5.
        int[] arr = new int[6];
        arr[0] = 0;
        arr[1] = 0;
        arr[2] = 0;
        arr[3] = 0;
        arr[4] = 0;
        arr[5] = 0;

        if (kItem.m_eItemType == gs.ITEM_TYPE.CLUB)
        {
            InvenClubItem kClub = Singleton<InvenManager>.Instance.GetClubItem(kInvenItem.m_shInvenIndex);
            itemEnchantRank = (((NetMessage.EQUIPITEM)kClub.m_Inven).enchantInfo).enchantLevel;
            sellPrice = arr[(int)(((NetMessage.EQUIPITEM)kClub.m_Inven).itemRank)];
            if (sellPrice > 0)
                strMoneyType = "ios_img_popup_result_coin";
            else
            {
                strMoneyType = "ios_img_popup_result_gp";
                sellPrice = kItem.m_iReSellPrice;
            }
        }
        else if (kItem.m_eItemType == gs.ITEM_TYPE.GOLFBAG)
        {
            InvenGolfBagItem kGolfBag = Singleton<InvenManager>.Instance.GetGolfBagItem(kInvenItem.m_shInvenIndex);
            itemEnchantRank = ((((NetMessage.EQUIPITEM)kGolfBag.m_Inven).enchantInfo).enchantLevel);
            sellPrice = arr[(int)((NetMessage.EQUIPITEM)kGolfBag.m_Inven).itemRank];
            if (sellPrice > 0)
                strMoneyType = "ios_img_popup_result_coin";
            else
            {
                strMoneyType = "ios_img_popup_result_gp";
                sellPrice = kItem.m_iReSellPrice;
            }
        }
        else if (kItem.m_eItemType == gs.ITEM_TYPE.USE)
        {
            InvenUseItem kUseItem = Singleton<InvenManager>.Instance.GetUseItem(kInvenItem.m_shInvenIndex);
            itemEnchantRank = 0;
            strMoneyType = "ios_img_popup_result_gp";
            sellPrice = kItem.m_iReSellPrice * kUseItem.m_Inven.itemCount;
        }
        else if (kItem.m_eItemType == gs.ITEM_TYPE.ETC)
        {
            InvenEtcItem kEtcItem = Singleton<InvenManager>.Instance.GetEtcItem(kInvenItem.m_shInvenIndex);
            itemEnchantRank = 0;
            strMoneyType = "ios_img_popup_result_gp";
            sellPrice = kItem.m_iReSellPrice * kEtcItem.m_Inven.itemCount;
        }
        else
        {
            itemEnchantRank = 0;
            strMoneyType = "ios_img_popup_result_gp";
            sellPrice = kItem.m_iReSellPrice;
        }
        return strMoneyType;
    }

    /// <summary>
    /// Any close, including through the close button, returns to the chance shop menu after the
    /// base cleanup.
    /// </summary>
    public override void onDestroy()
    {
        base.onDestroy();
        Singleton<ChanceShopDataManager>.Instance.BackToChanceMenu();
    }
}

/// <summary>
/// Sell box with a count picker; the chosen count drives both the displayed GP result and the count
/// the sell button sends.
/// </summary>
public class UI_SellMsgBoxCountNeeded : UI_SellMsgBox
{
    /// <summary>
    /// Chosen count, kept between mMinCount and mMaxCount by AddCount and read by UI_SellMsgBoxBtn
    /// through Instance.
    /// </summary>
    public int mSellingCount;
    public int mMinCount = 1;
    public int mMaxCount;

    private string mCountDesc = string.Empty;
    private string mResultDesc = string.Empty;
    private string mResultGP = string.Empty;

    private TexInfo mGPTex;
    private TexInfo mBGBarTex;

    public UI_SellMsgBoxCountNeeded(InvenItemBase kInvenItem, gs.ITEM_TYPE eItemType)
        : base( kInvenItem, eItemType)
    {
        // Publishing the box statically lets the count buttons and the sell button reach it
        // without holding a reference.
        Instance            = this;

        mSellingCount       = mMinCount = 1;
        // The base constructor has already run, so mItemCount holds the stack size and mSellPrice
        // the price of the whole stack.
        mMaxCount           = mItemCount;
        mGPTex              = TaiManager.Instance.GetInfo("ios_img_main_gpmark");
        mBGBarTex           = TaiManager.Instance.GetInfo("ios_img_inven_number_bg");

        mResultDesc = Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_2236");
        // The unit price is the stack total divided by the stack size, e.g. 150 / 5 = 30, so the
        // text starts at 1 × 30 = 30; the total is resale times count, so the integer division is
        // exact.
        mResultGP = string.Format(Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_2237"), (mSellingCount * (mSellPrice / mMaxCount)));

        // The decrement and increment buttons are created with this box as parent and are not
        // stored; at x -30 and 210 they flank the count drawn near centre plus 87.
        new UI_SellMsgBoxCountNeededCountButton(this, TextureMgr.AlignOPT.CENTER_MID, -30f, -45f, UI_SellMsgBoxCountNeededCountButton.eCOUNT_TYPE.DEC);
        new UI_SellMsgBoxCountNeededCountButton(this, TextureMgr.AlignOPT.CENTER_MID, 210f, -45f, UI_SellMsgBoxCountNeededCountButton.eCOUNT_TYPE.INC);
    }

    public override void DrawBG()
    {
        base.DrawBG();
    }

    /// <summary>
    /// Draws its own layout instead of calling base.DrawMsg: the count bar, a smaller question
    /// text, and a result line with the GP for the chosen count in place of the stack price.
    /// </summary>
    public override void DrawMsg()
    {
        //--- 백그라운드 표시
        TextureMgr.Instance.DrawInfo(mBGBarTex, mRect.center.x + 90f * GuiControl.SCALE, mRect.center.y - 45f * GuiControl.SCALE, TextureMgr.AlignOPT.CENTER_MID);

        TextureMgr.Instance.DrawFont("font20", mTextRect.x + mTextRect.width / 2, mTextRect.y + 37 * GuiControl.SCALE,
                                      mBoxName, Color.white, TextureMgr.AlignOPT.CENTER_MID, 0, 1.5f);
        TextureMgr.Instance.DrawFont("font20", mTextRect.x + mTextRect.width / 2, mTextRect.y + 96 * GuiControl.SCALE,
                                      mTitle, gs.gsColor.Orange, TextureMgr.AlignOPT.CENTER_MID, 0);

        TextureMgr.Instance.DrawFont("font20", mTextRect.x + 234 * GuiControl.SCALE, mTextRect.y + 310 * GuiControl.SCALE,
                                      mDesc, gs.gsColor.TextColor, TextureMgr.AlignOPT.LEFT_BOT, 0,0.83f);

        TextureMgr.Instance.DrawInfo(mItemTexBg, mTextRect.x + 138 * GuiControl.SCALE, mTextRect.y + 228 * GuiControl.SCALE,
                                     TextureMgr.AlignOPT.CENTER_MID);
        TextureMgr.Instance.DrawInfo(mItemTex, mTextRect.x + 138 * GuiControl.SCALE, mTextRect.y + 210 * GuiControl.SCALE,
                                     TextureMgr.AlignOPT.CENTER_MID);

        if (mItemEnchantRank > 0)
        {
            string strEnchantRank = ("+" + mItemEnchantRank.ToString());
            TextureMgr.Instance.DrawFont("font28ItemGrade", mTextRect.x + 153f * GuiControl.SCALE,
               mTextRect.y + 173f * GuiControl.SCALE, strEnchantRank, Color.white, TextureMgr.AlignOPT.LEFT_TOP);
        }

        if (mItemCount > 1)
        {
            TextureMgr.Instance.DrawFont("font20OutLine", mTextRect.x + 177 * GuiControl.SCALE, mTextRect.y + 292 * GuiControl.SCALE,
            'x' + mItemCount.ToString(), new Color(0, 1, 1, 1), TextureMgr.AlignOPT.CENTER_MID, 2);
        }

        float sellDescYPos = 220.0f;
        Rect gpPosRect = TextureMgr.Instance.DrawFont("font20", mTextRect.x + 265 * GuiControl.SCALE, mTextRect.y + sellDescYPos * GuiControl.SCALE,
            mResultDesc.ToString(), gs.gsColor.YellowGreen, TextureMgr.AlignOPT.LEFT_MID, 0, 0.9f);

        TextureMgr.Instance.DrawFont("font30", mTextRect.x + 370 * GuiControl.SCALE, mTextRect.y + sellDescYPos * GuiControl.SCALE, 
            mResultGP.ToString(), gs.gsColor.YellowGreen, TextureMgr.AlignOPT.LEFT_MID, 0, 0.95f);

        // The GP mark sits 35 scaled units left of the drawn result label, using the rect that
        // DrawFont returned.
        TextureMgr.Instance.DrawInfo(mGPTex, new Vector2(gpPosRect.x - 35f * GuiControl.SCALE, mTextRect.y + sellDescYPos * GuiControl.SCALE),
         new Vector2(0.9f, 0.9f), Color.white, TextureMgr.AlignOPT.LEFT_MID);

        TextureMgr.Instance.DrawFont("font30", mRect.center.x + 87 * GuiControl.SCALE, mRect.center.y + -43 * GuiControl.SCALE, mSellingCount.ToString(),
            Color.white, TextureMgr.AlignOPT.CENTER_MID, 0, 1.3f);
    }

    public override void onDestroy()
    {
        // Cleared before the base cleanup so that later sell clicks fall back to the full stack
        // and no button writes to a closed box.
        Instance = null;
        base.onDestroy();
    }

    /// <summary>
    /// Adds a signed step, clamps the count to the allowed range, and rebuilds the GP text. E.g.
    /// with a maximum of 5, a count of 4 plus 10 gives 14, which is clamped to 5, and -200 clamps
    /// to 1.
    /// </summary>
    public void AddCount(int aAddValue)
    {
        mSellingCount += aAddValue;

        if (mSellingCount < mMinCount)
            mSellingCount = mMinCount;
        else if (mSellingCount > mMaxCount)
            mSellingCount = mMaxCount;


        mResultGP = string.Format(Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_2237"), (mSellingCount * (mSellPrice / mMaxCount)));
    }


    /// <summary>
    /// Only one picker is reachable at a time; a newer box overwrites the previous reference.
    /// </summary>
    public static UI_SellMsgBoxCountNeeded Instance = null;

}


/// <summary>
/// Increment or decrement button that steps the picker once on a tap and repeatedly, with growing
/// steps, while held.
/// </summary>
public class UI_SellMsgBoxCountNeededCountButton : GuiControl
{
    public enum eCOUNT_TYPE
    {
        DEC = 0,
        INC,
    }

    /// <summary>
    /// Seconds held, accumulated from Time.deltaTime on each drag event and reset on touch up.
    /// </summary>
    private float mPushValue = 0.0f;

    private TexInfo mCurrentButton;

    /// <summary>
    /// Field initializers load textures before the constructor body so that mOn's size can set the
    /// rect; the body then replaces them by direction.
    /// </summary>
    private TexInfo mOff = TaiManager.Instance.GetInfo("ios_img_inven_number_l1");
    private TexInfo mOn = TaiManager.Instance.GetInfo("ios_img_inven_number_l2");
    private TexInfo mOn2 = TaiManager.Instance.GetInfo("ios_img_inven_number_l3");

    private eCOUNT_TYPE mCountType;

    public UI_SellMsgBoxCountNeededCountButton(GuiControl aParent, TextureMgr.AlignOPT aLign, float aX, float aY,
        eCOUNT_TYPE aCountType = eCOUNT_TYPE.DEC)
    {
        OriginalInfo orgInfo = TextureMgr.AdjRect(aParent, aLign, aX, aY, mOn.Width, mOn.Height);
        Init(aParent, orgInfo);

        mCountType = aCountType;

        if( mCountType == eCOUNT_TYPE.DEC)
        {
            mOff = TaiManager.Instance.GetInfo("ios_img_inven_number_l1");
            // The decrement button uses l3 as its pressed image and l2 as its held image.
            mOn = TaiManager.Instance.GetInfo("ios_img_inven_number_l3");
            mOn2 = TaiManager.Instance.GetInfo("ios_img_inven_number_l2");
        }
        else if( mCountType == eCOUNT_TYPE.INC)
        {
            mOff = TaiManager.Instance.GetInfo("ios_img_inven_number_r1");
            mOn = TaiManager.Instance.GetInfo("ios_img_inven_number_r3");
            mOn2 = TaiManager.Instance.GetInfo("ios_img_inven_number_r2");
        }
        mCurrentButton = mOff;
    }

    public override void Draw(Material mat)
    {
        TextureMgr.Instance.DrawInfo(mCurrentButton, mRect.x, mRect.y, TextureMgr.AlignOPT.LEFT_TOP);

        base.Draw(mat);
    }

    public override void Update(int timeElapsed)
    {
        base.Update(timeElapsed);
    }

    /// <summary>
    /// While held, the button shows mOn and switches to mOn2 from 0.5 s. Before 0.5 s the count
    /// does not change. After that each drag event steps by 1 up to 1 s, 10 up to 2 s, 100 up to 3
    /// s, and 200 beyond that. E.g. at 1.5 s each event moves the count by 10.
    /// </summary>
    public override bool onDrag_1(Gesture_1drag h)
    {
        mCurrentButton = mOn;

        int addValue = 0;
        if (mPushValue >= 0.5f)
            mCurrentButton = mOn2;
        if (mPushValue <= 1f)
            addValue = 1;
        else if (mPushValue <= 2f)
            addValue = 10;
        else if (mPushValue <= 3f)
            addValue = 100;
        else if (mPushValue >= 3f)
            addValue = 200;


        if (mPushValue >= 0.5f)
        {
            if (mCountType == eCOUNT_TYPE.INC)
                UI_SellMsgBoxCountNeeded.Instance.AddCount(addValue);
            else if (mCountType == eCOUNT_TYPE.DEC)
                UI_SellMsgBoxCountNeeded.Instance.AddCount(-addValue);
        }
       
        // Time is added after the step, so the first event of a press sees 0 and never steps.
        mPushValue += 1.0f * Time.deltaTime;

        Singleton<LogManager>.Instance.LogUnityWarning("######### DRAG? TOUCH DOWN? ######### CountType : " + mCountType.ToString() + " ### mPushCount : " + mPushValue);
        return base.onDrag_1(h);
    }

    public override bool onTouchUp_1(Vector2 position)
    {
        // A press released at or before 0.5 s counts as a tap and moves the count by one; longer
        // presses already stepped during the drag.
        if (mPushValue <= 0.5f)
        {
            if (mCountType == eCOUNT_TYPE.INC)
                UI_SellMsgBoxCountNeeded.Instance.AddCount(1);
            else if (mCountType == eCOUNT_TYPE.DEC)
                UI_SellMsgBoxCountNeeded.Instance.AddCount(-1);
        }

        mPushValue = 0.0f;
        mCurrentButton = mOff;

        Singleton<LogManager>.Instance.LogUnityWarning("######### TOUCH UP ######### CountType : " + mCountType.ToString());
        return base.onTouchUp_1(position);
    }
}

/// <summary>
/// OK message box that collects text lines through SetText.
/// </summary>
public class UI_MessageBoxOKTextBtn : UI_MessageBoxOK
{
    public UI_MessageBoxOKTextBtn() : base(string.Empty, ConstEHeader.EHTYPE.CUR_MESSAGEBOX,false) 
    {
        
    }


    List<string> mStrList = new  List<string>();
    List<string>.Enumerator mStrIter;

    public override void Draw(Material mat)
    {
        base.Draw(mat);

        float fScale = TextureMgr.Instance.SCALE;

        float left  = -300 * fScale + mRect.width / 2;
        float top   = 330 * fScale;
        float interval = 25 * fScale;

        mStrIter = mStrList.GetEnumerator();
        while (mStrIter.MoveNext() )
        {
        }

    }

    /// <summary>
    /// Appends to the list; lines build up for the box's lifetime and nothing here removes them.
    /// </summary>
    public void SetText(string str)
    {
        mStrList.Add(str);
    }
}
