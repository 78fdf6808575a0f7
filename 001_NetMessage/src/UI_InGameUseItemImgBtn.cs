/*
 * The clickable item icon inside each UI_InGameUseItemBtn entry. On creation it records the
 * owner's enabled state and, in a no-item tournament event, whether this item is locked; Draw adds
 * a lit background when enabled and a lock icon when locked. ClickAction runs a chain of checks:
 * duplicate against the other slot, per-hole use limit, drive-forbid with club type, and event
 * lock. Each failed check shows a message and stops; otherwise the button sends a no-limit use
 * request or stores the item as its slot's selection and uses it, then closes every slot. A drag
 * longer than 10 units cancels the press so the parent can take the gesture.
 */
using UnityEngine;

public class UI_InGameUseItemImgBtn : Gui2ImgBtn
{
    TexInfo mIMGBG = null; //아이템 배경

    private bool mParentEnable;
    ItemInGameUse.InGameUseItemContain _itemInfo = null;
    
    /// <summary>
    /// True only when a no-item event locks this item. ClickAction then refuses the item, and Draw
    /// overlays the lock icon.
    /// </summary>
    private bool m_bIsLimitItem = false;

    ItemUse.INGAME_USE_ITEM_SLOT m_eSlot;

    TexInfo mImgNoItem; //잠금 이미지

    private bool mEnableInfiItem;
    private int mRemainingInfiItem;
	/// <summary>
	/// Set for buttons built by the no-limit event branch. A click then sends GAME_REQ_USE_NOLIMIT
	/// instead of making the normal slot selection.
	/// </summary>
	private bool mNoLimitItem = false;

    public UI_InGameUseItemImgBtn(GuiControl parent, bool enable, ItemInGameUse.InGameUseItemContain itemInfo
        , string imgName, string downImage, TextureMgr.AlignOPT alignOpt, float marginx, float marginy, ConstEHeader.EHTYPE eType, bool nolimitItem = false
        , ItemUse.INGAME_USE_ITEM_SLOT slot = ItemUse.INGAME_USE_ITEM_SLOT.INGAME_USE_ITEM_SLOT_FIRST)
        : base(parent, imgName, downImage, alignOpt, marginx, marginy, eType)
    {
        _itemInfo = itemInfo;

        // Starts fully transparent; Update raises the alpha toward 1.
        mAlpha = 0; //서서히 생기는..  

        mParentEnable = enable;//부모 활성화 

		mNoLimitItem = nolimitItem;
        m_eSlot = slot;

        mEnableInfiItem = GameHistoryManager.Instance.m_kUseItemRecord.IsAvailableInfiItem(_itemInfo._nItemId);
        mRemainingInfiItem = GameHistoryManager.Instance.m_kUseItemRecord.GetRemainingInfiItem(_itemInfo._nItemId);

        mIMGBG = TaiManager.Instance.GetInfo("ios_img_ingame_itembg_light");
        mImgNoItem = TaiManager.Instance.GetInfo("img_item_block"); //잠금 아이콘

        // When all items are targeted and an event pouch exists, the item is unlocked if it has
        // remaining infinite uses, and locked if it is merely enabled. In every other case,
        // including all-targeted without a pouch, only IDs in m_lstEventTarget are checked. Such
        // an item is locked unless it has remaining infinite uses and a pouch exists. An item that
        // is neither enabled nor has remaining infinite uses stays unlocked.
        if (RoomManager.Instance.CurTournament != null && 
            RoomManager.Instance.CurTournament.m_eEventMode == gs.EVENTMATCH_EVENT_MODE.EVENT_MODE_NOITEM)
        {
            if (RoomManager.Instance.CurTournament.m_iEventType == (int)EventMatch.EVENT_TARGET.EVENT_ALL
                && true == RoomManager.Instance.CurTournament.m_bEventPouch)
            {
                if(mEnableInfiItem && 0 < mRemainingInfiItem)
                {
                    m_bIsLimitItem = false;
                }
                else if(enable)
                {
                    m_bIsLimitItem = true;
                }
            }
            else
            {
                foreach (int itemID in RoomManager.Instance.CurTournament.m_lstEventTarget)
                {
                    if (itemID == _itemInfo._nItemId)
                    {                        
                        if (enable || (0 < mRemainingInfiItem))
                        {
                            if (mEnableInfiItem && 0 < mRemainingInfiItem && RoomManager.Instance.CurTournament.m_bEventPouch)
                            {
                                m_bIsLimitItem = false;
                            }
                            else
                            {
                                m_bIsLimitItem = true;
                            }
                        }
                    }
                }
            }
        }
    }

