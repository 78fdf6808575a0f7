using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The inside of an item slot popup: the scroll of the slot's item tiles, after a gap that leaves
/// room for the slot's open button.
/// </summary>
public class UI_InGameUseItemBoarder : GuiControl
{
	public static int ms_ScrollGapX = 100;
	public static int ms_ItemWidth = ms_ScrollGapX + 5;
	public static int ms_ScrollAfterGapX = 20;
	public static int ms_ItemHeight = 130;
	public static int ms_MaxItemCount = 4;

	private UI_InGameUseItemScroll mScroll;

	public UI_InGameUseItemBoarder(GuiControl parent, List<ItemInGameUse.InGameUseItemContain> itemList, ItemUse.INGAME_USE_ITEM_SLOT slot)
	{
		Init(parent, TextureMgr.AdjRect(parent.ControlRt, TextureMgr.AlignOPT.LEFT_TOP, 0f, 0f, parent.ControlRt.width / TextureMgr.Instance.SCALE, ms_ItemHeight));

		// The scroll sits in this board right of the slot's open button: the popup's slide lays it out again
		// against this board (GuiControl.ResetPosition), whatever place on the canvas it takes first.
		float scrollWidth = ms_ItemWidth * Mathf.Min(itemList.Count, ms_MaxItemCount);
		mScroll = new UI_InGameUseItemScroll(this, itemList, TextureMgr.AlignOPT.LEFT_BOT,
			UI_InGameUseItemOpenBtn.ms_ClipWidth + ms_ScrollGapX, 0f,
			scrollWidth, ms_ItemHeight, ms_ItemWidth, slot);
	}

	public UI_InGameUseItemScroll Scroll
	{
		get { return mScroll; }
	}
}
