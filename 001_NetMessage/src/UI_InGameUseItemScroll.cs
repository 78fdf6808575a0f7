/*
 * A horizontal scroll holding one UI_InGameUseItemBtn per listed item, with a gamepad highlight
 * that moves across them. In free rounding the constructor skips items without remaining infinite
 * uses, so itemCount always equals itemButtonList.Count. OnKeyEvent moves currItem with the D-pad
 * and forwards the A button's press and release to the highlighted button as a tap and touch-up at
 * its centre.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using System.Linq;


public class UI_InGameUseItemScroll : GuiScrollX_EX1
{
    int itemCount = 0;
    List<UI_InGameUseItemBtn> itemButtonList = new List<UI_InGameUseItemBtn>();

    UI_InGameUseItemBtn preSelectButton = null;
    /// <summary>
    /// -1 means nothing is highlighted yet. The first rightward press selects index 0.
    /// </summary>
    public int currItem = -1;

    private bool mEnableInfiItem;
    private int mRemainingInfiItem;

    public UI_InGameUseItemScroll(GuiControl parent, List<ItemInGameUse.InGameUseItemContain> kItemList, TextureMgr.AlignOPT alignOpt , float marginx, float marginy, float sizex, float sizey
        , float pagesize, ItemUse.INGAME_USE_ITEM_SLOT slot)
        : base(parent,alignOpt, marginx, marginy, sizex, sizey, pagesize)
    {
        mDrawPage = false;

        mUseGesture = true;
        mUseClipRect = true;
        
        foreach (ItemInGameUse.InGameUseItemContain tt in kItemList)
        {
            if (RoomManager.Instance.IsFreeRounding())
            {
                mEnableInfiItem = GameHistoryManager.Instance.m_kUseItemRecord.IsAvailableInfiItem(tt._nItemId);
                mRemainingInfiItem = GameHistoryManager.Instance.m_kUseItemRecord.GetRemainingInfiItem(tt._nItemId);

                if (!mEnableInfiItem || mRemainingInfiItem == 0)
                    continue;
            }

            // The enabled flag passed to each entry is whether the inventory holds that item.
            itemButtonList.Add(new UI_InGameUseItemBtn(this, tt, InvenManager.Instance.IsHaveUseItem(tt._nItemId), slot));
            itemCount++;
        }

        OriginalInfo orgInfo = null;
        
        orgInfo = TextureMgr.AdjRect(GuiManager.Instance.Canvas.ControlRt
            , alignOpt, marginx, marginy, sizex, sizey); //)각 크기에 맞게 보정 되도록
        Init(parent, orgInfo);
    }


    public override bool OnKeyEvent(KeyEvent e)
    {
        if (e.keyType == KeyEventType.GamepadDPad_Up)// up
        {
            // Right moves forward and stops at the last index: with 3 items the index goes -1, 0,
            // 1, 2 and then stays at 2. With no items, -1 equals itemCount - 1, so the press is
            // swallowed. Left stops at 0.
            if (e.axisHor > 0)
            {
                if (currItem == itemCount - 1)
                    return true;

                currItem++;
            }
            else if (e.axisHor < 0)
            {
                if(currItem <= 0)
                    return true;

                currItem--;
            }

            if (currItem < 0)
                return true;

            // The highlight moves by clearing Clicked on the previous entry and setting it on the
            // new one.
            if (preSelectButton != null)
                preSelectButton.GetItemButton.Clicked = false;

            UI_InGameUseItemBtn select = itemButtonList[currItem];
            select.GetItemButton.Clicked = true;
            preSelectButton = select;
            return true;
        }
        else if (e.keyType == KeyEventType.GamepadButton1_Down) //핵심 부분별도로 처리,A키누름
        {
            // An out-of-range index, including -1 before any D-pad move, swallows the key without
            // pressing anything.
            if (currItem < 0 || currItem >= itemButtonList.Count)
                return true;

            UI_InGameUseItemBtn select = itemButtonList[currItem];
            select.GetItemButton.onTap_1(select.GetItemButton.GetRect.center);
            return true;
        }
        else if (e.keyType == KeyEventType.GamepadButton1_Up)//핵심 부분별도로 처리,A키뗌
        {
            if (currItem < 0 || currItem >= itemButtonList.Count)
                return true;

            UI_InGameUseItemBtn select = itemButtonList[currItem];
            select.GetItemButton.onTouchUp_1(select.GetItemButton.GetRect.center);
            return true;
        }
        else if (e.keyType == KeyEventType.GamepadDPad_Down)
        {
            // Down is consumed and ignored here. Any other key returns false so other handlers can
            // take it.
            return true;
        }

        return false;
    }
}
