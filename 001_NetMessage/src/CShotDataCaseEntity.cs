/*
 * Holds one recorded shot sequence (a case) as shots keyed by shot index. AddShotData keeps the
 * first shot seen for each index, and it logs and drops any later shot with the same index.
 * GetShotData returns the stored shot for an index, or null when that index is not present.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class CShotDataCaseEntity
{
    public int m_nCaseIndex; // 케이스 번호
    public Dictionary<int, CShotDataShotEntity> m_CShotDataShotEntity = new Dictionary<int, CShotDataShotEntity>();

    public CShotDataCaseEntity(int caseindex)
    {
        m_nCaseIndex = caseindex;
    }

    /// <summary>
    /// The shots are copied into the dictionary here, so the caller may clear or reuse its list
    /// afterwards.
    /// </summary>
    public void AddShotData(List<CShotDataShotEntity> shotdatalist)
    {
        foreach (CShotDataShotEntity cshotdataentity in shotdatalist)
        {
            if (!m_CShotDataShotEntity.ContainsKey(cshotdataentity.m_nShotIndex))
            {
                m_CShotDataShotEntity.Add(cshotdataentity.m_nShotIndex, cshotdataentity);
            }
            else
            {
                LogManager.Instance.LogError("CShotDataShotcountEntity Exception : shot exist " + cshotdataentity.m_nShotIndex);
                LogManager.Instance.LogError(" current shot : speed " + cshotdataentity.m_fShotSpeed
                    + ", resultx " + cshotdataentity.m_fShotResultx
                    + ", resultz " + cshotdataentity.m_fShotResultz);
            }
        }
    }

    public CShotDataShotEntity GetShotData(int shotindex)
    {
        if (m_CShotDataShotEntity.ContainsKey(shotindex))
        {
            return m_CShotDataShotEntity[shotindex];
        }
        return null;
    }
}
