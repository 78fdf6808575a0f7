/*
 * Slides out a horizontal strip of usable items for one item slot. The constructor picks the item
 * list for the current gauge factor type and slot, sizes the strip for up to ms_MaxItemCount
 * entries, places it by slot index, and hands the list to UI_InGameUseItemBoarder. GetClipRect
 * hides whatever lies left of the open button's clip edge. During the close animation it tears the
 * popup down once it has slid fully behind that edge, and ActionCloseAni then clears the open
 * button's link. Update shows the popup only while it is the local player's turn and input is
 * allowed.
 */
using System.Collections.Generic;
using System;
using System.Linq;

public class UI_InGameUseItemPopup : UI_LeftBorder
{
    private float m_fClipX;

    private ItemUse.INGAME_USE_ITEM_SLOT m_iSlotNum;

    private UI_InGameUseItemOpenBtn m_SelectedBtn = null;

    private UI_InGameUseItemBoarder m_boarder = null;

    public UI_InGameUseItemPopup(GuiControl parent, ItemUse.INGAME_USE_ITEM_SLOT slotNum)
        : base(parent, "ios_popup_skill", TextureMgr.AlignOPT.LEFT_BOT, 0, 0)
    {
        float offsetMarginX = 0f;   //quater는 홀컵 확대가 기본 이므로 offset 이동 은 666일때만 필요 하다.
        float offsetMarginY = 0f;  //quater는 renderExp부분 Y값때문에 도저히 위치 조정이 안되어 강제로 Y좌표보정.

        TextureMgr.AlignOPT customAlign = TextureMgr.AlignOPT.LEFT_BOT;

        // The long-putting or near-pin rule lifts the popup by 48.5 and changes the static item
        // spacing. Because these are static fields, every later reader sees the new widths,
        // including the border and entries built below.
        if (RoomManager.Instance.IsLongPuttingOrNearPinRule())
            offsetMarginY = 48.5f;

        if (RoomManager.Instance.IsLongPuttingOrNearPinRule())
        {
            UI_InGameUseItemBoarder.ms_ScrollGapX = 113;
            UI_InGameUseItemBoarder.ms_ItemWidth = UI_InGameUseItemBoarder.ms_ScrollGapX + 5;
            UI_InGameUseItemBoarder.ms_ScrollAfterGapX = 65;
        }

        mUseClipRect = true;
        mTimeValue *= 4;

        List<ItemInGameUse.InGameUseItemContain> li = GetCurItemList(CGauge.Instance.GetGaugeFactorType(), slotNum);

        // Under the long-putting rule with 3 items the width is ms_ClipWidth + 113 + 118·3 + 65,
        // that is ms_ClipWidth + 532. More items than ms_MaxItemCount do not widen it further.
        int boarderWidth = UI_InGameUseItemOpenBtn.ms_ClipWidth + UI_InGameUseItemBoarder.ms_ScrollGapX
            + UI_InGameUseItemBoarder.ms_ItemWidth * System.Math.Min(li.Count, UI_InGameUseItemBoarder.ms_MaxItemCount)
            + UI_InGameUseItemBoarder.ms_ScrollAfterGapX;

        // The Y offset grows by 76 per slot: slot value 0 gives 41 + 6 + 76 = 123 and slot value 1
        // gives 199. Both are 48.5 higher under the long-putting rule.
        OriginalInfo orgInfo = TextureMgr.AdjRect((GuiControl)GuiManager.Instance.Canvas
            , customAlign, offsetMarginX, offsetMarginY + 41 + 6 + (76 * ((int)slotNum + 1))   //quater는 홀컵 확대가 기본 이므로 offset 이동 은 666일때만 필요 하다.
            , boarderWidth, UI_InGameUseItemBoarder.ms_ItemHeight); //)각 크기에 맞게 보정 되도록
        Init(parent, orgInfo);

        m_iSlotNum = slotNum;

        mUseGesture = true; //드래그도 되게 해준다.
        
        float addX = 0; //quater는 홀컵 확대가 기본 이므로 offset 이동 은 666일때만 필요 하다.
        if (RoomManager.Instance.IsLongPuttingOrNearPinRule())
            addX = 65;
        // The clip edge sits 3 units inside the open button's clip width, plus 65 under the
        // long-putting rule, then scaled.
        m_fClipX = (UI_InGameUseItemOpenBtn.ms_ClipWidth - 3 + addX) * TextureMgr.Instance.SCALE;


        m_boarder = new UI_InGameUseItemBoarder(this, li, m_iSlotNum);

        Init();
    }

    public void SetOpenBtn(UI_InGameUseItemOpenBtn control)
    {
        m_SelectedBtn = control;
    }

