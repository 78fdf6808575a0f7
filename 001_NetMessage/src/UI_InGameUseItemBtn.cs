/// <summary>
/// Builds one entry of the in-game item strip: an item image button, the item's localized name, a
/// corner label with a count or free text, and a red warning when the other slot already holds a
/// non-duplicable choice. The constructor decides which textures and flags the inner
/// UI_InGameUseItemImgBtn gets, and whether it is enabled. That decision draws on the inventory
/// count, experience mode, beginner-item rules and the current tournament's no-limit event. Draw
/// reads those flags each frame together with the shared GameHistoryManager use-item record. Update
/// fades the entry in by raising mAlpha.
/// </summary>
public class UI_InGameUseItemBtn : GuiControl
{
    /// <summary>
    /// Starts at 0 and is raised by Update toward 1. It is used as the alpha of the name text
    /// colour.
    /// </summary>
    private float mAlpha;
    private string mItemName;
    private bool mEnable;
    private int mItemCount;

    TexInfo mTextBG = null;

    private bool mEnableInfiItem;
    private bool mEnableBeginnerItem;
    private int mRemainingInfiItem;
    private int infiUseItemID;

    /// <summary>
    /// Set only when the no-limit tournament branch builds the button. Draw then colours the name
    /// as usable and shows the free label instead of a count.
    /// </summary>
    private bool mNoLimitMode = false;

    ItemInGameUse.InGameUseItemContain mItemInfo = null; //아이템 값
    ItemUse.INGAME_USE_ITEM_SLOT m_eSlot;

    /// <summary>
    /// The inner clickable image. GetItemButton exposes it so UI_InGameUseItemScroll can highlight
    /// and press it from a gamepad.
    /// </summary>
    UI_InGameUseItemImgBtn button = null;

    private int m_iUseRemain;
    private UI_MessageBoxOK mMessgaeBox;


