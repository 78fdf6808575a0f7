/*
 * Lists the week's record rewards from the manager's m_ListHallOfFameRecordInfoDatas, one row per
 * entry for at most seven rows, with the record id in the title. Each row names the record kind,
 * the rank, and the reward of that rank, looked up in the kind's reward data. Rows with no entry
 * are hidden, and OK closes the popup.
 */
using System.Collections.Generic;
using UnityEngine;

#region Exception
/// <summary>
/// The week's hall-of-record rewards: each record kind the player ranked 1 to 3 in, with what the
/// rank pays.
/// </summary>
public class UI_HallofFame_RewardPopup : UIBase
{
    #region Data
    public UIText m_txtTitle;
    public UIText[] m_txtReward = new UIText[MAX_ROW];
    private const int MAX_ROW = 7;
    private int m_nRecordId = 0;
    #endregion

    #region Init
    public override bool IsPopup { get { return true; } }

    public void Init(int recordId)
    {
        m_nRecordId = recordId;
        HallOfFameManager kManager = Singleton<HallOfFameManager>.Instance;
        m_txtTitle.text = string.Format("{0} ({1})", Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_2100"), m_nRecordId);

        List<NetMessage.HALL_OF_RECORD_DATA> listData = kManager.m_ListHallOfFameRecordInfoDatas;
        for (int i = 0; i < m_txtReward.Length; i++)
        {
            if (m_txtReward[i] == null)
                continue;
            // Rows past the end of the list are hidden; list entries past the seventh get no row.
            if (i >= listData.Count)
            {
                m_txtReward[i].gameObject.SetActive(false);
                continue;
            }

            NetMessage.eHALL_OF_RECORD eType = (NetMessage.eHALL_OF_RECORD)listData[i].recordType;
            // Stays empty when the kind has no reward data or the rank has no slot, so the row
            // then ends with the rank.
            string strReward = string.Empty;
            HallOfFameRecordRewardData kReward = kManager.GetHallOfFameRecordRewardData(eType);
            // the rank picks the reward slot: 1st place the first one
            if (kReward != null && listData[i].rank - 1 < kReward.m_ArryRecordReward.Length && kReward.m_ArryRecordReward[listData[i].rank - 1] != null)
            {
                RecordReward kSlot = kReward.m_ArryRecordReward[listData[i].rank - 1];
                // named as HallOfFameManager.DrawRecordReward shows it: an amount (GP, stars), an item's name, an icon's title
                strReward = string.Format("{0} {1}", kSlot.m_nRewardValue.ToString("n0"), Singleton<LocalizedMgr>.Instance.GetLocalText("REWARD_TYPE_" + kSlot.m_eRewardType));
                // The generic text, the amount with thousands separators (1500 becomes 1,500)
                // followed by the type's localized name, stays unless a case below replaces it:
                // NONE and MAX clear it, an item found by the value as its id shows the item's
                // name, and an icon shows its title or nothing when the icon is unknown.
                if (kSlot.m_eRewardType == HOLE_OF_FAME_REWARD_TYPE.NONE || kSlot.m_eRewardType == HOLE_OF_FAME_REWARD_TYPE.MAX)
                    strReward = string.Empty;
                else if (kSlot.m_eRewardType == HOLE_OF_FAME_REWARD_TYPE.ITEM && Singleton<ItemManager>.Instance.GetItem(kSlot.m_nRewardValue) != null)
                    strReward = Singleton<LocalizedMgr>.Instance.GetLocalText(Singleton<ItemManager>.Instance.GetItem(kSlot.m_nRewardValue).m_strName);
                else if (kSlot.m_eRewardType == HOLE_OF_FAME_REWARD_TYPE.ICON)
                    strReward = Singleton<IconManager>.Instance.GetIconData(kSlot.m_nRewardValue) != null ? Singleton<LocalizedMgr>.Instance.GetLocalText(Singleton<IconManager>.Instance.GetIconData(kSlot.m_nRewardValue).m_strTitle) : string.Empty;
            }
            m_txtReward[i].gameObject.SetActive(true);
            // The row is the kind's name, the rank and the reward text, joined by spaces.
            m_txtReward[i].text = string.Format("{0} {1} {2}", kManager.GetRecordTypeName(eType), listData[i].rank, strReward);
        }
    }
    #endregion

    #region Logic
    public void OnOK()
    {
        Pop(false);
    }
    #endregion
}
#endregion
