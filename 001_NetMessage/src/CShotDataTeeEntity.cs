/*
 * Groups a tee's shot sequences by their length, which is the number of shots left to play, and
 * passes additions and lookups to the matching CShotDataShotcountEntity.
 */
using System.Collections.Generic;
using UnityEngine;

public class CShotDataTeeEntity
{
    public int m_nTeeIndex; // 티 번호
    public Dictionary<int, CShotDataShotcountEntity> m_CShotDataShotcountEntity = new Dictionary<int, CShotDataShotcountEntity>();

    public CShotDataTeeEntity(int teeindex)
    {
        m_nTeeIndex = teeindex;
    }

    public void AddShotData(List<CShotDataShotEntity> shotdatalist)
    {
        // The sequence length is the key, so a 3-shot sequence joins the other 3-shot cases.
        int shotcount = shotdatalist.Count;
        if (!m_CShotDataShotcountEntity.ContainsKey(shotcount))
        {
            m_CShotDataShotcountEntity.Add(shotcount, new CShotDataShotcountEntity(shotcount));
        }
        m_CShotDataShotcountEntity[shotcount].AddShotData(shotdatalist);
    }

    public CShotDataShotEntity GetShotData(int shotcount, int caseindex, int shotindex)
    {
        if (m_CShotDataShotcountEntity.ContainsKey(shotcount))
        {
            return m_CShotDataShotcountEntity[shotcount].GetShotData(caseindex, shotindex);
        }
        else
        {
            return null;
        }
    }

    public int GetRandomCase(int shotcount)
    {
        if (m_CShotDataShotcountEntity.ContainsKey(shotcount))
        {
            return m_CShotDataShotcountEntity[shotcount].GetRandomCase();
        }
        // Returns -1 when no sequence of this length exists for the tee.
        return -1;
    }
}