    public UI_InGameUseItemBtn(GuiControl parent, ItemInGameUse.InGameUseItemContain item
        , bool enable, ItemUse.INGAME_USE_ITEM_SLOT slot)
    {
        OriginalInfo orgInfo = null;
        // ms_ItemWidth is read here at construction, so a later change to that static does not
        // resize entries that already exist. The entry is ms_ItemWidth by 130 before scaling.
        orgInfo = TextureMgr.AdjRect(new UnityEngine.Rect(0
            , 0, UI_InGameUseItemBoarder.ms_ItemWidth * TextureMgr.Instance.SCALE, 130 * TextureMgr.Instance.SCALE)); //)각 크기에 맞게 보정 되도록
        Init(parent, orgInfo);

        mEnable = enable;
        mItemInfo = item;

        string textname = gs.gsString.GetItemTextureName(mItemInfo._nItemId);

        mItemName = LocalizedMgr.Instance.GetLocalText(ItemManager.Instance.GetItem(mItemInfo._nItemId).m_strName,
            false); //)번역

        m_eSlot = slot;

        // The remaining count is the inventory count minus what the current game type has already
        // reduced for this item, for example 5 owned and 2 reduced gives 3. RoomManager is asked
        // first and RealRoomManager only when the first has no game type. With no inventory entry
        // the count stays 0.
        InvenUseItem invenItem = InvenManager.Instance.GetUseItemByItemID(mItemInfo._nItemId);
        if (null != invenItem)
        {
            if (null != RoomManager.Instance.CurGameType)
                mItemCount = invenItem.m_Inven.itemCount - RoomManager.Instance.CurGameType.GetUseItemReduce(mItemInfo._nItemId);
            else if (null != RealRoomManager.Instance.CurGameType)
                mItemCount = invenItem.m_Inven.itemCount - RealRoomManager.Instance.CurGameType.GetUseItemReduce(mItemInfo._nItemId); //잔여 개수

            // Only the local enable drops here, which is what the inner button receives. mEnable
            // keeps the passed value, and Draw reads mEnable for the name colour and the xN label.
            if (mItemCount <= 0)
            {
                enable = false;
            }
        }
        //체험 아이템이면..
        if (ItemExperienceManager.Instance.mIsItemExperience == true)
        {
            // Experience mode overrides the stock check above. The count shows as 99, and both the
            // local and stored flags are forced on.
            mItemCount = 99;
            enable = true;
            mEnable = true;
        }


        mEnableBeginnerItem = false;
        if (RoomManager.Instance.IsFreeRounding() && FreeRoundingMgr.Instance.IsNewVer())
        {
            mEnableBeginnerItem = true;
        }

        infiUseItemID = -1;
        // infiUseItemID stays -1 unless this block runs. So the _infi texture is chosen only while
        // ProvideItemInfo is active and the entry counts as a beginner item.
        if (ItemManager.Instance.ProvideItemInfo.bActive)
        {
            if (RoomManager.Instance.MyPlayer.m_MyInfo.grade == 1 && LobbyActionMgr.Instance.mModeType == gs.Tournament.MAINMODE_TYPE.NORMAL)
            {
                mEnableBeginnerItem = true;
            }

            if (mEnableBeginnerItem)
            {
                InvenManager.Instance.RefreshEtcItem(mEnableBeginnerItem);

                ItemEffect pItemEffect = ItemEffectScript.Instance.GetItemEffectData(ItemManager.Instance.ProvideItemInfo.effectID);
                infiUseItemID = pItemEffect.m_nEffect;

                // The infinite-use record is reset before the availability and remaining values
                // are read below, so those reads see the reset state.
                GameHistoryManager.Instance.m_kUseItemRecord.ReSetDicInfiItem();
            }
        }

        mEnableInfiItem = GameHistoryManager.Instance.m_kUseItemRecord.IsAvailableInfiItem(mItemInfo._nItemId);
        mRemainingInfiItem = GameHistoryManager.Instance.m_kUseItemRecord.GetRemainingInfiItem(mItemInfo._nItemId);

        mTextBG = TaiManager.Instance.GetInfo("ios_img_ingame_itemnamebg");
        // In a no-limit event, a matching item gets a first-slot button flagged as no-limit,
        // forced enabled, and the constructor returns early, skipping the final Enable assignment.
        // Without an event pouch the item only needs to be targeted; with one it must also be
        // available as an infinite item.
        if (RoomManager.Instance.CurTournament != null
            && RoomManager.Instance.CurTournament.m_eEventMode == gs.EVENTMATCH_EVENT_MODE.EVENT_MODE_NOLIMITITEM)
        {
            Tournament tourney = RoomManager.Instance.CurTournament;
            if (false == tourney.m_bEventPouch)
            {
                if ((tourney.m_iEventType == (int)EventMatch.EVENT_TARGET.EVENT_ALL) ||
                    (tourney.m_lstEventTarget.Contains(mItemInfo._nItemId)))
                {
                    button = new UI_InGameUseItemImgBtn(this, enable, mItemInfo, textname, textname + "_click",
                           TextureMgr.AlignOPT.LEFT_TOP, 0, 0, ConstEHeader.EHTYPE.EHTYPE_INGAME, true, ItemUse.INGAME_USE_ITEM_SLOT.INGAME_USE_ITEM_SLOT_FIRST);
                    button.Enable = true;
                    mNoLimitMode = true;
                    return;
                }
            }
            else
            {
                if ((tourney.m_iEventType == (int)EventMatch.EVENT_TARGET.EVENT_ALL && mEnableInfiItem) ||
                    (tourney.m_lstEventTarget.Contains(mItemInfo._nItemId) && mEnableInfiItem))
                {
                    button = new UI_InGameUseItemImgBtn(this, enable, mItemInfo, textname, textname + "_click",
                           TextureMgr.AlignOPT.LEFT_TOP, 0, 0, ConstEHeader.EHTYPE.EHTYPE_INGAME, true, ItemUse.INGAME_USE_ITEM_SLOT.INGAME_USE_ITEM_SLOT_FIRST);
                    button.Enable = true;
                    mNoLimitMode = true;
                    return;
                }
            }
        }

        // Usable stock or an infinite-use entry gets the normal textures, with the beginner item
        // using its _infi variant. Anything else uses the _non texture for both the up and down
        // states.
        if (enable || mEnableInfiItem)
        {
            if (mEnableBeginnerItem == true && mItemInfo._nItemId == infiUseItemID)
            {
                button = new UI_InGameUseItemImgBtn(this, enable, mItemInfo, textname + "_infi", textname + "_click",
                  TextureMgr.AlignOPT.LEFT_TOP, 0, 0, ConstEHeader.EHTYPE.EHTYPE_INGAME, false, slot);
            }
            else
            {
                button = new UI_InGameUseItemImgBtn(this, enable, mItemInfo, textname, textname + "_click",
                  TextureMgr.AlignOPT.LEFT_TOP, 0, 0, ConstEHeader.EHTYPE.EHTYPE_INGAME, false, slot);
            }
        }
        else // 비활성화
        {
            button = new UI_InGameUseItemImgBtn(this, enable, mItemInfo, textname + "_non", textname + "_non",
                  TextureMgr.AlignOPT.LEFT_TOP, 0, 0, ConstEHeader.EHTYPE.EHTYPE_INGAME, false, slot);
        }
        // Enabled when stock is left or an infinite-use entry exists, so an item with 0 stock can
        // still be clicked through its infinite entry.
        button.Enable = enable || mEnableInfiItem;
    }

