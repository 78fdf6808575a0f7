/*
 * Shows an overflow announcement with the item's sprite, grade and localized name, and after the
 * alarm ends offers a route to the shop's club locker tab. SetData calls base.SetData first and
 * reads index1 as the item. It then stores index2, cast to eOVERFLOW_GRADE, in mgrade and formats
 * the main text with the name alone. The end action and OnItemEnchant use the same two-way GUI
 * split as the enchant alarm.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using NetMessage;

public class UI_AlarmOverflow_UGUI : UI_AlarmBase_UGUI {


	public UIText			m_txtInfo;

	public UIGrade			mItemGrade;
	public Image			m_imgItem;

	private eOVERFLOW_GRADE mgrade;

	public override void SetData(NetMessage.ANNOUNCE_INFO announceinfo, bool myinfo)
	{
		base.SetData(announceinfo, myinfo);
		
		AlarmData data = Singleton<ServerAlarmMgr>.Instance.GetData((NetMessage.eSUCCESS_CATEGORY)mAnnounceInfo.type);
		
		// index1 must name a known item, because its name and grade are read without a check.
		ItemBase item = Singleton<ItemManager>.Instance.GetItem(mAnnounceInfo.index1);
		m_imgItem.sprite = UIManager.GetItemSprite(item);
		string name = Singleton<LocalizedMgr>.Instance.GetLocalText(item.m_strName);
		mItemGrade.SetGrade(item.m_eItemGrade);
		mgrade = (eOVERFLOW_GRADE)mAnnounceInfo.index2;
		m_txtInfo.text = string.Format(Singleton<LocalizedMgr>.Instance.GetLocalText(m_strMainText), name);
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
		// A multiplayer room is left before the locker tab is set to CLUB and the shop event is
		// sent.
		if (Singleton<RoomManager>.Instance.IsMultiGame())
		{
			Singleton<CNetwork>.Instance.GAME_REQ_ROOM_LEAVE();	
		}

		GolfShopActionMgr.Instance.mSelectLockerTap = UI_ShopRightBorderBase.TapIndex.CLUB;
		CSceneMgr.Instance.UIEvent(ConstEHeader.EHTYPE.UI_TOSHOP, "aaavvv");
	}	
}
