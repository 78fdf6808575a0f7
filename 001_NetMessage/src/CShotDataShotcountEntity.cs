/*
 * Holds every recorded case of one sequence length for a tee. Cases are numbered 1, 2, 3 and so on
 * as they are added. GetRandomCase draws one of those numbers, and GetShotData uses it, together
 * with a shot index, to find a stored shot.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class CShotDataShotcountEntity
{
    public int m_nShotCount; // 남는 샷 개수
    public Dictionary<int, CShotDataCaseEntity> m_CShotDataCaseEntity = new Dictionary<int, CShotDataCaseEntity>();

    public CShotDataShotcountEntity(int shotcount)
    {
        m_nShotCount = shotcount;
    }

    public void AddShotData(List<CShotDataShotEntity> shotdatalist)
    {
        // Numbers the new case one past the current count. Because cases are only ever added, the
        // new number is always free.
        int caseindex = m_CShotDataCaseEntity.Count + 1;
        if (!m_CShotDataCaseEntity.ContainsKey(caseindex))
        {
            m_CShotDataCaseEntity.Add(caseindex, new CShotDataCaseEntity(caseindex));
            m_CShotDataCaseEntity[caseindex].AddShotData(shotdatalist);
        }
        else
        {
            LogManager.Instance.LogError("CShotDataShotcountEntity Exception : case exist " + caseindex);
            LogManager.Instance.LogError(" current shotlist : speed " + shotdatalist[1].m_fShotSpeed
                + ", resultx " + shotdatalist[1].m_fShotResultx
                + ", resultz " + shotdatalist[1].m_fShotResultz);
        }
    }

    public CShotDataShotEntity GetShotData(int caseindex, int shotindex)
    {
        if (m_CShotDataCaseEntity.ContainsKey(caseindex))
        {
            return m_CShotDataCaseEntity[caseindex].GetShotData(shotindex);
        }
        return null;
    }

    public int GetRandomCase()
    {
        if (m_CShotDataCaseEntity.Count > 0)
        {
            // Random.Range with integers excludes the upper bound, so 3 cases give 1, 2 or 3.
            return UnityEngine.Random.Range(0, m_CShotDataCaseEntity.Count) + 1;  // 케이스 인덱스가 1부터 시작함
        }
        else
        {
            return -1;
        }
    }
}