    public override void ClickAction()
    {
        ItemBase itemBase = ItemManager.Instance.GetItem(_itemInfo._nItemId);
        ItemUse item = ItemManager.Instance.GetItem(_itemInfo._nItemId) as ItemUse;
        //중복 체크는 자기를 뺀 같은 슬릇에 있는 사용 할 아이
        float tipMarginY = (int)m_eSlot == 0 ? ValueTester.GetValue(31, 225) : (ValueTester.GetValue(31, 225) + ValueTester.GetValue(30, 79));
        // The tip height is GetValue(31, 225) for slot value 0; any other slot adds GetValue(30,
        // 79). The duplicate check compares this item with the item already chosen in the other
        // slot, where 0 means none. If either item is not duplicable, a tip shows and the click
        // ends without closing the slots.
        if (m_eSlot == ItemUse.INGAME_USE_ITEM_SLOT.INGAME_USE_ITEM_SLOT_SECOND)
        {
            if (GameHistoryManager.Instance.m_kUseItemRecord.SelectItem != 0)
            {
                ItemUse Item = ItemManager.Instance.GetItem(GameHistoryManager.Instance.m_kUseItemRecord.SelectItem) as ItemUse;
                if (Item != null)
                {
                    if (!Item.IsDuplicate() || !item.IsDuplicate())
                    {
                        new UI_EventMatch_TipMsg(UI_InGameMain.Instance, TextureMgr.AlignOPT.LEFT_BOT,
                          120, tipMarginY, LocalizedMgr.Instance.GetLocalText("SOURCECODE_2682")/*중복 ㄴㄴ*/
                          , 7f);
                        return;
                    }
                }
            }
        }
        else
        {
            if (GameHistoryManager.Instance.m_kUseItemRecord.SelectItemNew != 0)
            {
                ItemUse Item = ItemManager.Instance.GetItem(GameHistoryManager.Instance.m_kUseItemRecord.SelectItemNew) as ItemUse;
                if (Item != null)
                {                    
                    if (!Item.IsDuplicate() || !item.IsDuplicate())
                    {
                        new UI_EventMatch_TipMsg(UI_InGameMain.Instance, TextureMgr.AlignOPT.LEFT_BOT,
                          120, tipMarginY, LocalizedMgr.Instance.GetLocalText("SOURCECODE_2682")/*중복 ㄴㄴ*/
                          , 7f);
                        return;
                    }
                }
            }
        }

        //아이템 홀당 횟수 체크
        if(item.MAX_USE > 0 )
        {
            // The per-hole limit applies only when MAX_USE is positive. The reduce count comes
            // from whichever room manager has a game type, staying 0 if neither has one, and
            // CheckRemainUse turns it into uses left.
            int itemReduce = 0;
            if (null != RoomManager.Instance.CurGameType)
            {
                itemReduce = RoomManager.Instance.CurGameType.GetUseItemReduce(item.m_iID);
            }
            else if (null != RealRoomManager.Instance.CurGameType)
            {
                itemReduce = RealRoomManager.Instance.CurGameType.GetUseItemReduce(item.m_iID);
            }

            int remainUse = item.CheckRemainUse(itemReduce);
            if(remainUse <= 0)
            {
                new UI_EventMatch_TipMsg(UI_InGameMain.Instance, TextureMgr.AlignOPT.LEFT_TOP,
                120, tipMarginY, LocalizedMgr.Instance.GetLocalText("UseAll")/*아이템 사용 이상*/
                , 7f);
                return;
            }
        }

       // Drive-forbid items are refused with a message box while the player's club type value lies
       // between 0 and 15 inclusive.
       if (null != itemBase.GetItemEffect(NetMessage.eITEM_EFFECT_TYPE.DRIVE_FORBID) && (int)CPlayerManager.MyPlayerInstance().GetClubType() >= 0 && (int)CPlayerManager.MyPlayerInstance().GetClubType() <= 15)
        {
            CUtil.Instance.CreateMessageBoxOK(LocalizedMgr.Instance.GetLocalText("SOURCECODE_2213", false)/*현재 사용할 수 없는 Item이다”*/
            , ConstEHeader.EHTYPE.EHTYPE_INGAME, null);
            return;
        }
        else if (true == m_bIsLimitItem && null != UI_InGameMain.Instance)
        {
            string text = string.Format(LocalizedMgr.Instance.GetLocalText(
              "EventMode_Tip_Noitem_2", false), LocalizedMgr.Instance.GetLocalText(ItemManager.Instance.GetItem(_itemInfo._nItemId).m_strName, false));
            new UI_EventMatch_TipMsg(UI_InGameMain.Instance, TextureMgr.AlignOPT.LEFT_TOP,
                120, 314, text
                , 7f);
            return;
        }
        else
        {
			// Past this point the item is actually used. A no-limit button only sends the network
			// request. A normal button stores its ID in its slot's selection field before
			// UseSelectedItem runs for that slot, then flags the open-button click effect and
			// refreshes the current player.
			if(mNoLimitItem == true)
			{
				Singleton<CNetwork>.Instance.GAME_REQ_USE_NOLIMIT((ushort)_itemInfo._nItemId);
			}
			else{
	            if (m_eSlot == ItemUse.INGAME_USE_ITEM_SLOT.INGAME_USE_ITEM_SLOT_SECOND)
	            {
	                GameHistoryManager.Instance.m_kUseItemRecord.SelectItemNew = _itemInfo._nItemId;
	                GameHistoryManager.Instance.m_kUseItemRecord.UseSelectedItem(false, ItemUse.INGAME_USE_ITEM_SLOT.INGAME_USE_ITEM_SLOT_SECOND);
	            }
	            else
	            {
	                GameHistoryManager.Instance.m_kUseItemRecord.SelectItem = _itemInfo._nItemId;
	                GameHistoryManager.Instance.m_kUseItemRecord.UseSelectedItem(false, ItemUse.INGAME_USE_ITEM_SLOT.INGAME_USE_ITEM_SLOT_FIRST);
	            }
	            UI_InGameUseItemOpenBtn.mIsClickEffect = true;

	            if (CPlayerManager.CurPlayerInstance())
	            {
	                CPlayerManager.CurPlayerInstance().RefreshUseItem();
	            }
			}
        }
        // Slots close only on the use path. Every refusal above returns first and leaves the slots
        // open.
        UI_InGameUseItemController.m_Instance.CloseAllSlot();
    }