    public override UnityEngine.Rect GetClipRect()
    {
        UnityEngine.Rect ret = new UnityEngine.Rect(mRect);
        float curRight = ret.xMax;
        // While closing, once the right edge has slid left of the clip edge, the popup tears
        // itself down and returns an empty clip for this frame.
        if (mCloseAni && curRight < m_fClipX)
        {
            ActionCloseAni();
            ret.width = 0;
        }

        UnityEngine.Rect safearea = CUtil.Instance.GetSafeAreaRect();
        // The left side of the clip always moves to the clip edge, shifted by the safe area, so
        // the part behind the open button is not drawn.
        ret.x = m_fClipX + safearea.x;

        return ret;
    }

    protected override void ActionCloseAni()
    {
        // Clearing the open button's mPopup lets it create a fresh popup later.
        if (null != m_SelectedBtn)
            m_SelectedBtn.mPopup = null;
        m_SelectedBtn = null;

        m_boarder.Hide();
        Destroy(false);
    }

    public override void Draw(UnityEngine.Material mat)
    {
        if (UI_InGameMain.Instance.m_eRenderType != UI_InGameMain.RENDER_TYPE.RENDER_TYPE_ALL_WITHOUT_GAUGE)
            base.Draw(mat);
    }

    public override void DrawBG() {}

    /// <summary>
    /// Slot values other than first and second yield an empty list. Only dictionary entries keyed
    /// by the given gauge type are scanned.
    /// </summary>
    private List<ItemInGameUse.InGameUseItemContain> GetCurItemList(gs.GAUGEFACTORTYPE gaugeType, ItemUse.INGAME_USE_ITEM_SLOT slotNum)
    {
        List<ItemInGameUse.InGameUseItemContain> list = new List<ItemInGameUse.InGameUseItemContain>();
        if(slotNum == ItemUse.INGAME_USE_ITEM_SLOT.INGAME_USE_ITEM_SLOT_FIRST)
        {
            foreach (var item in ItemManager.Instance.InGameUseItems)
            {
                List<ItemInGameUse.InGameUseItemContain> itemData = item.Value._listUseItems;
                if (item.Key != gaugeType)
                    continue;

                foreach (ItemInGameUse.InGameUseItemContain items in itemData)
                {
                    // In free rounding, only items with an available infinite-use entry and a
                    // nonzero remaining count are listed. Otherwise an item is listed when
                    // CheckUseItem for the current tournament reports no error.
                    if (RoomManager.Instance.IsFreeRounding())
                    {
                        bool mEnableInfiItem = GameHistoryManager.Instance.m_kUseItemRecord.IsAvailableInfiItem(items._nItemId);
                        int mRemainingInfiItem = GameHistoryManager.Instance.m_kUseItemRecord.GetRemainingInfiItem(items._nItemId);

                        if (!mEnableInfiItem || mRemainingInfiItem == 0)
                            continue;

                        list.Add(items);
                    }
                    else
                    {
                        ItemUse Item = ItemManager.Instance.GetItem(items._nItemId) as ItemUse;
                        if (Item != null && Item.CheckUseItem(RoomManager.Instance.CurTournament.ID) == ItemUse.ERROR_USE_ITEM.ERROR_USE_ITEM_NONE)
                        {
                            list.Add(items);
                        }
                    }
                }
            }     
        }
        else if(slotNum == ItemUse.INGAME_USE_ITEM_SLOT.INGAME_USE_ITEM_SLOT_SECOND)
        {
            foreach (var item in ItemManager.Instance.InGameUseItemsNew)
            {
                List<ItemInGameUse.InGameUseItemContain> itemData = item.Value._listUseItems;
                if (item.Key != gaugeType)
                    continue;

                foreach (ItemInGameUse.InGameUseItemContain items in itemData)
                {
                    if (RoomManager.Instance.IsFreeRounding())
                    {
                        bool mEnableInfiItem = GameHistoryManager.Instance.m_kUseItemRecord.IsAvailableInfiItem(items._nItemId);
                        int mRemainingInfiItem = GameHistoryManager.Instance.m_kUseItemRecord.GetRemainingInfiItem(items._nItemId);

                        if (!mEnableInfiItem || mRemainingInfiItem == 0)
                            continue;

                        list.Add(items);
                    }
                    else
                    {
                        ItemUse Item = ItemManager.Instance.GetItem(items._nItemId) as ItemUse;
                        if (Item != null && Item.CheckUseItem(RoomManager.Instance.CurTournament.ID) == ItemUse.ERROR_USE_ITEM.ERROR_USE_ITEM_NONE)
                        {
                            list.Add(items);
                        }
                    }
                }
            }
        }

        return list;
    }

    public override void Update(int timeElapsed)
    {
        base.Update(timeElapsed);

        // Show and Hide are called only when the state changes, so repeated frames in the same
        // state do nothing.
        bool bShow = CPlayerManager.IsMyTurn() && CPlayerManager.CurPlayerInstance().IsAllowInput();
        if (mIsShow && !bShow)
        {
            Hide();
        }
        else if (!mIsShow && bShow)
        {
            Show();
        }
    }

}
