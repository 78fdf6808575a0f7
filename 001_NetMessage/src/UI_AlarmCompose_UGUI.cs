/*
 * Fills a compose announcement with the item's sprite and grade plus a letter rank and an option
 * title, then, once the alarm ends, offers a route to the club locker of the shop. SetData calls
 * base.SetData first and then reads mAnnounceInfo. In it, index1 picks the item and index2 picks
 * both the club part and the compose option. OnEndActionCallBack chooses between the old GUI panel
 * and a pushed AlarmBase popup whose go action is OnItemEnchant.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using gs;
using NetMessage;

public class UI_AlarmCompose_UGUI : UI_AlarmBase_UGUI {


	public UIText			m_txtInfo;

	public UIGrade			mItemGrade;
	public Image			m_itemRank;
	public Image			m_imgItem;

	private eOVERFLOW_GRADE mgrade;

	public override void SetData(NetMessage.ANNOUNCE_INFO announceinfo, bool myinfo)
	{
		base.SetData(announceinfo, myinfo);
		
		AlarmData data = Singleton<ServerAlarmMgr>.Instance.GetData((NetMessage.eSUCCESS_CATEGORY)mAnnounceInfo.type);
		
		string title = string.Empty;
		string rankString = string.Empty;
		int rank = 0;
		// Integer division by 10000 picks the item type for the option lookup: 23456 / 10000 = 2
		// looks up a driver option and 5000 / 10000 = 0 a charm option. Any other quotient leaves
		// rank at 0 and title empty.
		switch(mAnnounceInfo.index2/10000)
		{
		case 0:
		{
			ComposeOptionList compose = Singleton<EnchantManager>.Instance.GetComposeOption(NetMessage.eITEM_TYPE.USINGITEM_GOLFCLUB_getCHARM, mAnnounceInfo.index2);
			// A missing option gives rank 0, and the title is looked up with an empty key.
			rank = compose==null ? 0 : compose.mOptionGrade;
			title =  Singleton<LocalizedMgr>.Instance.GetLocalText(compose==null?string.Empty:compose.mTitleKey); 
		}
			break;
		case 1:
		{
			ComposeOptionList compose = Singleton<EnchantManager>.Instance.GetComposeOption(NetMessage.eITEM_TYPE.USINGITEM_GOLFCLUB_HEAD, mAnnounceInfo.index2);
			rank = compose==null ? 0 : compose.mOptionGrade;
			title =  Singleton<LocalizedMgr>.Instance.GetLocalText(compose==null?string.Empty:compose.mTitleKey); 
		}
			break;
		case 2:
		{
			ComposeOptionList compose = Singleton<EnchantManager>.Instance.GetComposeOption(NetMessage.eITEM_TYPE.USINGITEM_GOLFCLUB_DRIVER, mAnnounceInfo.index2);
			rank = compose==null ? 0 : compose.mOptionGrade;
			title =  Singleton<LocalizedMgr>.Instance.GetLocalText(compose==null?string.Empty:compose.mTitleKey); 
		}
			break;
		}
		// Maps the option grade to a letter. A rank that matches none of the five grades leaves
		// rankString empty.
		if(rank== (int)EnchantManager.eComposeOptionGrade.eCOMPOSEOPTIONGRADE_SS)
		{
			rankString = "SS";		
		}
		else if(rank== (int)EnchantManager.eComposeOptionGrade.eCOMPOSEOPTIONGRADE_S)
		{
			rankString = "S";
		}
		else if(rank== (int)EnchantManager.eComposeOptionGrade.eCOMPOSEOPTIONGRADE_A)
		{
			rankString = "A";
		}
		else if(rank== (int)EnchantManager.eComposeOptionGrade.eCOMPOSEOPTIONGRADE_B)
		{
			rankString = "B";			
		}
		else if(rank== (int)EnchantManager.eComposeOptionGrade.eCOMPOSEOPTIONGRADE_C)
		{
			rankString = "C";			
		}
		
		
		
		
		// index1 must name a known item, because its name and grade are read without a check.
		ItemBase item = Singleton<ItemManager>.Instance.GetItem(mAnnounceInfo.index1);
		m_imgItem.sprite = UIManager.GetItemSprite(item);
		string name = Singleton<LocalizedMgr>.Instance.GetLocalText(item.m_strName);
		mItemGrade.SetGrade(item.m_eItemGrade);
		// The badge sprite path is "Match/" followed by the texture name the enchant manager
		// returns for the grade. The cast to the grade enum also happens when rank kept its
		// default of 0.
		m_itemRank.sprite = UIManager.GetSprite("Match/" + Singleton<EnchantManager>.Instance.GetGradeStringTex((EnchantManager.eComposeOptionGrade)rank));
		// {0} takes the letter rank and {1} the localized option title.
		m_txtInfo.text = string.Format(Singleton<LocalizedMgr>.Instance.GetLocalText(m_strMainText), rankString, title);
	}

	public override void OnEndActionCallBack()
	{
		base.OnEndActionCallBack();
		

		// The old GUI builds a UI_MoveToEnchant panel from the announcement. Otherwise a generic
		// AlarmBase popup is pushed with OnItemEnchant as its go action, no cancel action and idx
		// 2.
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
		// A multiplayer room is left first, and the locker tab is set to CLUB before the UI_TOSHOP
		// event is sent.
		if (Singleton<RoomManager>.Instance.IsMultiGame())
		{
			Singleton<CNetwork>.Instance.GAME_REQ_ROOM_LEAVE();	
		}
		
		GolfShopActionMgr.Instance.mSelectLockerTap = UI_ShopRightBorderBase.TapIndex.CLUB;
		CSceneMgr.Instance.UIEvent(ConstEHeader.EHTYPE.UI_TOSHOP, "aaavvv");
	}	
}
