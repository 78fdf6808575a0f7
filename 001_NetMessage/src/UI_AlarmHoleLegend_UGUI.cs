/*
 * Shows a hole-legend announcement with the item's sprite, grade and localized name, read from
 * mAnnounceInfo after base.SetData has run. index1 must name a known item, because its fields are
 * read directly. The end action only runs the base behaviour.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using NetMessage;

public class UI_AlarmHoleLegend_UGUI : UI_AlarmBase_UGUI
{
	public UIText m_txtInfo;

	public UIGrade mItemGrade;
	public Image m_imgItem;

	public override void SetData(NetMessage.ANNOUNCE_INFO announceinfo, bool myinfo)
	{
		base.SetData(announceinfo, myinfo);

		AlarmData data = Singleton<ServerAlarmMgr>.Instance.GetData((NetMessage.eSUCCESS_CATEGORY)mAnnounceInfo.type);

		ItemBase item = Singleton<ItemManager>.Instance.GetItem(mAnnounceInfo.index1);
		m_imgItem.sprite = UIManager.GetItemSprite(item);
		string name = Singleton<LocalizedMgr>.Instance.GetLocalText(item.m_strName);
		mItemGrade.SetGrade(item.m_eItemGrade);
		// The main text takes a single argument, the localized item name.
		m_txtInfo.text = string.Format(Singleton<LocalizedMgr>.Instance.GetLocalText(m_strMainText), name);
	}

	public override void OnEndActionCallBack()
	{
		base.OnEndActionCallBack();
	}

	private void OnChanceShop()
	{
		if (Singleton<RoomManager>.Instance.IsMultiGame())
		{
			Singleton<CNetwork>.Instance.GAME_REQ_ROOM_LEAVE();
		}

		CSceneMgr.Instance.UIEvent(ConstEHeader.EHTYPE.UI_CHANCESHOP, "aaavvv");
	}
}
