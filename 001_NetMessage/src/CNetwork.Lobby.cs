/*
 * Applies the lobby's reward answers and the hall of records answers. Each handler parses its
 * packet and treats any nonzero err as a failure, showing the error in a plain OK box and
 * returning. On success it updates a manager and refreshes the UI. The holder list answer rebuilds
 * the record list in full, one row for each record kind.
 */
using NetMessage;

/// <summary>
/// The lobby's answers that no other part handles: an achievement's and a quest's reward, the grade bonus, and the
/// hall of records' holder list and holder detail.
/// </summary>
public partial class CNetwork : Singleton<CNetwork>
{
    public void OnGameAnsAchieveComplete(object o, CPacketWrapper packet)
    {
        sGAME_ANS_ACHIEVE_COMPLETE recv = new sGAME_ANS_ACHIEVE_COMPLETE(OnError);
        recv.ParseByteStream(ref packet.data);

        if (recv.err != 0)
        {
            CUtil.Instance.CreateMessageBoxOK(Make_PacketErrorMessage(recv, recv.err));
            return;
        }

        // SetCompleted marks the achievement by its index before the UI is refreshed.
        Singleton<ArchiveManager>.Instance.SetCompleted(recv.achieveIndex);
        UIManager.Instance.OnReflesh();
    }

    // A quest's reward taken: the quest is confirmed (its star lights).
    public void OnGameAnsQuestComplete(object o, CPacketWrapper packet)
    {
        sGAME_ANS_QUEST_COMPLETE recv = new sGAME_ANS_QUEST_COMPLETE(OnError);
        recv.ParseByteStream(ref packet.data);

        if (recv.err != 0)
        {
            CUtil.Instance.CreateMessageBoxOK(Make_PacketErrorMessage(recv, recv.err));
            return;
        }

        Singleton<QuestManager>.Instance.SetConfirmQuestClear(recv.questIndex);
        UIManager.Instance.OnReflesh();
    }

    public void OnGameAnsGradeBonusRecv(object o, CPacketWrapper packet)
    {
        sGAME_ANS_GRADE_BONUS_RECV recv = new sGAME_ANS_GRADE_BONUS_RECV(OnError);
        recv.ParseByteStream(ref packet.data);

        if (recv.err != 0)
        {
            CUtil.Instance.CreateMessageBoxOK(Make_PacketErrorMessage(recv, recv.err));
            return;
        }

        // Kept as the server sent it; the weekly reward counts from 5 seconds after it.
        Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo.gradeBonusRecvDate = recv.gradeBonusRecvDate;
        Singleton<GradeWeeklyRewardManager>.Instance.m_LastRewardReceivedTime_Tour = Singleton<TimeManager>.Instance.SetTime(recv.gradeBonusRecvDate).AddSeconds(5);

        // When no bonus data is found for the player's grade, no reward popup appears, but the UI
        // is still refreshed.
        GradeBonusInfoData data = Singleton<GradeWeeklyRewardManager>.Instance.GetMyGradeBonusInfoData();
        if (data != null)
        {
            // The count text is "x " followed by the bonus count; for example, a count of 3 gives
            // "x 3".
            UIManager.Instance.OnItemYes(Singleton<LocalizedMgr>.Instance.GetLocalText("Grade_Reward_Get", true), data.m_eRewardType, data.m_nItemValue, "x " + data.m_nItemBonusCount.ToString());
        }
        UIManager.Instance.OnReflesh();
    }

    // One row per record kind: its holder this month, or an empty row.
    public void OnGameAnsHoleOfRecordMemberList(object o, CPacketWrapper packet)
    {
        sGAME_ANS_HOLE_OF_RECORD_MEMBER_LIST recv = new sGAME_ANS_HOLE_OF_RECORD_MEMBER_LIST(OnError);
        recv.ParseByteStream(ref packet.data);

        if (recv.err != 0)
        {
            CUtil.Instance.CreateMessageBoxOK(Make_PacketErrorMessage(recv, recv.err));
            return;
        }

        HallOfFameManager mgr = Singleton<HallOfFameManager>.Instance;
        // The list is cleared and rebuilt, so the rows of an earlier month are dropped.
        mgr.m_ListHallOfFameRecord.Clear();
        // The loop covers each kind from 0 to HOLE_OF_RECORD_MAX minus 1, so row i always holds
        // kind i.
        for (int i = 0; i < (int)eHOLE_OF_RECORD.HOLE_OF_RECORD_MAX; ++i)
        {
            HallOfFameRecord kRecord = new HallOfFameRecord();
            kRecord.SetNoData((eHOLE_OF_RECORD)i);
            if (recv.holeOfRecordMembers != null)
            {
                foreach (HOLE_OF_RECORD_MEMBER kMember in recv.holeOfRecordMembers)
                {
                    // Members that are null, have hubUniqueid 0 or belong to another kind are
                    // skipped. If two members match one kind, the later one overwrites the
                    // earlier.
                    if (kMember == null || kMember.hubUniqueid == 0 || kMember.recordType != i)
                        continue;
                    kRecord.m_nHubUniqueId = kMember.hubUniqueid;
                    kRecord.m_strLoginId = CUtilPlugin.Instance.MakeString(kMember.loginId);
                    kRecord.m_fRecord = kMember.record;
                }
            }
            mgr.m_ListHallOfFameRecord.Add(kRecord);
        }

        // The month, its formatted label and the load flag are set before the UI is reset, so the
        // reset already sees the new month.
        mgr.m_nSelectedRecordMonth = recv.recordMonth;
        mgr.SetSelectedRecordYYYYDotMM();
        mgr.m_bMyRecordDataLoadEnd = true;
        mgr.ResetHallOfFameRecordUI(eActiveType.RECORD);
    }

    public void OnGameAnsHoleOfRecordMemberDetail(object o, CPacketWrapper packet)
    {
        sGAME_ANS_HOLE_OF_RECORD_MEMBER_DETAIL recv = new sGAME_ANS_HOLE_OF_RECORD_MEMBER_DETAIL(OnError);
        recv.ParseByteStream(ref packet.data);

        if (recv.err != 0)
        {
            CUtil.Instance.CreateMessageBoxOK(Make_PacketErrorMessage(recv, recv.err));
            return;
        }

        // The detail of the selected holder goes to SetModels as the server sent it.
        Singleton<HallOfFameManager>.Instance.SetModels(recv.holeOfRecordMemberDetail);
    }
}
