/*
 * Owns the in-game item buttons: one button for long-putting or near-pin rooms, two otherwise,
 * each tied to a slot. The buttons are created on the parent rather than inside this control.
 * Calls are routed by slot, and opening one slot's popup first closes the other's. The static
 * m_Instance points to the latest controller and is cleared in onDestroy.
 */
using UnityEngine;

public class UI_InGameUseItemController : GuiControl
{
	private TexInfo mControlBG;

	private UI_InGameUseItemOpenBtn m_pItemOpenBtn;
	private UI_InGameUseItemOpenBtn m_pItemOpenBtnAddition;

	public static UI_InGameUseItemController m_Instance;

	/// <summary>
	/// Places this control at the parent's bottom-left plus aX, aY. The parameterless Init then
	/// builds the buttons once the base Init has set up this control.
	/// </summary>
	public UI_InGameUseItemController(GuiControl parent, float aX, float aY) {

		mControlBG = TaiManager.Instance.GetInfo("ios_img_ingame_itemlistbg");

		var org = TextureMgr.AdjRect(parent.ControlRt, TextureMgr.AlignOPT.LEFT_BOT, aX, aY , 72f, 130f);
		Init(parent, org);

		m_Instance = this;

		Init();
	} 

	public void Init()
	{
		// Long-putting or near-pin rooms get a single first-slot button at a fixed offset, so
		// m_pItemOpenBtnAddition stays null there and the slot-two paths below do nothing.
		if (Singleton<RoomManager>.Instance.IsLongPuttingOrNearPinRule())
		{
			m_pItemOpenBtn = new UI_InGameUseItemOpenBtn(this.Parent, "ios_btn_ingame_item", "ios_btn_ingame_item_click", TextureMgr.AlignOPT.LEFT_BOT, 130f, 170f, ItemUse.INGAME_USE_ITEM_SLOT.INGAME_USE_ITEM_SLOT_FIRST );
		}
		else
		{
			m_pItemOpenBtn = new UI_InGameUseItemOpenBtn(this.Parent, "ios_btn_ingame_item", "ios_btn_ingame_item_click", TextureMgr.AlignOPT.LEFT_BOT, 0, ValueTester.GetValue(3, 122), ItemUse.INGAME_USE_ITEM_SLOT.INGAME_USE_ITEM_SLOT_FIRST);
			m_pItemOpenBtnAddition = new UI_InGameUseItemOpenBtn(this.Parent, "ios_btn_ingame_newitem", "ios_btn_ingame_newitem_click", TextureMgr.AlignOPT.LEFT_BOT, 0, ValueTester.GetValue(4, 197), ItemUse.INGAME_USE_ITEM_SLOT.INGAME_USE_ITEM_SLOT_SECOND);

			// In free-rounding rooms the second button is still created, but disabled.
			if (Singleton<RoomManager>.Instance.IsFreeRounding())
			{
				m_pItemOpenBtnAddition.Enable = false;
			}
		}
	}

	public void OpenSlot(ItemUse.INGAME_USE_ITEM_SLOT slotNum)
	{
		// Closing the other slot before opening keeps at most one of the two popups open through
		// this method.
		switch (slotNum)
		{
		case ItemUse.INGAME_USE_ITEM_SLOT.INGAME_USE_ITEM_SLOT_FIRST:
			{
				if( m_pItemOpenBtnAddition != null )
				{
					m_pItemOpenBtnAddition.ClosePopup();
				}
				if( m_pItemOpenBtn != null )
				{
					m_pItemOpenBtn.OpenPopup();
				}
			}
			break;
		case ItemUse.INGAME_USE_ITEM_SLOT.INGAME_USE_ITEM_SLOT_SECOND:
			{
				if( m_pItemOpenBtn != null )
				{
					m_pItemOpenBtn.ClosePopup();
				}
				if( m_pItemOpenBtnAddition != null )
				{
					m_pItemOpenBtnAddition.OpenPopup();
				}
			}
			break;
		}
	}

	/// <summary>
	/// Returns false when the slot's button or popup is missing, or when the slot matches neither
	/// case.
	/// </summary>
	public bool IsAni( ItemUse.INGAME_USE_ITEM_SLOT slotNum )
	{
		switch( slotNum )
		{
		case ItemUse.INGAME_USE_ITEM_SLOT.INGAME_USE_ITEM_SLOT_FIRST:
			{
				if( m_pItemOpenBtn != null && m_pItemOpenBtn.mPopup != null )
				{
					return m_pItemOpenBtn.mPopup.IsAni();
				}
			}
			break;
		case ItemUse.INGAME_USE_ITEM_SLOT.INGAME_USE_ITEM_SLOT_SECOND:
			{
				if( m_pItemOpenBtnAddition != null && m_pItemOpenBtnAddition.mPopup != null )
				{
					return m_pItemOpenBtnAddition.mPopup.IsAni();
				}
			}
			break;
		}
		
		return false;
	}

	public void ResetBtnImage()
	{
		if( m_pItemOpenBtnAddition != null )
		{
			m_pItemOpenBtnAddition.ResetBtnImg();
		}
		if( m_pItemOpenBtn != null )
		{
			m_pItemOpenBtn.ResetBtnImg();
		}
	}

	/// <summary>
	/// Takes the plain numbers 1 or 2 rather than the slot enum. A popup counts as open when its
	/// mPopup is set.
	/// </summary>
	public bool IsOpenPopup ( int slotNum )
	{
		switch (slotNum)
		{
		case 1:
			{
				return m_pItemOpenBtn.mPopup != null;
			}
		case 2:
			{
				if( m_pItemOpenBtnAddition != null )
				{
					return m_pItemOpenBtnAddition.mPopup != null;
				}
			}
			break;
		}

		return false;
	}

	public void CloseAllSlot()
	{
		if( m_pItemOpenBtnAddition != null )
		{
			m_pItemOpenBtnAddition.ClosePopup();
		}
		if( m_pItemOpenBtn != null )
		{
			m_pItemOpenBtn.ClosePopup();
		}
	}

	public override void onDestroy()
	{
		base.onDestroy ();

		// Clears the static reference so it no longer points at this controller.
		m_Instance = null;
	}
}