    public override void Draw(Material mat)
    {
        // The lit background is drawn only for entries whose owner was built enabled, and under
        // the icon.
        if (mParentEnable)
        {
            TextureMgr.Instance.DrawInfo(mIMGBG, mRect.x + (mRect.width * 0.5f),
               mRect.y + mRect.height + (8 * TextureMgr.Instance.SCALE), TextureMgr.AlignOPT.CENTER_BOT);
        }

        base.Draw(mat);

        // Drawn after the base image so the lock sits on top of the icon.
        if (m_bIsLimitItem == true) // 이벤트는 설정된 아이템만 가능 하므로
        {
            TextureMgr.Instance.DrawInfo(mImgNoItem, mRect.center.x, mRect.center.y, new Vector2(1, 1), Color.white, TextureMgr.AlignOPT.CENTER_MID);
        }
    }

    public override bool onDrag_1(Gesture_1drag h) //드래그
    {
        if (h.Delta.magnitude > 10f) //해당 리미트 넘으면 모든 버튼 인식 취소
        {
            mMouseDown = false;
            // Handing selection to the parent lets the enclosing control take over the drag
            // instead of this button.
            GuiManager.Instance.SelectedControl = mParentControl;
        }

        return true;
    }

    public override void Update(int timeElapsed)
    {
        base.Update(timeElapsed);
        if (mAlpha < 1f)
        {
            mAlpha += 0.005f * timeElapsed; //서서히 보여지도록..
            mAlpha = Mathf.Min(1f, mAlpha);
        }
    }
}
