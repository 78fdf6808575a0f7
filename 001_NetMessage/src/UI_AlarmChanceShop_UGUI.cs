/*
 * Alarm banner for a chance-shop item: it shows the item's sprite, grade and name inside the
 * localized message, and after a click or cancel closes it, it opens either the old-GUI move
 * screen or a second AlarmBase banner whose go action leads to the chance shop.
 */
using UnityEngine;
using UnityEngine.UI;
using NetMessage;

public class UI_AlarmChanceShop_UGUI : UI_AlarmBase_UGUI
{
    public UIText m_txtInfo;

    public UIGrade mItemGrade;
    public Image m_imgItem;

    /// <summary>
    /// The item comes from mAnnounceInfo.index1, and its localized name fills the first placeholder
    /// of the message.
    /// </summary>
    public override void SetData(ANNOUNCE_INFO announceinfo, bool myinfo)
    {
        base.SetData(announceinfo, myinfo);
        AlarmData data = Singleton<ServerAlarmMgr>.Instance.GetData((eSUCCESS_CATEGORY)mAnnounceInfo.type);

        // 추가되었으면 해당정보
        ItemBase item = Singleton<ItemManager>.Instance.GetItem(mAnnounceInfo.index1);
        m_imgItem.sprite = UIManager.GetItemSprite(item);

        string strItemName = LocalizedMgr.Instance.GetLocalText(item.m_strName, false);
        
        // 등급
        mItemGrade.SetGrade(item.m_eItemGrade);

        // 텍스트에 맞는 아이템 이름 출력
        m_txtInfo.text = string.Format(LocalizedMgr.Instance.GetLocalText(m_strMainText), strItemName);
    }

    public override void OnEndActionCallBack()
    {
        base.OnEndActionCallBack();

        if (UIManager.Instance.CurrentGUI == UIManager.eGUIType.OLDGUI)
        {
            new UI_MoveToChance(GuiManager.Instance.Canvas, mAnnounceInfo);
        }
        else
        {
            UI_AlarmBase_UGUI alarmBase = UIManager.Instance.Push<UI_AlarmBase_UGUI>("Alarm/AlarmBase", false, true);
            // idx 2 makes the follow-up banner use AlarmData.text2, with OnChanceShop as its go
            // action and no cancel action.
            alarmBase.Init(mAnnounceInfo, m_bMyinfo, OnChanceShop, null, 2);
        }
    }

    private void OnChanceShop()
    {
        // 만약 게임중에 구매 버튼을 눌렀다면 로비로 이동시키고 이동 및 팝업창을 띄워준다.
        if (Singleton<RoomManager>.Instance.IsMultiGame())
        {
            Singleton<CNetwork>.Instance.GAME_REQ_ROOM_LEAVE();
        }

        CSceneMgr.Instance.UIEvent(ConstEHeader.EHTYPE.EH_GUI_BACKTO_SCENE_CHANCESHOP, "aaavvv");
    }
}