    public UI_InGameUseItemImgBtn GetItemButton { get { return button; } }
    
    public override void Draw(UnityEngine.Material mat)
    {        
        float nScale = TextureMgr.Instance.SCALE;

            // UseMultiClip is turned on only while this slot is not animating, and turned off at
            // the end under the same test. The two checks must stay paired, or the clip state
            // leaks into later drawing.
            if (false == UI_InGameUseItemController.m_Instance.IsAni(m_eSlot))
            {
                TextureMgr.Instance.UseMultiClip = true;
            }
            
            base.Draw(mat);

        // The name is drawn white when the item is usable by stock, by remaining infinite uses or
        // by no-limit mode, and half grey otherwise. Both colours keep the fading alpha.
        UnityEngine.Color c = mEnable || (0 < mRemainingInfiItem) || mNoLimitMode ? new UnityEngine.Color(1f, 1f, 1f, mAlpha) : new UnityEngine.Color(0.5f, 0.5f, 0.5f, mAlpha);
        {
            TextureMgr.Instance.DrawInfo(mTextBG, mRect.x + (mRect.width * 0.5f), mRect.y + mRect.height - (5 * TextureMgr.Instance.SCALE), TextureMgr.AlignOPT.CENTER_BOT);
            TextureMgr.Instance.DrawFont("font30", mRect.x + (mRect.width * 0.5f), mRect.y + mRect.height + (-7 * TextureMgr.Instance.SCALE),
                mItemName, c, TextureMgr.AlignOPT.CENTER_BOT, 0, 0.51f, true);
        }
        {
            ItemUse Item = ItemManager.Instance.GetItem(mItemInfo._nItemId) as ItemUse;
            // At most one corner label is drawn, placed 15·SCALE² left of the right edge and
            // 30·SCALE above the bottom. In priority order: free text in experience or no-limit
            // mode; free text for remaining infinite uses; then xN stock when mEnable is set. The
            // infinite-use case appends xN only in the older free-rounding version (3 remaining
            // gives free text then x3) and draws nothing for the beginner item.
            if (ItemExperienceManager.Instance.mIsItemExperience == true || mNoLimitMode == true)
            {
                //아이템 체험 효과이면
                TextureMgr.Instance.DrawFont("font20OutLine"
                        , mRect.x + mRect.width - (15 * nScale * nScale), mRect.y + mRect.height - (30 * nScale)
                        , LocalizedMgr.Instance.GetLocalText("strkey_SmallFree"), gs.gsColor.SkyBlue, TextureMgr.AlignOPT.RIGHT_BOT, 2, 1f, true);
            }
            else if (mEnableInfiItem == true && 0 < mRemainingInfiItem)
            {
                if (mEnableBeginnerItem == true && mItemInfo._nItemId == infiUseItemID)
                {
                    //신규자 동전 사용하면서 *100같은 글씨 없앰
                }
                else
                {
                    //사용횟수 무제한
                    if (FreeRoundingMgr.Instance.IsNewVer())
                    {
                        string text = LocalizedMgr.Instance.GetLocalText("strkey_SmallFree");
                        TextureMgr.Instance.DrawFont("font20OutLine"
                            , mRect.x + mRect.width - (15 * nScale * nScale), mRect.y + mRect.height - (30 * nScale)
                            , text, gs.gsColor.SkyBlue, TextureMgr.AlignOPT.RIGHT_BOT, 2, 1f, true);
                    }
                    else
                    {
                        string text = LocalizedMgr.Instance.GetLocalText("strkey_SmallFree") + string.Format("x{0}", mRemainingInfiItem);
                        TextureMgr.Instance.DrawFont("font20OutLine"
                            , mRect.x + mRect.width - (15 * nScale * nScale), mRect.y + mRect.height - (30 * nScale)
                            , text, gs.gsColor.SkyBlue, TextureMgr.AlignOPT.RIGHT_BOT, 2, 1f, true);
                    }
                }
            }
            else if (mEnable)
            {
                string text = string.Format("x{0}", mItemCount);
                TextureMgr.Instance.DrawFont("font20OutLine"
                    , mRect.x + mRect.width - (15 * nScale * nScale), mRect.y + mRect.height - (30 * nScale)
                    , text, gs.gsColor.SkyBlue, TextureMgr.AlignOPT.RIGHT_BOT, 2, 1f, true);
            }
        }


        // heightcount starts at 0, so the warning is centred vertically on the entry. Each further
        // warning would sit 26 scaled units lower.
        int heightcount = 0;
        ///////// 중복사용불가 2차슬롯에 동일 아이템을 사용 한 경우
        if (m_eSlot == ItemUse.INGAME_USE_ITEM_SLOT.INGAME_USE_ITEM_SLOT_SECOND)
        {
            // The second slot checks against the first slot's choice (SelectItem), and the first
            // slot against the second's (SelectItemNew); a chosen ID of 0 means none. The warning
            // appears when either item is not duplicable, the same test ClickAction uses to refuse
            // the click.
            if (GameHistoryManager.Instance.m_kUseItemRecord.SelectItem != 0)
            {
                ItemUse Item1 = ItemManager.Instance.GetItem(GameHistoryManager.Instance.m_kUseItemRecord.SelectItem) as ItemUse;
                if (Item1 != null)
                {
                    ItemUse Item2 = ItemManager.Instance.GetItem(mItemInfo._nItemId) as ItemUse;
                    if (!Item1.IsDuplicate() || !Item2.IsDuplicate())
                    {
                        TextureMgr.Instance.DrawInfo(mTextBG, mRect.x + (mRect.width * 0.5f), mRect.center.y + (26 * nScale * heightcount), TextureMgr.AlignOPT.CENTER_MID);
                        TextureMgr.Instance.DrawFont("font30", mRect.x + (mRect.width * 0.5f), mRect.center.y + (26 * nScale * heightcount),
                            LocalizedMgr.Instance.GetLocalText("SOURCECODE_2682")/*중복ㄴㄴ*/,
                            UnityEngine.Color.red, TextureMgr.AlignOPT.CENTER_MID, 0, 0.51f, true);
                        heightcount++;
                    }
                }
            }
        }
        else
        {
            if (GameHistoryManager.Instance.m_kUseItemRecord.SelectItemNew != 0)
            {
                ItemUse Item1 = ItemManager.Instance.GetItem(GameHistoryManager.Instance.m_kUseItemRecord.SelectItemNew) as ItemUse;
                if (Item1 != null)
                {
                    ItemUse Item2 = ItemManager.Instance.GetItem(mItemInfo._nItemId) as ItemUse;
                    if (!Item1.IsDuplicate() || !Item2.IsDuplicate())
                    {
                        TextureMgr.Instance.DrawInfo(mTextBG, mRect.x + (mRect.width * 0.5f), mRect.center.y + (26 * nScale * heightcount), TextureMgr.AlignOPT.CENTER_MID);
                        TextureMgr.Instance.DrawFont("font30", mRect.x + (mRect.width * 0.5f), mRect.center.y + (26 * nScale * heightcount),
                            LocalizedMgr.Instance.GetLocalText("SOURCECODE_2682")/*중복 ㄴㄴ*/,
                            UnityEngine.Color.red, TextureMgr.AlignOPT.CENTER_MID, 0, 0.51f, true);
                        heightcount++;
                    }
                }
            }
        }

        // Restores the multi-clip state set at the top of Draw, under the same animation test.
        if (false == UI_InGameUseItemController.m_Instance.IsAni(m_eSlot))
        {
            TextureMgr.Instance.UseMultiClip = false;
        }            
    }

    public override void Update(int timeElapsed)
    {
        base.Update(timeElapsed);
        // With timeElapsed 20 the alpha rises by 0.1 per update, so the entry is fully opaque
        // after 10 updates. Min keeps it from passing 1.
        if (mAlpha < 1f)
        {
            mAlpha += 0.005f * timeElapsed;
            mAlpha = UnityEngine.Mathf.Min(1f, mAlpha);
        }
    }
}
