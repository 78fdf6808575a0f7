/*
 * Builds the career archive scroll list. It fetches the career divisions from DivisionManager and
 * sorts them so that divisions whose completion quest is not yet cleared come first. It then adds
 * one cell per division that has quest completion data, passing the Division as that cell's data.
 * Both the sort and the filter look up completion data through the tournament manager.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.Networking;
using UnityEngine.UI;
using UnityEngine.Networking.PlayerConnection;

public class CareerArchiveScrollController : InfinityScrollViewController
{

    public override void AddChild()
    {
        List<Division> divisionList = Singleton<DivisionManager>.Instance.GetCareerDivisionList();
        // Sorting happens before filtering, so Sort also sees divisions that have no completion
        // data and orders those pairs by ID alone.
        divisionList.Sort(Sort);

        for (int i = 0; i < divisionList.Count; ++i)
        {
            // A division with no completion data gets no cell.
            if(Singleton<DivisionManager>.Instance.m_kTournamentManager.GetQuestComplteData(divisionList[i])==null)
                continue;

            m_InfinityScrollView.AddChild(m_InfinityScrollView.m_Prefabs[0].gameObject, divisionList[i]);
        }
    }

    int Sort(Division diva, Division divb)
    {
        int diva_current_star = 0;
        int diva_max_star = 0;
        bool diva_is_clear = false;
        Singleton<DivisionManager>.Instance.GetCurrentDivisionStar(diva, out diva_current_star, out diva_max_star);
        if (diva_current_star >= diva_max_star)
        {
            diva_is_clear = true;
        }

        int diva_MyPlayerLevel = Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo.level;
        NetMessage.eCHAR_GRADE diva_MyPlayerGrade = (NetMessage.eCHAR_GRADE)Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo.grade;
        bool diva_mLock = diva.m_JoinCondition.IsEnable(diva_MyPlayerLevel, diva_MyPlayerGrade) != JoinCondition.eConditionError.eConditionError_NONE;

        bool divb_mLock = divb.m_JoinCondition.IsEnable(diva_MyPlayerLevel, diva_MyPlayerGrade) != JoinCondition.eConditionError.eConditionError_NONE;

        int divb_current_star = 0;
        int divb_max_star = 0;
        bool divb_is_clear = false;
        Singleton<DivisionManager>.Instance.GetCurrentDivisionStar(divb, out divb_current_star, out divb_max_star);
        if (divb_current_star >= divb_max_star)
        {
            divb_is_clear = true;
        }

        QuestCompleteData diva_ComplteData = Singleton<DivisionManager>.Instance.m_kTournamentManager.GetQuestComplteData(diva);
        QuestCompleteData divb_ComplteData = Singleton<DivisionManager>.Instance.m_kTournamentManager.GetQuestComplteData(divb);

        // If either side has no completion data, the pair is ordered by ascending ID.
        if (diva_ComplteData == null || divb_ComplteData == null)
            return diva.ID.CompareTo(divb.ID);

        bool diva_bQuestComplete = Singleton<QuestManager>.Instance.CheckQuestClear(diva_ComplteData.QuestID, false);
        bool divb_bQuestComplete = Singleton<QuestManager>.Instance.CheckQuestClear(divb_ComplteData.QuestID, false);

        /*1. Quest 달성(Recv) 검사*/
        if (diva_bQuestComplete.CompareTo(divb_bQuestComplete) == 0)
            return diva.ID.CompareTo(divb.ID);

        // bool.CompareTo ranks false before true. If A's quest is cleared and B's is not, the
        // result is 1 and B is placed first. Equal flags were already ordered by ID above.
        return diva_bQuestComplete.CompareTo(divb_bQuestComplete);
    }
}
