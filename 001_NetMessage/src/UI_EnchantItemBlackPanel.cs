/*
 * Shows one item being enchanted and switches between three views: before, during and after an
 * attempt. At construction it takes the item from GolfShopActionMgr, registers itself and the item
 * with EnchantActionMgr, and reads the item's name, rank, enchant info and option abilities
 * according to the current enchant type. Each frame Draw paints the background and item stats,
 * then a view chosen by mState: description and expected gains, the gauge percentage, or a
 * before/after comparison. StartEnchant and EndEnchant drive the attempt through SetState, which
 * also rebuilds or clears the row of item description buttons.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using NetMessage;
using gs;

public class UI_EnchantItemBlackPanel : GuiControl
{
    private TexInfo mBGTex = null;
    /// <summary>
    /// Item taken from GolfShopActionMgr at construction and also stored in EnchantActionMgr.Item.
    /// EndEnchant casts it to InvenFashionItem for fashion enchants.
    /// </summary>
    public InvenItemBase mInvenItemBase;
    private TexInfo mItemTex = null;
    private TexInfo mEnchantItemTex = null;
    /// <summary>
    /// Raw name of a fixed item looked up at construction. DrawDescText localizes it only for the
    /// red message shown when the selected button's item is not enabled.
    /// </summary>
    private string mEnchantItemName;
    
    private UI_EnchantItemGauge mGauge;

    /// <summary>
    /// Description buttons built by CreateItemBtnList when the state becomes NOT, and destroyed
    /// when it becomes PROGRESS.
    /// </summary>
    private List<UI_EnchantItemDescBtn> mItemBtnList = new List<UI_EnchantItemDescBtn>();
    private string sItemName = string.Empty;
    /// <summary>
    /// Picks the view Draw paints. It is written only in SetState.
    /// </summary>
    private EnchantStruct.ENCHANT_STATE mState;
    
    /// <summary>
    /// Holds at most one result animation. SetState destroys it on every state change, and
    /// EndEnchant replaces it with a new one.
    /// </summary>
    private GuiOneShotAni_Enchant mEnchantAniTex;

    private TexInfo mArrowTex = null;
    private TexInfo mResultArrowTex = null;

    /// <summary>
    /// Stats source for DrawItemInfo. The constructor sets it according to enchant type, and
    /// SetEnchantInfo replaces it with EnchantItemManager's info after each attempt.
    /// </summary>
    private ENCHANTINFO enchantInfo = null;

    private int nP = 0;
    private int nI = 0;
    private int nC = 0;
    private int nS = 0;
    private int nEnchantRank = 0;
    private int nEnchantRankMax = 0;
    private int nEnchantTryCount = 0;
    private int nItemRank;

    /// <summary>
    /// Starts as four zeros and uses the same index layout as abt. The constructor replaces it with
    /// the item's option abilities for club, bag and cover items. Fashion items keep the zeros.
    /// </summary>
    int[] nClubOptionAbility = new int[4];

    private UI_EnchantItemAddPanel mEnchantItemAddPanel;
    private AudioSource mGaugeSound = null;

    /// <summary>
    /// Copy of mInvenItemBase. DrawItemInfo draws nothing while it is null.
    /// </summary>
    InvenItemBase invenItemBase;

    private UI_EnchantItem_AddBtn mAddBtn;
    private UI_EnchantBuyItemBtn mBuyBtn;
    /// <summary>
    /// Static flag that is cleared in every constructor. It is set to true only when the
    /// constructor itself triggers the add button because no tries remain.
    /// </summary>
    public static bool mUsePanel;
    
    int mResetTime = 0;
    
    /// <summary>
    /// These three IDs are assigned only when one of the selected button's effect items matches a
    /// list in CreateItemBtnList. They are never cleared, and GetShowItemText receives them.
    /// </summary>
    private int mNeedItemId;
    private int mShow1ItemId;
    private int mShow2ItemId;

    public UI_EnchantItemBlackPanel(GuiControl parent, TextureMgr.AlignOPT alignOpt, float marginx, float marginy, float sizex, float sizey)
    {
        // Computes this panel's rect from the parent's rect, the alignment and the margins and
        // size, then initializes the control with it.
        OriginalInfo rt = TextureMgr.AdjRect(parent.ControlRt, alignOpt, marginx, marginy, sizex, sizey);
        Init(parent, rt);

        mUsePanel = false;
        // With no selected button, CreateItemBtnList and DrawDescText return early, so a new panel
        // starts with no button row or description.
        Singleton<EnchantActionMgr>.Instance.mSelectBtn = null;

        mBGTex = TaiManager.Instance.GetInfo("ios_img_enchant_bg");
        mArrowTex = TaiManager.Instance.GetInfo("ios_img_enchant_arrow");
        mResultArrowTex = TaiManager.Instance.GetInfo("ios_img_enchant_result_arrow");

        mEnchantItemTex = TaiManager.Instance.GetInfo(gsString.GetItemTextureName(38009));

        ItemBase itemBase = Singleton<ItemManager>.Instance.GetItem(37006);
        mEnchantItemName = itemBase.m_strName;

        // The gauge is a child control. DrawProgress reads its percentage, and StartEnchant starts
        // it.
        mGauge = new UI_EnchantItemGauge( this, TextureMgr.AlignOPT.LEFT_TOP, 10, 9, 670, 130 );

        mBuyBtn = new UI_EnchantBuyItemBtn( this, TextureMgr.AlignOPT.RIGHT_TOP, 10, 266 );
        // Starts hidden. Update decides its visibility each frame.
        mBuyBtn.Hide();

        // Chained assignment: the same item reference goes to EnchantActionMgr.Item and to this
        // field. onDestroy clears EnchantActionMgr.Item.
        Singleton<EnchantActionMgr>.Instance.Item = mInvenItemBase = GolfShopActionMgr.Instance.Item;
        Singleton<EnchantActionMgr>.Instance.mEnchantPanel = this;

        if (mInvenItemBase != null)
        {
            ITEM_TYPE kItemType = Singleton<ItemManager>.Instance.GetItem(mInvenItemBase.m_iItemID).m_eItemType;
            // The add-tries button exists only for non-fashion items. When the item is null or
            // fashion, mAddBtn stays null, which also blocks the automatic add flow below.
            if (kItemType != ITEM_TYPE.ITEM_TYPE_FASHION)
            {
                mAddBtn = new UI_EnchantItem_AddBtn(this, "ios_btn_info_cash+_normal", "ios_btn_info_cash+_click", TextureMgr.AlignOPT.RIGHT_TOP, 47, 69);
            }
        }

        invenItemBase = mInvenItemBase;
        // Instance is set before the type branches, so the early returns below still leave this
        // panel registered.
        Instance = this;

        if (invenItemBase != null)
        {
            // Each branch casts the item to the class matching mEnchantType. The club, golf bag
            // and cover branches perform the same steps on their own types.
            if (Singleton<EnchantActionMgr>.Instance.mEnchantType == EnchantStruct.ENCHANT_TYPE.ENCHANT_TYPE_CLUB)
            {
                InvenClubItem item = invenItemBase as InvenClubItem;

                if (item.m_ItemBase == null)
                {
                    // This return also skips the name truncation at the end and leaves enchantInfo
                    // null, so DrawItemInfo logs an error and draws nothing each frame.
                    return;
                }

                sItemName = Singleton<LocalizedMgr>.Instance.GetLocalText(item.m_ItemBase.m_strName, false);

                enchantInfo = item.m_Inven.enchantInfo;

                nItemRank = item.m_Inven.itemRank;

                // Remaining tries are max minus used; for example, a max of 5 with 5 used gives 0.
                // At 0 or below, with an add button and a rank still under MaxEnchantCount, the
                // panel clicks the add button itself and sets mUsePanel.
                int remainTry = item.m_Inven.enchantInfo.enchantTryCountMax - item.m_Inven.enchantInfo.enchantTryCount;
                bool canEnchant = Singleton<EnchantInfoManager>.Instance.MaxEnchantCount > item.m_Inven.enchantInfo.enchantRank;
                if (remainTry <= 0 && mAddBtn != null && canEnchant)
                {
                    mUsePanel = true;
                    mAddBtn.ClickAction();
                }

                // Replaces the zero array with this item's option abilities. DrawItemInfo adds
                // them to the enchant stats.
                nClubOptionAbility = item.GetClubOptionAbility();
            }
            else if (Singleton<EnchantActionMgr>.Instance.mEnchantType == EnchantStruct.ENCHANT_TYPE.ENCHANT_TYPE_GOLFBAG)
            {
                InvenGolfBagItem item = invenItemBase as InvenGolfBagItem;

                if (item.m_ItemBase == null)
                {
                    return;
                }

                sItemName = Singleton<LocalizedMgr>.Instance.GetLocalText(item.m_ItemBase.m_strName, false);

                enchantInfo = item.m_Inven.enchantInfo;

                nItemRank = item.m_Inven.itemRank;

                int remainTry = item.m_Inven.enchantInfo.enchantTryCountMax - item.m_Inven.enchantInfo.enchantTryCount;
                bool canEnchant = Singleton<EnchantInfoManager>.Instance.MaxEnchantCount > item.m_Inven.enchantInfo.enchantRank;
                if (remainTry <= 0 && mAddBtn != null && canEnchant)
                {
                    mUsePanel = true;
                    mAddBtn.ClickAction();
                }

                nClubOptionAbility = item.GetClubOptionAbility();
            }
            else if (Singleton<EnchantActionMgr>.Instance.mEnchantType == EnchantStruct.ENCHANT_TYPE.ENCHANT_TYPE_COVER)
            {
                InvenCoverItem item = invenItemBase as InvenCoverItem;

                if (item.m_ItemBase == null)
                {
                    return;
                }

                sItemName = Singleton<LocalizedMgr>.Instance.GetLocalText(item.m_ItemBase.m_strName, false);

                enchantInfo = item.m_Inven.enchantInfo;

                nItemRank = item.m_Inven.itemRank;

                int remainTry = item.m_Inven.enchantInfo.enchantTryCountMax - item.m_Inven.enchantInfo.enchantTryCount;
                bool canEnchant = Singleton<EnchantInfoManager>.Instance.MaxEnchantCount > item.m_Inven.enchantInfo.enchantRank;
                if (remainTry <= 0 && mAddBtn != null && canEnchant)
                {
                    mUsePanel = true;
                    mAddBtn.ClickAction();
                }

                nClubOptionAbility = item.GetClubOptionAbility();
            }
            else if (Singleton<EnchantActionMgr>.Instance.mEnchantType == EnchantStruct.ENCHANT_TYPE.ENCHANT_TYPE_FASHION)
            {
                InvenFashionItem item = invenItemBase as InvenFashionItem;

                if (item.m_ItemBase == null)
                {
                    return;
                }

                sItemName = Singleton<LocalizedMgr>.Instance.GetLocalText(item.m_ItemBase.m_strName, false);

                // Fashion takes its enchant info from EnchantActionMgr's fashion slot info, not
                // from the item. nItemRank and nClubOptionAbility keep their initial values.
                enchantInfo = Singleton<EnchantActionMgr>.Instance.mDrawFashionSlotInfo.enchantInfo;
            }
        }

        // Passes the name through StringReduece with font20, a width of 320 scaled units and
        // spacing 1.5. DrawItemInfo uses the same font and spacing to draw it.
        sItemName = CUtil.Instance.StringReduece("font20", sItemName, 320 * TextureMgr.Instance.SCALE, TextureMgr.AlignOPT.LEFT_TOP, 0, 1.5f);
    }

    /// <summary>
    /// Static reference to the live panel. The constructor sets it and onDestroy clears it.
    /// </summary>
    public static UI_EnchantItemBlackPanel Instance = null;

    public void EnchantItemAddPanel(PRICE_TYPE eMoneyType, int nMoney, short invenIdx)
    {
        // Only one add panel exists at a time. Calls made while one is open are ignored until
        // DestroyAddPanel clears the field.
        if (mEnchantItemAddPanel == null)
        {
            mEnchantItemAddPanel = new UI_EnchantItemAddPanel(this, eMoneyType, nMoney, invenIdx);
        }
    }

    public void DestroyAddPanel()
    {
        if (mEnchantItemAddPanel != null)
        {
            // Destroys the add panel and nulls the field, so the next EnchantItemAddPanel call
            // builds a fresh panel.
            mEnchantItemAddPanel.Destroy(false);
            mEnchantItemAddPanel = null;
        }
    }

    public bool IsProgressState()
    {
        // True only between StartEnchant and the next SetState to another state.
        return mState == EnchantStruct.ENCHANT_STATE.ENCHANT_STATE_PROGRESS;
    }

    public override void Draw(Material mat)
    {
        // Drawing order matters. Background goes first, then item info, which also refreshes
        // nP..nS for DrawDescText, then the state view. base.Draw renders child controls such as
        // the gauge, buttons and animations last, on top.
        DrawBlackBox();
        DrawItemInfo();

        switch (mState)
        {
            case EnchantStruct.ENCHANT_STATE.ENCHANT_STATE_NOT:
                DrawDescText();

                break;

            case EnchantStruct.ENCHANT_STATE.ENCHANT_STATE_PROGRESS:
                DrawProgress();

                break;

            case EnchantStruct.ENCHANT_STATE.ENCHANT_STATE_RESULT:
                DrawResult();

                break;
        }

        base.Draw(mat);
    }

    public void SetEnchantInfo()
    {
        // Takes a reference to EnchantItemManager's current info, so later draws show the
        // post-attempt values.
        enchantInfo = Singleton<EnchantItemManager>.Instance.m_EnchantInfo;
    }

    public override void Update(int timeElapsed)
    {
        base.Update(timeElapsed);
        // The buy button is hidden when no button is selected, when either CASH2 button is
        // selected, or in any state other than NOT. Otherwise it is shown only if the quick shop
        // is open for the selected button ID.
        if (mBuyBtn != null)
            if (Singleton<EnchantActionMgr>.Instance.mSelecBtnID == EnchantStruct.ENCHANT_BTN_ID.ENCHANT_BTN_NOTID
                || Singleton<EnchantActionMgr>.Instance.mSelecBtnID == EnchantStruct.ENCHANT_BTN_ID.ENCHANT_BTN_CLUB_CASH2
                || Singleton<EnchantActionMgr>.Instance.mSelecBtnID == EnchantStruct.ENCHANT_BTN_ID.ENCHANT_BTN_FASHION_CASH2
                || mState != EnchantStruct.ENCHANT_STATE.ENCHANT_STATE_NOT)

                mBuyBtn.Hide();
            else
            {
                if (Singleton<EnchantInfoManager>.Instance.IsEnchantQuickShopOpen((int)Singleton<EnchantActionMgr>.Instance.mSelecBtnID))
                    mBuyBtn.Show();
                else
                    mBuyBtn.Hide();
            }
    }

    protected void DrawBlackBox()
    {
        // Centered horizontally on the panel, with its top 28 scaled units above the panel's top
        // edge.
        TextureMgr.Instance.DrawInfo(mBGTex, mRect.x + mRect.width / 2, mRect.y - 28 * TextureMgr.Instance.SCALE, TextureMgr.AlignOPT.CENTER_TOP);
    }

    protected void DrawItemInfo()
    {
        if (invenItemBase == null)
        {
            return;
        }

        if (enchantInfo == null)
        {
            Singleton<LogManager>.Instance.LogError("enchantInfo is null");
            return;
        }

        // Reads the stats in abt index order 0, 2, 1, 3 into P, I, C, S.
        nP = enchantInfo.abt[0];
        nI = enchantInfo.abt[2];
        nC = enchantInfo.abt[1];
        nS = enchantInfo.abt[3];
        nEnchantRank = enchantInfo.enchantRank;
        nEnchantRankMax = enchantInfo.enchantRankMax;
        // Shows remaining tries, not used ones; for example, a max of 10 with 3 used shows 7.
        nEnchantTryCount = enchantInfo.enchantTryCountMax - enchantInfo.enchantTryCount;

        float scale = TextureMgr.Instance.SCALE;
        // The item texture is looked up by item ID on every draw.
        string strTexName = gsString.GetItemTextureName(invenItemBase.m_iItemID);
        mItemTex = TaiManager.Instance.GetInfo(strTexName);
        TextureMgr.Instance.DrawInfo(mItemTex, new Vector2(mRect.x + 137 * scale, mRect.y + 75 * scale), new Vector2(1.0f, 1.0f), Color.white, TextureMgr.AlignOPT.CENTER_MID);

        float _textX = mRect.x + 225 * scale;
        float _textY = mRect.y +  28 * scale;

        TextureMgr.Instance.DrawFont("font20", _textX, _textY - 4 * scale, sItemName, Color.white, TextureMgr.AlignOPT.LEFT_TOP, 0, 1.5f);

        // The rank label appears only for rank 1 or more, drawn as, for example, "+3" over the
        // item icon.
        if (nEnchantRank > 0)
        {
            string enchantRankText = "+" + nEnchantRank.ToString();
            TextureMgr.Instance.DrawFont("font28ItemGrade", mRect.x + 150 * scale, mRect.y + 40 * scale, enchantRankText, Color.white, TextureMgr.AlignOPT.LEFT_TOP, 0, 1.0f);
        }

        TextureMgr.Instance.DrawItemGrade(mRect.x + mRect.width - 138 * scale, _textY - 5 * scale, (eITEM_RANK)nItemRank);
        _textY += 47 * scale;

        {
            // Each displayed stat is the enchant stat plus the option ability at the same index;
            // for example, a P of 20 plus an option value of 5 shows 25.
            int draw_p = nP + nClubOptionAbility[0];
            int draw_i = nI + nClubOptionAbility[2];
            int draw_c = nC + nClubOptionAbility[1];
            int draw_s = nS + nClubOptionAbility[3];

            TextureMgr.Instance.DrawAbility(_textX, _textY, draw_p, draw_i, draw_c, draw_s, Color.black, 0f, true, 1f, 1f);
        }

        _textY += 33 * scale;

        // The remaining-tries line is drawn only for club, golf bag and cover enchants, never for
        // fashion.
        if (Singleton<EnchantActionMgr>.Instance.mEnchantType == EnchantStruct.ENCHANT_TYPE.ENCHANT_TYPE_CLUB
            || Singleton<EnchantActionMgr>.Instance.mEnchantType == EnchantStruct.ENCHANT_TYPE.ENCHANT_TYPE_GOLFBAG
            || Singleton<EnchantActionMgr>.Instance.mEnchantType == EnchantStruct.ENCHANT_TYPE.ENCHANT_TYPE_COVER)
        {
            string enchantText = Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_53", false) + " : " + nEnchantTryCount;

            TextureMgr.Instance.DrawFont("font20", _textX, _textY, enchantText, Color.white, TextureMgr.AlignOPT.LEFT_TOP, 0, 1.0f);
        }
    }

    /// <summary>
    /// Checks the need, show1 and show2 item IDs in that order. It returns the first text whose
    /// item InvenManager finds and whose table entry for the button is not "NONE" in any letter
    /// case. A missing key logs an error and moves on to the next ID. The result is a localization
    /// key that the caller localizes.
    /// </summary>
    protected string GetShowItemText(EnchantStruct.ENCHANT_BTN_ID eEnchantId, int needItemId, int show1ItemID, int show2ItemID)
    {
        string strDesc = string.Empty;

        // No button selected means no description, before any lookup.
        if (eEnchantId == EnchantStruct.ENCHANT_BTN_ID.ENCHANT_BTN_NOTID)
        {
            return strDesc;
        }

        InvenUseItem useItem = Singleton<InvenManager>.Instance.GetUseItemByItemID(needItemId);
        if (useItem != null)
        {
            if (Singleton<EnchantInfoManager>.Instance.NeedItemDesc.ContainsKey((int)eEnchantId))
            {
                if (Singleton<EnchantInfoManager>.Instance.NeedItemDesc[(int)eEnchantId].ToUpper().Equals("NONE") == false)
                {
                    return Singleton<EnchantInfoManager>.Instance.NeedItemDesc[(int)eEnchantId];
                }
            }
            else
            {
                Singleton<LogManager>.Instance.LogError(string.Format("{0} is not contained in {1}", ((int)eEnchantId).ToString(), "NeedItemDesc"));
            }

        }


        useItem = Singleton<InvenManager>.Instance.GetUseItemByItemID(show1ItemID);
        if (useItem != null)
        {
            if (Singleton<EnchantInfoManager>.Instance.Show1ItemDesc.ContainsKey((int)eEnchantId))
            {
                if (Singleton<EnchantInfoManager>.Instance.Show1ItemDesc[(int)eEnchantId].ToUpper().Equals("NONE") == false)
                {
                    return Singleton<EnchantInfoManager>.Instance.Show1ItemDesc[(int)eEnchantId];
                }
            }
            else
            {
                Singleton<LogManager>.Instance.LogError(string.Format("{0} is not contained in {1}", ((int)eEnchantId).ToString(), "Show1ItemDesc"));
            }
        }

        useItem = Singleton<InvenManager>.Instance.GetUseItemByItemID(show2ItemID);
        if (useItem != null)
        {
            if (Singleton<EnchantInfoManager>.Instance.Show2ItemDesc.ContainsKey((int)eEnchantId))
            {
                if (Singleton<EnchantInfoManager>.Instance.Show2ItemDesc[(int)eEnchantId].ToUpper().Equals("NONE") == false)
                {
                    return Singleton<EnchantInfoManager>.Instance.Show2ItemDesc[(int)eEnchantId];
                }
            }
            else
            {
                Singleton<LogManager>.Instance.LogError(string.Format("{0} is not contained in {1}", ((int)eEnchantId).ToString(), "Show2ItemDesc"));
            }
        }

        // Returned when none of the three IDs yields a usable description.
        return string.Empty;
    }

    protected void DrawDescText()
    {
        float scale = TextureMgr.Instance.SCALE;
        string strDesc;

        // Computed before the null check, so the lookups run even on frames that return early.
        strDesc = GetShowItemText(Singleton<EnchantActionMgr>.Instance.mSelecBtnID, mNeedItemId, mShow1ItemId, mShow2ItemId);

        if (Singleton<EnchantActionMgr>.Instance.mSelectBtn == null)
        {
            return;
        }

        // An enabled item shows its description text at half opacity. Otherwise a red message is
        // formatted with the localized enchant item name and "1".
        if (Singleton<EnchantActionMgr>.Instance.mSelectEnableItem == true)
        {
            TextureMgr.Instance.DrawFont("font20", mRect.x + mRect.width / 2, mRect.y + 225 * scale, Singleton<LocalizedMgr>.Instance.GetLocalText(strDesc, false), new Color(1f, 1f, 1f, 0.5f), TextureMgr.AlignOPT.CENTER_MID);
        }
        else
        {
            string str = string.Format(Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_390", false), Singleton<LocalizedMgr>.Instance.GetLocalText(mEnchantItemName, false), "1");
            Rect r = TextureMgr.Instance.DrawFont("font20", mRect.x + mRect.width / 2, mRect.y + 225 * scale, str, Color.red, TextureMgr.AlignOPT.CENTER_MID);
        }

        if (Singleton<EnchantActionMgr>.Instance.mSelecBtnID != EnchantStruct.ENCHANT_BTN_ID.ENCHANT_BTN_NOTID)
        {
            string strShowMessage = string.Empty;

            // Expected gains come from the sum of the four enchant stats, rounded up. For a sum of
            // 90, GP shows +5 (4.5) to +9. CASH1 shows +9 to +14 (13.5). CASH2 shows +14.
            if (Singleton<EnchantActionMgr>.Instance.mSelecBtnID == EnchantStruct.ENCHANT_BTN_ID.ENCHANT_BTN_CLUB_GP)
            {
                string strTemp = string.Format("Good : ###4+{0}###4 ~ Great : ###4+{1}###4", Mathf.Ceil((nP + nI + nC + nS) * 0.05f),
                    Mathf.Ceil((nP + nI + nC + nS) * 0.1f));

                TextureMgr.Instance.DrawFont("font30_Main", mRect.x + mRect.width / 2, mRect.y + 170 * scale,
                    strTemp, Color.white, TextureMgr.AlignOPT.CENTER_MID);

                strShowMessage = Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_622", false);
            }
            else if (Singleton<EnchantActionMgr>.Instance.mSelecBtnID == EnchantStruct.ENCHANT_BTN_ID.ENCHANT_BTN_CLUB_CASH1)
            {
                string strTemp = string.Format("Great : ###4+{0}###4 ~ Excellent : ###4+{1}###4", Mathf.Ceil((nP + nI + nC + nS) * 0.1f),
                    Mathf.Ceil((nP + nI + nC + nS) * 0.15f));

                TextureMgr.Instance.DrawFont("font30_Main", mRect.x + mRect.width / 2, mRect.y + 170 * scale,
                    strTemp, Color.white, TextureMgr.AlignOPT.CENTER_MID);

                strShowMessage = Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_623", false);
            }
            else if (Singleton<EnchantActionMgr>.Instance.mSelecBtnID == EnchantStruct.ENCHANT_BTN_ID.ENCHANT_BTN_CLUB_CASH2)
            {
                string strTemp = string.Format("Excellent : ###4+{0}###4", Mathf.Ceil((nP + nI + nC + nS) * 0.15f));

                TextureMgr.Instance.DrawFont("font30_Main", mRect.x + mRect.width / 2, mRect.y + 170 * scale,
                    strTemp, Color.white, TextureMgr.AlignOPT.CENTER_MID);

                strShowMessage = Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_624", false);
            }

            // For button IDs other than the three club buttons, strShowMessage stays empty and
            // this draws an empty string.
            TextureMgr.Instance.DrawFont("font20", mRect.x + mRect.width / 2, mRect.y + 200 * scale,
                strShowMessage, Color.white, TextureMgr.AlignOPT.CENTER_MID);
        }

    }

    protected void DrawProgress()
    {
        string strText = Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_477", false);
        TextureMgr.Instance.DrawFont("font20", mRect.x + mRect.width / 2, mRect.y + 202 * TextureMgr.Instance.SCALE, strText, Color.white, TextureMgr.AlignOPT.CENTER_TOP);

        // The gauge percentage is truncated to an int, so 73.9 shows as "73%".
        int nPercent = (int)mGauge.GetPercent();

        string strPercent = nPercent + "%";
        TextureMgr.Instance.DrawFont("font55", mRect.x + mRect.width / 2, mRect.y + 222 * TextureMgr.Instance.SCALE, strPercent, new Color(0, 1, 0.96f, 1), TextureMgr.AlignOPT.CENTER_TOP);
    }

    protected void DrawResult()
    {
        float scale = TextureMgr.Instance.SCALE;

        // Two boxes of equal width sit side by side: grey on the left for the values before the
        // attempt, and gold on the right for after.
        float x = mRect.x + 85 * scale;
        float y = mRect.y + 238 * scale;
        float w = 260 * scale;
        TextureMgr.Instance.DrawSolidRect(new Rect(x, y, w, 70 * scale), new Color(0.35f, 0.35f, 0.35f, 1f));
        TextureMgr.Instance.DrawSolidRect(new Rect(x + w, y, w, 70 * scale), new Color(0.62f, 0.5f, 0.31f, 1));

        // The arrow is drawn 8 scaled units left of the seam between the two boxes, so it overlaps
        // both.
        TextureMgr.Instance.DrawInfo(mResultArrowTex, x + w - 8 * scale, y, TextureMgr.AlignOPT.LEFT_TOP);

        // "Current" comes from EnchantItemManager and "old" from the snapshot in
        // EnchantActionMgr.mPreEnchantInfo, which DrawResult expects to be set before the result
        // state.
        short[] curAbt = Singleton<EnchantItemManager>.Instance.m_EnchantInfo.abt;
        short[] oldAbt = Singleton<EnchantActionMgr>.Instance.mPreEnchantInfo.abt;

        // The change for each stat is new minus old; for example, an old P of 10 and a new P of 13
        // gives +3.
        int change_p = curAbt[0] - oldAbt[0];
        int change_i = curAbt[2] - oldAbt[2];
        int change_c = curAbt[1] - oldAbt[1];
        int change_s = curAbt[3] - oldAbt[3];

        // Ordered P, C, I, S, which matches the abt indices 0 to 3 used by the DrawAbility calls
        // beside it.
        int[] arrChangeAbt = { change_p, change_c, change_i, change_s };

        TextureMgr.Instance.DrawAbility(x + 25 * scale, y + 44 * scale, oldAbt, Color.black, 0f, true, 1f, 1f);

        TextureMgr.Instance.DrawAbility(x + 25 * scale + w, y + 44 * scale, curAbt, Color.black, 0f, true, 1f, 1f);

        TextureMgr.Instance.DrawChangeAbility(x + 25 * scale + w, y + 73 * scale, arrChangeAbt, Color.black);

        // The result view shows tries before and after this attempt, so the left box shows remainTry +
        // 1. For example, if 3 tries remain now, the left box shows 4.
        int remainTry = Singleton<EnchantItemManager>.Instance.m_EnchantInfo.enchantTryCountMax - Singleton<EnchantItemManager>.Instance.m_EnchantInfo.enchantTryCount;

        string str = string.Format(Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_452", false), (remainTry + 1).ToString());
        TextureMgr.Instance.DrawFont("font20", x + w / 2, y + 22 * scale, str, Color.white, TextureMgr.AlignOPT.CENTER_MID);

        string strEnchantInfo = string.Empty;

        int nEnchantResult = Singleton<EnchantItemManager>.Instance.m_EnchantInfo.enchantRank - Singleton<EnchantActionMgr>.Instance.mPreEnchantInfo.enchantRank;

        if (nEnchantResult > 0)
        {
            strEnchantInfo = Singleton<EnchantItemManager>.Instance.m_EnchantInfo.enchantRank.ToString();
        }
        else
        {
            strEnchantInfo = Singleton<EnchantItemManager>.Instance.m_EnchantInfo.enchantRank.ToString();
        }

        // The right box shows the tries left now, paired with the left box's count plus one.
        str = string.Format(Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_452", false), remainTry.ToString());
        TextureMgr.Instance.DrawFont("font20", x + w + w / 2, y + 22 * scale, str, Color.white, TextureMgr.AlignOPT.CENTER_MID);
    }

    public void StartEnchant()
    {
        // SetState clears the item buttons and any animation first. Then the gauge starts, and the
        // looping sound is kept so EndEnchant can stop it.
        SetState(EnchantStruct.ENCHANT_STATE.ENCHANT_STATE_PROGRESS);
        mGauge.Start();

        mGaugeSound = Singleton<EffectSoundManager>.Instance.Play("UI/Enchant/Enhance_gage", true, 1f);
    }   

    public void EndEnchant()
    {
        // Adds a particle effect as a child of this panel for the result.
        UI_Particle particle = new UI_Particle(this, "prefabs/p_enchant", new Vector3(0.036f, 0.782f, 0) );

        SetState(EnchantStruct.ENCHANT_STATE.ENCHANT_STATE_RESULT);

        // Enables or disables the right border's buttons according to whether
        // EnchantItemManager.CheckTry allows another attempt.
        SetChildBtnEnable(Singleton<EnchantItemManager>.Instance.CheckTry());

        if (mEnchantAniTex != null)
        {
            mEnchantAniTex.Destroy(false);
            mEnchantAniTex = null;
        }

        // For fashion, refreshes the drawn slot info from the player's fashion slot data for this
        // item's fashion type. It returns early if the item has no item base.
        if (Singleton<EnchantActionMgr>.Instance.mEnchantType == EnchantStruct.ENCHANT_TYPE.ENCHANT_TYPE_FASHION)
        {
            InvenFashionItem item = mInvenItemBase as InvenFashionItem;
            if (item.m_ItemBase == null)
            {
                return;
            }
            Singleton<EnchantActionMgr>.Instance.mDrawFashionSlotInfo = Singleton<RoomManager>.Instance.MyPlayer.m_kFashionSlotData.GetSlotInfo(item.m_ItemBase.m_eFashionType);
        }

        // Updates the right border's button text after the attempt.
        Singleton<EnchantActionMgr>.Instance.mEnchantItemRightBoarder.ButtonTextRefresh();

        if (mGaugeSound != null)
        {
            Singleton<EffectSoundManager>.Instance.Stop(mGaugeSound);
        }

        // The animation depends on the selected button and the result. A result of 0 uses
        // resultAnimation and any other value uses exceptAnimation; for example, CASH1 with result
        // 0 plays enchant_excellent. For other buttons both strings stay empty.
        string resultAnimation = string.Empty;
        string exceptAnimation = string.Empty;

        if (Singleton<EnchantActionMgr>.Instance.mSelecBtnID == EnchantStruct.ENCHANT_BTN_ID.ENCHANT_BTN_CLUB_GP)
        {
            exceptAnimation = "TinyAni/enchant_good";
            resultAnimation = "TinyAni/enchant_great";
        }
        else if (Singleton<EnchantActionMgr>.Instance.mSelecBtnID == EnchantStruct.ENCHANT_BTN_ID.ENCHANT_BTN_CLUB_CASH1)
        {
            exceptAnimation = "TinyAni/enchant_great";
            resultAnimation = "TinyAni/enchant_excellent";
        }
        else if (Singleton<EnchantActionMgr>.Instance.mSelecBtnID == EnchantStruct.ENCHANT_BTN_ID.ENCHANT_BTN_CLUB_CASH2)
        {
            exceptAnimation = "TinyAni/enchant_excellent";
            resultAnimation = "TinyAni/enchant_excellent";
        }

        if (Singleton<EnchantItemManager>.Instance.m_nEnchantResult == 0)
        {
            mEnchantAniTex = new GuiOneShotAni_Enchant(this, resultAnimation, new Vector2(mRect.x + mRect.width / 2, mRect.y + mRect.height / 2 + 15 * TextureMgr.Instance.SCALE), null);
            Singleton<EffectSoundManager>.Instance.PlayOneShot("UI/Enchant/Enhance_success", 1f);
        }
        else
        {
            mEnchantAniTex = new GuiOneShotAni_Enchant(this, exceptAnimation, new Vector2(mRect.x + mRect.width / 2, mRect.y + mRect.height / 2 + 15 * TextureMgr.Instance.SCALE), null);
            Singleton<EffectSoundManager>.Instance.PlayOneShot("UI/Enchant/Enhance_success", 1f);
        }

        // Runs after the animation setup, so DrawItemInfo shows the new stats from the next frame
        // on. Then it updates achievement progress for enchanting and refreshes every shop equip
        // UI.
        SetEnchantInfo();
        Singleton<ArchiveManager>.Instance.CheckProgressByType(ArchiveStruct.eArchiveType.eEnchant, 0, false, false);

        Singleton<PlayShopUIManager>.Instance.RefreshShopItemUIs(UI_PlayShopEquipBase.eEquipBtnType.ALL);
    }

    public void SetChildBtnEnable(bool bEnable)
    {
        // Forwards to the parent, cast to UI_EnchantItemRightBoarder, with fixed extra flags of
        // true and false.
        var parents = mParentControl as UI_EnchantItemRightBoarder;
        parents.SetChildBtnEnable(bEnable, true, false);
    }

    public void SetState(EnchantStruct.ENCHANT_STATE state)
    {
        mState = state;
        // Every state change resets the timer and drops any running animation.
        mResetTime = 0;

        if (mEnchantAniTex != null)
        {
            mEnchantAniTex.Destroy(false);
            mEnchantAniTex = null;
        }

        // NOT rebuilds the item buttons and PROGRESS removes them. RESULT leaves the list as it
        // is, which is empty after a normal start-then-end sequence.
        switch (state)
        {
            case EnchantStruct.ENCHANT_STATE.ENCHANT_STATE_NOT:
                CreateItemBtnList();
                break;
            case EnchantStruct.ENCHANT_STATE.ENCHANT_STATE_PROGRESS:
                ClearItemBtnList();
                break;
        }
    }

    void ClearItemBtnList()
    {
        for (int i = 0; i < mItemBtnList.Count; i++)
        {
            // Destroys each button control before emptying the list, so no orphan controls remain
            // among the children.
            mItemBtnList[i].DestroyCtrl(false);
        }
        mItemBtnList.Clear();
    }

    /// <summary>
    /// Builds up to three buttons in the order show1, show2, need. A list takes part only if it is
    /// non-empty and contains no -1. For each list, it binds the first of the selected button's
    /// three effect items whose ID is in the list and records that ID. If none match, it shows the
    /// list's last ID with no item attached.
    /// </summary>
    void CreateItemBtnList()
    {

        ClearItemBtnList();

        if (Singleton<EnchantActionMgr>.Instance.mSelectBtn == null)
        {
            return;
        }

        int btnID = (int)Singleton<EnchantActionMgr>.Instance.mSelecBtnID;

        List<int> needItems = Singleton<EnchantInfoManager>.Instance.GetNeedItemIDList(btnID);
        List<int> resultItems1 = Singleton<EnchantInfoManager>.Instance.GetShowItemIDList(1, btnID);
        List<int> resultItems2 = Singleton<EnchantInfoManager>.Instance.GetShowItemIDList(2, btnID);

        int nTotalItemNum = 0;

        // The number of lists that take part fixes the centering of the row.
        if (needItems.Count > 0 && !needItems.Contains(-1))
        {
            nTotalItemNum++;
        }

        if (resultItems1.Count > 0 && !resultItems1.Contains(-1))
        {
            nTotalItemNum++;
        }

        if (resultItems2.Count > 0 && !resultItems2.Contains(-1))
        {
            nTotalItemNum++;
        }


        int nItemID = 0;

        // Each group's x position is computed from the buttons already added, so skipped groups
        // leave no gap.
        float posX = GetShowItemDrawSetPosX(nItemID, nTotalItemNum);

        if (resultItems1.Count > 0 && !resultItems1.Contains(-1))
        {
            bool bContain = false;

            // Only effect slots 0 to 2 are scanned. The first match wins and ends the scan.
            for (int i = 0; i < 3; i++)
            {
                if (Singleton<EnchantActionMgr>.Instance.mSelectBtn.mMyItemEffect[i] != null)
                {
                    if (resultItems1.Contains(Singleton<EnchantActionMgr>.Instance.mSelectBtn.mMyItemEffect[i].m_iItemID))
                    {
                        mItemBtnList.Add(new UI_EnchantItemDescBtn(this, "ios_img_enchant_itembg_normal", "ios_img_enchant_itembg_on", TextureMgr.AlignOPT.CENTER_BOT, posX, 10, Singleton<EnchantActionMgr>.Instance.mSelectBtn.mMyItemEffect[i], 0));
                        nItemID++;

                        bContain = true;
                        mShow1ItemId = Singleton<EnchantActionMgr>.Instance.mSelectBtn.mMyItemEffect[i].m_iItemID;

                        break;
                    }
                }
            }

            // Fallback button: shows the last ID in the list with a null item.
            if (!bContain && resultItems1[resultItems1.Count - 1] != -1)
            {
                mItemBtnList.Add(new UI_EnchantItemDescBtn(this, "ios_img_enchant_itembg_normal", "ios_img_enchant_itembg_on", TextureMgr.AlignOPT.CENTER_BOT, posX, 10, null, resultItems1[resultItems1.Count - 1]));
                nItemID++;
            }
        }

        posX = GetShowItemDrawSetPosX(nItemID, nTotalItemNum);

        if (resultItems2.Count > 0 && !resultItems2.Contains(-1))
        {
            bool bContain = false;
            for (int i = 0; i < 3; i++)
            {
                if (Singleton<EnchantActionMgr>.Instance.mSelectBtn.mMyItemEffect[i] != null)
                {
                    if (resultItems2.Contains(Singleton<EnchantActionMgr>.Instance.mSelectBtn.mMyItemEffect[i].m_iItemID))
                    {
                        mItemBtnList.Add(new UI_EnchantItemDescBtn(this, "ios_img_enchant_itembg_normal", "ios_img_enchant_itembg_on", TextureMgr.AlignOPT.CENTER_BOT, posX, 10, Singleton<EnchantActionMgr>.Instance.mSelectBtn.mMyItemEffect[i], 0));
                        nItemID++;

                        bContain = true;
                        mShow2ItemId = Singleton<EnchantActionMgr>.Instance.mSelectBtn.mMyItemEffect[i].m_iItemID;

                        break;
                    }
                }
            }

            if (!bContain && resultItems2[resultItems2.Count - 1] != -1)
            {
                mItemBtnList.Add(new UI_EnchantItemDescBtn(this, "ios_img_enchant_itembg_normal", "ios_img_enchant_itembg_on", TextureMgr.AlignOPT.CENTER_BOT, posX, 10, null, resultItems2[resultItems2.Count - 1]));
                nItemID++;
            }
        }

        posX = GetShowItemDrawSetPosX(nItemID, nTotalItemNum);

        if (needItems.Count > 0 && !needItems.Contains(-1))
        {
            bool bContain = false;

            for (int i = 0; i < 3; i++)
            {
                if (Singleton<EnchantActionMgr>.Instance.mSelectBtn.mMyItemEffect[i] != null)
                {
                    if (needItems.Contains(Singleton<EnchantActionMgr>.Instance.mSelectBtn.mMyItemEffect[i].m_iItemID))
                    {
                        mItemBtnList.Add(new UI_EnchantItemDescBtn(this, "ios_img_enchant_itembg_normal", "ios_img_enchant_itembg_on", TextureMgr.AlignOPT.CENTER_BOT, posX, 10, Singleton<EnchantActionMgr>.Instance.mSelectBtn.mMyItemEffect[i], 0));
                        nItemID++;

                        bContain = true;
                        mNeedItemId = Singleton<EnchantActionMgr>.Instance.mSelectBtn.mMyItemEffect[i].m_iItemID;

                        break;
                    }
                }

            }

            if (!bContain && needItems[needItems.Count - 1] != -1)
            {
                mItemBtnList.Add(new UI_EnchantItemDescBtn(this, "ios_img_enchant_itembg_normal", "ios_img_enchant_itembg_on", TextureMgr.AlignOPT.CENTER_BOT, posX, 10, null, needItems[needItems.Count - 1]));
                nItemID++;
            }
        }
    }

    private float GetShowItemDrawSetPosX(int nDrawItemCount, int nTotalItemCount)
    {
        // Offsets are 94 units apart and centered on zero, using integer division. A total of 3
        // gives -94, 0 and 94; a total of 1 gives 0.
        float retPosX = (nDrawItemCount - nTotalItemCount / 2) * 94f;

        if (nTotalItemCount % 2 == 0)
        {
            // An even total shifts by half a step; for example, a total of 2 gives (0-1)*94+47 =
            // -47 and (1-1)*94+47 = 47.
            retPosX = (nDrawItemCount - nTotalItemCount / 2) * 94f + 47f;
        }

        return retPosX;
    }

    public void ClickItemBtn(UI_EnchantItemDescBtn btn)
    {
        // Compares by reference, so exactly the passed button is marked and all others are
        // cleared. If the button is not in the list, all are cleared.
        for (int i = 0; i < mItemBtnList.Count; i++)
        {
            if (mItemBtnList[i] == btn)
            {
                mItemBtnList[i].Clicked = true;
            }
            else
            {
                mItemBtnList[i].Clicked = false;
            }
        }
    }

    public void ClearClickItemBtn()
    {
        for (int i = 0; i < mItemBtnList.Count; i++)
        {
            mItemBtnList[i].Clicked = false;
        }
    }

    public override bool onTouchUp_1(Vector2 position)
    {
        // Any touch release over the panel clears every item button's click flag before the base
        // handling.
        ClearClickItemBtn();
        return base.onTouchUp_1(position);
    }

    public override void onDestroy()
    {
        // Clears the static reference and EnchantActionMgr's item before base teardown, so nothing
        // keeps pointing at the destroyed panel.
        Instance = null;
        Singleton<EnchantActionMgr>.Instance.Item = null;

        base.onDestroy();
    }
}
