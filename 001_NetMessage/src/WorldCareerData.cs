/*
 * Holds the stages of one world career, keyed by stage IndexID, and looks them up by stage index,
 * by tournament ID or by position in enumeration order. One enumerator field is shared by every
 * scan: most methods restart it, but GetNextStage only advances it, so its result depends on which
 * scan ran last. CheckCompleteStages also writes the first incomplete stage's IndexID, or the
 * stage count when all are complete, into the WorldCareerManager singleton.
 */
using System;
using System.Collections.Generic;

public class WorldCareerData
{
    // 인덱스 ( 월드커리어 종류 )
    public int m_iID = 0;

    // 월드커리어별 스테이지 리스트
    Dictionary<int, WorldCareerStage> m_dicStageSet = new Dictionary<int, WorldCareerStage>();
    /// <summary>
    /// This cursor over m_dicStageSet is shared: the constructor, GetFirstStage,
    /// GetStageInfowithTour, GetPreStage, SetStageActive and CheckCompleteStages reassign it, and
    /// GetNextStage continues from wherever it was left.
    /// </summary>
    Dictionary<int, WorldCareerStage>.Enumerator m_itrStageSet;

    // 디폴트 생성자
    public int m_SortedLv;
    public WorldCareerData(int id = 0, int lv = 0)
    {
        m_iID = id;
        m_SortedLv = lv;

        m_dicStageSet.Clear();
        m_itrStageSet = m_dicStageSet.GetEnumerator();
    }


    /// <summary>
    /// 월드커리어 스테이지 리스트에 데이터 넣어주기
    /// </summary>
    public void AddWorldStageData(WorldCareerStage pStage)
    {
        // A second stage with the same IndexID is logged as a warning and dropped, so the first
        // one added is kept.
        if (HasWorldStageData(pStage.IndexID))
        {
            Singleton<LogManager>.Instance.LogWarning(string.Format("World Career Stage] This Stage({0}) is been haved. in this Data({1})", pStage.IndexID, m_iID));
            return;
        }

        m_dicStageSet.Add(pStage.IndexID, pStage);
    }

    /// <summary>
    /// 월드커리어 지정 스테이지 Exist 체크
    /// </summary>
    public bool HasWorldStageData(int iStageID)
    {
        return m_dicStageSet.ContainsKey(iStageID);
    }

    /// <summary>
    /// 월드커리어 스테이지 활성화
    /// </summary>
    public void SetStageActive(bool active)
    {
        m_itrStageSet = m_dicStageSet.GetEnumerator();
        while (m_itrStageSet.MoveNext())
        {
            if (m_itrStageSet.Current.Value == null)
                continue;

            m_itrStageSet.Current.Value.SetTournamentActive(active);
        }
    }

    // 월드커리어 스테이지 개수 return
    public int GetStageCount()
    {
        return m_dicStageSet.Count;
    }

    // 스테이지 Index로 원하는 스테이지정보 얻어오기
    public WorldCareerStage GetStageInfo(int pIndex)
    {
        if (m_dicStageSet.ContainsKey(pIndex))
            return m_dicStageSet[pIndex];

        return null;
    }

    // 스테이지 Index로 원하는 스테이지정보 얻어오기
    public WorldCareerStage GetStageInfowithTour(int pTouridx)
    {
        m_itrStageSet = m_dicStageSet.GetEnumerator();
        while (m_itrStageSet.MoveNext())
        {
            if (m_itrStageSet.Current.Value.GetTournament() == null)
                continue;

            if (m_itrStageSet.Current.Value.GetTournament().ID == pTouridx)
                return m_itrStageSet.Current.Value;
        }
        return null;
    }

    /// <summary>
    /// 스테이지 Index로 이전 스테이지 정보 얻어오기
    /// </summary>
    public WorldCareerStage GetPreStage(WorldCareerStage CurrStage)
    {
        if (!m_dicStageSet.ContainsValue(CurrStage))
        {
            return null;
        }

        // Seeding with the first stage makes it its own predecessor: with stages A, B, C in
        // enumeration order, GetPreStage(A) returns A and GetPreStage(B) returns A.
        WorldCareerStage Last = GetFirstStage();

        m_itrStageSet = m_dicStageSet.GetEnumerator();
        while (m_itrStageSet.MoveNext())
        {
            if (m_itrStageSet.Current.Value == CurrStage)
            {
                return Last;
            }

            Last = m_itrStageSet.Current.Value;
        }

        return Last;
    }
    /// <summary>
    /// 첫번째 스테이지 얻어오기
    /// </summary>
    public WorldCareerStage GetFirstStage()
    {
        if (m_dicStageSet.Count <= 0)
            return null;

        m_itrStageSet = m_dicStageSet.GetEnumerator();
        while (m_itrStageSet.MoveNext())
        {
            if (m_itrStageSet.Current.Value != null)
            {
                return m_itrStageSet.Current.Value;
            }
        }

        return null;
    }

    /// <summary>
    /// 다음 스테이지 얻어오기 현재 스테이지 다음꺼임
    /// </summary>
    public WorldCareerStage GetNextStage()
    {
        if (m_dicStageSet.Count <= 0)
            return null;

        // The enumerator is not restarted here: with non-null stages A, B, C, right after
        // GetFirstStage returned A this returns B, and a further call returns C.
        while (m_itrStageSet.MoveNext())
        {
            if (m_itrStageSet.Current.Value != null)
            {
                return m_itrStageSet.Current.Value;
            }
        }

        return null;
    }

    /// <summary>
    /// 각 스테이지의 완료상태 체크
    /// </summary>
    public bool CheckCompleteStages()
    {
        bool AllClear = true;

        m_itrStageSet = m_dicStageSet.GetEnumerator();
        while (m_itrStageSet.MoveNext())
        {
            if (m_itrStageSet.Current.Value == null)
                continue;

            // 스테이지 클리어를 안했다면 다음 스테이지는 이미 Create상태.
            if (!m_itrStageSet.Current.Value.CheckComplete())
            {
                AllClear = false;
                // Records the first incomplete stage found as the manager's current stage and
                // stops the scan, leaving the cursor on that stage.
                Singleton<WorldCareerManager>.Instance.CurrentStage = m_itrStageSet.Current.Value.IndexID;
                break;
            }
        }

        // 클리어 했다면 CurrrentIndex를 스테이지 갯수로 정해준다
        if (AllClear)
            Singleton<WorldCareerManager>.Instance.CurrentStage = m_dicStageSet.Count;

        // Continues the same enumerator past the break, running CheckComplete on the remaining
        // stages; when every stage was complete the enumerator is already exhausted and this loop
        // does nothing.
        while (m_itrStageSet.MoveNext())
        {
            if (m_itrStageSet.Current.Value == null)
                continue;

            m_itrStageSet.Current.Value.CheckComplete();
        }

        // The result is true on both paths; the completion state is reported only through
        // WorldCareerManager.CurrentStage.
        return true;
    }
}
