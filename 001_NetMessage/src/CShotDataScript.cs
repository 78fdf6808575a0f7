/*
 * Holds recorded ball-flight data for one hole and cup position, grouped as tee → sequence length
 * → case → shot. InitHole loads the course file, keeps only the rows for the requested hole and
 * cup, and splits the remaining rows into consecutive shot sequences. Each sequence is stored with
 * AddShotData. GetRandomCase picks a case for a tee and shot count, and GetShotData then reads its
 * shots by case and shot index. The three small set-entity classes only hold tuning values.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using UnityEngine;
using System.Globalization;

public class CShotSetEntity
{
    public float m_fPerfectShot = 0f; // 퍼펙트샷 확률
    public float m_fNiceGoodShot = 0f; // 니스샷 굿샷 확률
    public float m_fCircle = 0f; // 내림차순 검색 원의 크기
    public float m_fNormalShot_Angle = 0f; // 노멀샷인 경우 방향 분산 각도
}

public class CShotControlSetEntity
{
    public int m_nCPPlusMax = 0; // 론칭 계수 더하기 최대치
    public int m_nCPMinusMax = 0; // 론칭 계수 빼기 최대치
    public float m_fCPPlus1 = 0f; // 파이널 유저 보정치1 (확률) 레벨 2단계 이상 클럽별 레벨 19 이상
    public float m_fCPPlus2 = 0f; // 파이널 유저 보정치2 (확률) 그 외
    public float m_fCPMinus = 0f; // 풋 파이널 유저 보정치 (확률)

    public CShotControlSetEntity()
    { }
}

public class CNormalShotSetEntity
{
    public int m_nLevelIndex = 0; // 레벨
    public float m_fProbability = 0f; // 확률
    public float m_fRange = 0f; // 범위

    public CNormalShotSetEntity()
    { }
}

public class CShotDataScript
{
    /// <summary>
    /// Keyed by tee number. InitHole does not clear it, so data from earlier calls stays and later
    /// calls add new cases.
    /// </summary>
    public Dictionary<int, CShotDataTeeEntity> m_CShotDataTeeEntity = new Dictionary<int, CShotDataTeeEntity>();

    #region singleton
    private static CShotDataScript s_Instance = null;
    public static CShotDataScript Instance
    {
        get
        {
            if (s_Instance == null)
            {
                s_Instance = new CShotDataScript();
            }
            return s_Instance;
        }
    }
    #endregion

    public void InitHole(int courseindex, int holeindex, int holecupindex)
    {
        // The course index is zero-padded to three digits, so course 7 loads
        // GAMEDATA/ShotDataScript_C007.
        Parse(string.Format("GAMEDATA/ShotDataScript_C{0:000}", courseindex), holeindex, holecupindex);
    }

    private bool Parse(String strFile, int holeindex, int holecupindex)
    {
        // Track the tee and shot number of the previous row, so the next row can be checked as a
        // continuation of it.
        int preteeno = 0;
        int preshotno = 0;
        List<CShotDataShotEntity> shotdatalist = new List<CShotDataShotEntity>();

        XMLDoc doc = new XMLDoc(strFile, false);
        XmlNodeList nodeList = doc.SelectNodes("/db/ShotDataSet/ShotData");

        try
        {
            foreach (XmlNode node in nodeList)
            {
                XmlElement element = node as XmlElement;
                if (element == null)
                { continue; }

                // Rows for other holes or cup positions are skipped. A missing hole, holeIdx, tee
                // or shotNo attribute makes int.Parse throw, and that ends the whole parse.
                if (holeindex != int.Parse(element.GetAttribute("hole")))
                {
                    continue;
                }
                if (holecupindex != int.Parse(element.GetAttribute("holeIdx")))
                {
                    continue;
                }

                int teeno = int.Parse(element.GetAttribute("tee"));
                int shotno = int.Parse(element.GetAttribute("shotNo"));
                float speed = float.Parse(element.GetAttribute("speed"), CultureInfo.InvariantCulture);
                float resultx = float.Parse(element.GetAttribute("rx"), CultureInfo.InvariantCulture);
                float resultz = float.Parse(element.GetAttribute("rz"), CultureInfo.InvariantCulture);
                // The target point is read only when speed is above 0. Otherwise it stays 0 and
                // dx/dz are not required.
                float targetx = (speed > 0 ? float.Parse(element.GetAttribute("dx"), CultureInfo.InvariantCulture) : 0);
                float targetz = (speed > 0 ? float.Parse(element.GetAttribute("dz"), CultureInfo.InvariantCulture) : 0);

                // A row with shot 1 ends the current sequence, which is stored under the previous
                // row's tee before a new one starts.
                if (shotno == 1 && shotdatalist.Count > 0) // 첫 번째 샷인 경우
                {
                    AddShotData(preteeno, shotdatalist);
                    shotdatalist.Clear(); // 샷 데이터 초기화
                }

                // A continuing row must have the same tee and the next shot number. A row that
                // fails this check is logged and dropped.
                if (shotno == 1 || (teeno == preteeno && shotno == preshotno + 1))
                {
                    CShotDataShotEntity cshotdataentity = new CShotDataShotEntity(shotno, speed, resultx, resultz, targetx, targetz);
                    shotdatalist.Add(cshotdataentity);
                }
                else
                {
                    LogManager.Instance.LogError("CShotDataScript Exception : previous tee " + preteeno 
                        + " -> current tee " + teeno 
                        + ", previous shot " + preshotno 
                        + ", current shot " + shotno
                        + ", ballspeed " + speed
                        + ", resultx " + resultx
                        + ", resultz " + resultz);
                }
                // These values update even after a dropped row. For example, after shots 1, 2 and
                // 4 on the same tee, shot 4 is dropped but a following shot 5 is accepted.
                preteeno = teeno;
                preshotno = shotno;
            }

            // Stores the last sequence, because no later shot-1 row will flush it.
            if (shotdatalist.Count > 0)
            {
                AddShotData(preteeno, shotdatalist);
            }
        }
        catch (Exception ex)
        {
            // Sequences already stored stay in place after an error.
            LogManager.Instance.LogError("CShotDataScript Exception : " + ex);
            return false;
        }

        return true;
    }

    public void AddShotData(int teeindex, List<CShotDataShotEntity> shotdatalist)
    {
        if (!m_CShotDataTeeEntity.ContainsKey(teeindex))
        {
            m_CShotDataTeeEntity.Add(teeindex, new CShotDataTeeEntity(teeindex));
        }
        m_CShotDataTeeEntity[teeindex].AddShotData(shotdatalist);
    }

    /// <summary>
    /// Returns -1 when the tee is unknown or has no sequence of that length.
    /// </summary>
    public int GetRandomCase(int teeindex, int shotcount)
    {
        if (m_CShotDataTeeEntity.ContainsKey(teeindex))
        {
            return m_CShotDataTeeEntity[teeindex].GetRandomCase(shotcount);
        }
        else
        {
            return -1;
        }
    }

    public CShotDataShotEntity GetShotData(int teeindex, int shotcount, int caseindex, int shotindex)
    {
        if (m_CShotDataTeeEntity.ContainsKey(teeindex))
        {
            return m_CShotDataTeeEntity[teeindex].GetShotData(shotcount, caseindex, shotindex);
        }
        else
        {
            return null;
        }
    }
}
