/*
 * Shows an enchant announcement with the item's sprite, grade and name, and after the alarm ends
 * offers a jump to the club locker of the shop. SetData calls base.SetData first and then reads
 * mAnnounceInfo, with index1 as the item and index2 as a second format value. On the old GUI the
 * end action opens UI_MoveToEnchant; otherwise it pushes an AlarmBase popup that runs
 * OnItemEnchant.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using NetMessage;

public class UI_AlarmEnchant_UGUI : UI_AlarmBase_UGUI {


	public UIText			m_txtInfo;

	public UIGrade			mItemGrade;
	public Image			m_imgItem;

	public override void SetData(NetMessage.ANNOUNCE_INFO announceinfo, bool myinfo)
	{
		base.SetData(announceinfo, myinfo);
		
		AlarmData data = Singleton<ServerAlarmMgr>.Instance.GetData((NetMessage.eSUCCESS_CATEGORY)mAnnounceInfo.type);
		
		ItemBase item = Singleton<ItemManager>.Instance.GetItem(mAnnounceInfo.index1);
		m_imgItem.sprite = UIManager.GetItemSprite(item);
		string name = Singleton<LocalizedMgr>.Instance.GetLocalText(item.m_strName);
		mItemGrade.SetGrade(item.m_eItemGrade);
		// {0} is the localized item name and {1} the raw index2 number, so an index2 of 7 puts 7
		// in {1}.
		m_txtInfo.text = string.Format(Singleton<LocalizedMgr>.Instance.GetLocalText(m_strMainText), name, mAnnounceInfo.index2);
	}

	public override void OnEndActionCallBack()
	{
		base.OnEndActionCallBack();

		if (UIManager.Instance.CurrentGUI == UIManager.eGUIType.OLDGUI)
		{
			UI_MoveToEnchant move = new UI_MoveToEnchant(GuiManager.Instance.Canvas, mAnnounceInfo);
		}
		else
		{
			UI_AlarmBase_UGUI popup = UIManager.Instance.Push<UI_AlarmBase_UGUI>("Alarm/AlarmBase", false, true);
			popup.Init(mAnnounceInfo, m_bMyinfo, OnItemEnchant, null, 2);
		}
	}	
	
	private void OnItemEnchant()
	{
		// Leaves a multiplayer room before selecting the CLUB locker tab and sending the shop
		// event.
		if (Singleton<RoomManager>.Instance.IsMultiGame())
		{
			Singleton<CNetwork>.Instance.GAME_REQ_ROOM_LEAVE();	
		}

		GolfShopActionMgr.Instance.mSelectLockerTap = UI_ShopRightBorderBase.TapIndex.CLUB;
		CSceneMgr.Instance.UIEvent(ConstEHeader.EHTYPE.UI_TOSHOP, "aaavvv");
	}	
}
