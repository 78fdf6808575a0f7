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

		// The scroll places itself on the canvas, so it gets the popup's place on the screen.
		float scale = TextureMgr.Instance.SCALE;
		Rect canvasRt = GuiManager.Instance.Canvas.ControlRt;
		float scrollWidth = ms_ItemWidth * Mathf.Min(itemList.Count, ms_MaxItemCount);
		mScroll = new UI_InGameUseItemScroll(this, itemList, TextureMgr.AlignOPT.LEFT_BOT,
			(mRect.x - canvasRt.x) / scale + UI_InGameUseItemOpenBtn.ms_ClipWidth + ms_ScrollGapX, (canvasRt.yMax - mRect.yMax) / scale,
			scrollWidth, ms_ItemHeight, ms_ItemWidth, slot);
	}

	public UI_InGameUseItemScroll Scroll
	{
		get { return mScroll; }
	}
}
