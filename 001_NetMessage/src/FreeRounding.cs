/*
 * Keeps the free-rounding progress: star scores per course, tee box and hole, and which tee boxes
 * are locked. Parse reads option flags and hands the same file to m_FreeRoundingScript, whose
 * course entries drive every later step. Progress is built as locked, zero-star defaults by
 * MakeStarInfo, restored from a PlayerPrefs XML string by LoadData, or overwritten from a packed
 * server byte array by LoadSaveServerData. SetStarInfo records a better result after a hole and
 * raises m_bSaveServer, which SendPacket clears after sending that tee's list. CheckLockInfo
 * unlocks tees once the total star count reaches each tee's threshold.
 */
using UnityEngine;
using System.Xml;
using System.IO;
using gs;
using System.Collections.Generic;
using System.Globalization;

public class FreeRounding : Singleton<FreeRounding>
{
    public bool m_bActiveDetailOptionUI;

    public FreeRoundingScript m_FreeRoundingScript = new FreeRoundingScript();
    public FreeRoundingOpenScript m_FreeRoundingOpenScript = new FreeRoundingOpenScript();

    /// <summary>
    /// Star and lock data keyed by the script's course index; the main store that saving, counting
    /// and lock checks read.
    /// </summary>
    private Dictionary<int, FreeRoundingStarInfo> m_dicStarInfo = new Dictionary<int, FreeRoundingStarInfo>();
    /// <summary>
    /// Copy of the course map taken by SetVirtualStarInfoInit and read only by GetVirtualStarInfo.
    /// </summary>
    private Dictionary<int, FreeRoundingStarInfo> m_dicVirtualStarInfo = new Dictionary<int, FreeRoundingStarInfo>();

    /// <summary>
    /// Same entries as m_dicStarInfo, keyed by the server's course index instead; both maps are
    /// filled from one pStarInfo in MakeStarInfo and LoadData, so server-side loading reaches the
    /// same hole lists.
    /// </summary>
    private Dictionary<int, FreeRoundingStarInfo> m_dicStarInfoByServerIndex = new Dictionary<int, FreeRoundingStarInfo>();

    /// <summary>
    /// Written into the saved XML and compared by CheckServerVershion; reset to 0 whenever saved
    /// data is missing or unreadable.
    /// </summary>
    public int m_nSaveVersion;

    /// <summary>
    /// Prefix of the PlayerPrefs key; the login ID is appended, so each account gets its own entry.
    /// </summary>
    private string mKeyStr = "FreeRoundingTestV16_";

    /// <summary>
    /// Raised by SetStarInfo when a hole's star count improves, and cleared by SendPacket after the
    /// update is sent.
    /// </summary>
    public bool m_bSaveServer;

    /// <summary>
    /// Power-ratio bands searched by GetFreeRoundDataRatio.
    /// </summary>
    public List<FreeRoundingLiveShotData> m_ListFreeRoundingLiveShotData = new List<FreeRoundingLiveShotData>();

    // ★ 이전 홀에서 획득한 별 갯수
    public int m_nPreStar = 3;

    // ★ 프리라운딩 파라볼라 수정
    public bool m_bFreeRoundingParabolaActive = false;

    public FreeRounding()
    {
    }

    /// <summary>
    /// Returns only the result of m_FreeRoundingScript.Parse on the same file; the option reads
    /// before it set flags but never make the call fail.
    /// </summary>
    public bool Parse(string strFile)
    {
        XMLDoc xmlDoc = new XMLDoc(strFile, false);
        if (xmlDoc != null)
        {
            XmlNodeList xmlNodeList = xmlDoc.SelectNodes("/db/Option_Set/Option_Info");
            // An XmlNodeList indexer gives null past the end, so a file without Option_Info falls
            // to the else branch and the flag stays false.
            if (xmlNodeList[0] != null)
            {
                XmlElement element = xmlNodeList[0] as XmlElement;
                if (element != null)
                {
                    m_bActiveDetailOptionUI = gs.XMLUtil.ParseBool(element.GetAttribute("Active_Wind"));

                }else
                {
                    m_bActiveDetailOptionUI = false;
                }
            }else
            {
                m_bActiveDetailOptionUI = false;
            }

            xmlNodeList = xmlDoc.SelectNodes("/db/Shot_Data_Set/Shot_Data_Info");
            // Unlike the first block, a missing Shot_Data_Info is not reported; both target fields
            // simply keep their current values.
            XmlElement element2 = xmlNodeList[0] as XmlElement;
            if (element2 != null)
            {
                // Invariant culture makes "0.5" parse the same on every device locale; on failure
                // TryParse writes 0 into the target field.
                float.TryParse(element2.GetAttribute("Reduce_Time"), NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out Singleton<ParabolaDrawingUtil>.Instance.mSideViewResizingTimeLimit);
                // A value that is not "true" or "false" makes TryParse store false.
                bool.TryParse(element2.GetAttribute("Option"), out Singleton<FreeRounding>.Instance.m_bFreeRoundingParabolaActive);
            }
        }
        else
        {
            m_bActiveDetailOptionUI = false;
        }

        return m_FreeRoundingScript.Parse(strFile);
    }

    public bool ParseOpenScript(string strFile)
    {
        return m_FreeRoundingOpenScript.Parse(strFile);
    }

    public void Save()
    {
    }

    /// <summary>
    /// Serialises progress into the same layout LoadData reads: a FreeRoundingSet root with a
    /// version attribute, one FreeRoundingStarInfo per course and one TeeStarInfo per tee with
    /// Hole_0..Hole_n and TeeLock attributes.
    /// </summary>
    private void SaveData(ref string strData)
    {
        XmlDocument xmlDocument = new XmlDocument();
        XmlNode newChild = xmlDocument.DocumentElement;
        XmlDeclaration xmldecl = xmlDocument.CreateXmlDeclaration("1.0", "UTF-8", null);
        XmlElement xmlNode = xmlDocument.CreateElement("FreeRoundingSet");
        xmlDocument.AppendChild(xmlNode);

        xmlNode.SetAttribute("FreeroundingSaveVersion", m_nSaveVersion.ToString());
        FreeRoundingScriptData pData = m_FreeRoundingScript.GetFirstData();

        // Walks courses in script order, so only courses that exist in both the script and
        // m_dicStarInfo are written.
        while (pData != null)
        {
            int nCourseIndex = pData.m_nCourseIndex;

            if (!m_dicStarInfo.ContainsKey(nCourseIndex))
            {
                pData = m_FreeRoundingScript.GetNextData();

                continue;
            }

            XmlElement xmlNode1 = xmlDocument.CreateElement("FreeRoundingStarInfo");
            xmlNode.AppendChild(xmlNode1);
            xmlNode1.SetAttribute("FreeRoundingIndex", nCourseIndex.ToString());

            FreeRoundingStarInfo pStarInfo = m_dicStarInfo[nCourseIndex];
            List<int> pStarList = pStarInfo.m_StarInfo.GetFirstData();

            while (pStarList != null)
            {
                XmlElement xmlNode2 = xmlDocument.CreateElement("TeeStarInfo");
                xmlNode1.AppendChild(xmlNode2);
                int nTeeIndex = pStarInfo.m_StarInfo.GetKey();
                xmlNode2.SetAttribute("TeePos", nTeeIndex.ToString());

                for (int i = 0; i < pStarList.Count; ++i)
                {
                    string str = "Hole_" + i.ToString();
                    xmlNode2.SetAttribute(str, pStarList[i].ToString());
                }

                // Indexing m_TeeLock by the tee key expects a lock entry for every tee that has
                // stars, which MakeStarInfo and LoadData both add.
                xmlNode2.SetAttribute("TeeLock", pStarInfo.m_TeeLock[nTeeIndex].ToString());
                pStarList = pStarInfo.m_StarInfo.GetNextData();
            }

            pData = m_FreeRoundingScript.GetNextData();
        }

        StringWriter sw = new StringWriter();
        XmlTextWriter xw = new XmlTextWriter(sw);
        xmlDocument.Save(xw);

        strData = sw.ToString();
    }

    /// <summary>
    /// With no saved entry PlayerPrefs returns an empty string, which LoadData turns into fresh
    /// defaults.
    /// </summary>
    public void Load()
    {
        string str = mKeyStr + Singleton<LoginData>.Instance.GetLoginID();
        LoadData(PlayerPrefs.GetString(str));
    }

    public void Delete()
    {
        string strKey = mKeyStr + Singleton<LoginData>.Instance.GetLoginID();

        PlayerPrefs.SetString(strKey, string.Empty);
        PlayerPrefs.Save();

        string test = PlayerPrefs.GetString(strKey);
    }

    /// <summary>
    /// Empty input rebuilds defaults; input that is not well-formed XML returns early and leaves
    /// the current maps untouched. Any other failure after the maps are cleared ends in defaults
    /// with version 0.
    /// </summary>
    public void LoadData(string strData)
    {
        XmlDocument doc = new XmlDocument();

        if (strData == string.Empty)
        {
            MakeStarInfo();

            return;
        }

        try
        {
            doc.LoadXml(strData);
        }
        catch (XmlException)
        {
            return;
        }

        XmlNodeList pXmlNodeList1 = doc.SelectNodes("FreeRoundingSet");

        if (pXmlNodeList1.Count > 0)
        {
            XmlElement element2 = pXmlNodeList1[0] as XmlElement;

            if (element2 != null)
            {
                string strVersion = element2.GetAttribute("FreeroundingSaveVersion");

                if (strVersion != string.Empty)
                {
                    // Convert.ToInt32 throws here on a non-numeric version, and this part is
                    // outside both try blocks.
                    m_nSaveVersion = System.Convert.ToInt32(strVersion);
                }
            }
        }

        // Both maps are cleared before parsing, so a course missing from the saved data stays
        // absent rather than defaulted.
        m_dicStarInfo.Clear();
        m_dicStarInfoByServerIndex.Clear();

        pXmlNodeList1 = doc.SelectNodes("FreeRoundingSet/FreeRoundingStarInfo");

        // Saved data with a root element but no course entries is treated like no save at all.
        if(pXmlNodeList1.Count == 0)
        {
            m_nSaveVersion = 0;
            MakeStarInfo();

            return;
        }

        try
        {
        
            foreach (XmlNode node in pXmlNodeList1)
            {
                XmlElement el = node as XmlElement;

                if (el == null)
                {
                    Singleton<LogManager>.Instance.LogUnity(" FreeRounding LoadData Null ");
                    continue;
                }

                // A non-numeric or missing index throws and is caught by the outer catch, which
                // discards everything read so far.
                int nFreeRoundingIndex = System.Convert.ToInt32(el.GetAttribute("FreeRoundingIndex"));

                FreeRoundingScriptData pData = m_FreeRoundingScript.GetData(nFreeRoundingIndex);

                // Saved courses that the current script no longer lists are dropped silently.
                if (pData == null)
                {
                    // 테이블에서 인덱스상 에러 
                    continue;
                }

                CCourseDataEntity pCourseEntity = CCourseData.Instance.GetCourseData(pData.m_nPresetID);

                if (pCourseEntity == null)
                {
                    Singleton<LogManager>.Instance.LogUnityError("Invalid PresetID[" + pData.m_nPresetID + "]");
                    continue;
                }

                // Course Loading
                FreeRoundingStarInfo pStarInfo = new FreeRoundingStarInfo();

                XmlNodeList pTeeXmlNodeList = el.SelectNodes("TeeStarInfo");

                foreach (XmlNode pTeeNode in pTeeXmlNodeList)
                {
                    XmlElement pTeeEl = pTeeNode as XmlElement;

                    int nTeePos = System.Convert.ToInt32(pTeeEl.GetAttribute("TeePos"));

                    // Reads as many Hole_i attributes as the course has holes, not as many as were
                    // saved; a missing or bad value is logged and skipped, leaving that tee's list
                    // shorter.
                    for (int i = 0; i < pCourseEntity.m_nHoleCount; ++i)
                    {
                        string str = "Hole_" + i.ToString();
                        try
                        {
                            int nScore = System.Convert.ToInt32(pTeeEl.GetAttribute(str));
                            pStarInfo.m_StarInfo.Add(nTeePos, nScore);
                        } catch
                        {
                            string errorStr = pTeeEl.GetAttribute( str);
                            Singleton<LogManager>.Instance.LogUnity("FreeRounding Info Error : "+ errorStr);
                        }
                    }

                    bool bLock = gs.XMLUtil.ParseBool(pTeeEl.GetAttribute("TeeLock"));
                    pStarInfo.m_TeeLock.Add(nTeePos, bLock);
                }

                // Dictionary.Add throws on a repeated course or server index; the outer catch then
                // resets everything to defaults.
                m_dicStarInfo.Add(nFreeRoundingIndex, pStarInfo);
                m_dicStarInfoByServerIndex.Add(pData.m_nServerDataCourseIndex, pStarInfo);
            }
        } catch
        {
            m_nSaveVersion = 0;
            MakeStarInfo();
        }
    }

    /// <summary>
    /// Builds a locked, zero-star entry for each script course whose preset has course data;
    /// courses without it are logged and left out of both maps.
    /// </summary>
    public void MakeStarInfo()
    {
        Singleton<LogManager>.Instance.LogUnity("MakeStarInfo");

        m_dicStarInfo.Clear();
        m_dicStarInfoByServerIndex.Clear();
        FreeRoundingScriptData pData = m_FreeRoundingScript.GetFirstData();

        while (pData != null)
        {
            int nCourseIndex = pData.m_nPresetID;
            CCourseDataEntity pCourseEntity = CCourseData.Instance.GetCourseData(pData.m_nPresetID);

            if (pCourseEntity == null)
            {
                Singleton<LogManager>.Instance.LogError("coursedata error : " + pData.m_nPresetID);

                pData = m_FreeRoundingScript.GetNextData();

                continue;
            }

            FreeRoundingStarInfo pStarInfo = new FreeRoundingStarInfo();

            // The tee range is inclusive: start 1 and end 3 gives tees 1, 2 and 3, each with one
            // zero per hole.
            for (int i = pData.m_nStartTeePos; i <= pData.m_nEndTeePos; ++i)
            {
                for (int j = 0; j < pCourseEntity.m_nHoleCount; ++j)
                {
                    pStarInfo.m_StarInfo.Add(i, 0);
                }

                // 일단 모든 티박스 락 시킨다.
                pStarInfo.m_TeeLock.Add(i, true);
            }

            m_dicStarInfo.Add(pData.m_nCourseIndex, pStarInfo);
            m_dicStarInfoByServerIndex.Add(pData.m_nServerDataCourseIndex, pStarInfo);

            pData = m_FreeRoundingScript.GetNextData();
        }
    }

    /// <summary>
    /// Returns the live list held in the map, so a caller that edits it changes stored progress;
    /// null if the course or tee is unknown.
    /// </summary>
    public List<int> GetStarInfo(int nCourseIndex, int nTeePos)
    {
        if (!m_dicStarInfo.ContainsKey(nCourseIndex))
        {
            return null;
        }

        if (!m_dicStarInfo[nCourseIndex].m_StarInfo.ContainsKey(nTeePos))
        {
            return null;
        }

        return m_dicStarInfo[nCourseIndex].m_StarInfo[nTeePos];
    }

    public List<int> GetVirtualStarInfo(int nCourseIndex, int nTeePos)
    {
        if (!m_dicVirtualStarInfo.ContainsKey(nCourseIndex))
        {
            return null;
        }

        if (!m_dicVirtualStarInfo[nCourseIndex].m_StarInfo.ContainsKey(nTeePos))
        {
            return null;
        }

        return m_dicVirtualStarInfo[nCourseIndex].m_StarInfo[nTeePos];
    }

    /// <summary>
    /// Returns true only when the hole's stored stars went up. Nothing is scored in the new version
    /// or putting mode, and unknown course, tee or hole index also returns false.
    /// </summary>
    public bool SetStarInfo(int nCourseIndex, int nTeePos, int nHoleIndex, int nShotCount, int nParNum)
    {
        // 별 계산 하지 않음
        if (Singleton<FreeRoundingMgr>.Instance.IsNewVer() || Singleton<FreeRoundingMgr>.Instance.mMode == FreeRoundingMgr.FreeRoundingMode.PUTTING_MODE)
        {
            return false;
        }

        if (!m_dicStarInfo.ContainsKey(nCourseIndex))
        {
            return false;
        }

        if (m_dicStarInfo[nCourseIndex].m_StarInfo == null ||
            !m_dicStarInfo[nCourseIndex].m_StarInfo.ContainsKey(nTeePos))
        {
            return false;
        }

        List<int> pList = m_dicStarInfo[nCourseIndex].m_StarInfo[nTeePos];

        if (pList == null || nHoleIndex >= pList.Count)
        {
            return false;
        }

        // Strokes relative to par; for example 5 shots on par 4 gives +1.
        int nStar = nShotCount - nParNum;
        int nRealStar = 0;

        // Par 3 or 4: a hole-in-one or any under-par score gives 3, par gives 2, one over gives 1,
        // worse gives 0; e.g. par 4 in 5 shots gives 1.
        if (nParNum == 3 || nParNum == 4)
        {
            if (nShotCount == 1)
            {
                nRealStar = 3;
            } else
            {
                if (nStar <= -1)
                {
                    nRealStar = 3;
                }else if (nStar == 0)
                {
                    nRealStar = 2;
                }else if (nStar == 1)
                {
                    nRealStar = 1;
                }
            }
        } else
        {
            // Any other par needs one stroke more under par per star: two or more under gives 3,
            // one under 2, par 1; e.g. par 5 in 4 shots gives 2.
            if (nShotCount == 1)
            {
                nRealStar = 3;
            } else
            {
                if (nStar <= -2)
                {
                    nRealStar = 3;
                } else if (nStar == -1)
                {
                    nRealStar = 2;
                } else if (nStar == 0)
                {
                    nRealStar = 1;
                }
            }
        }

        // Holds the hole's stars from before this result, whether or not the new result replaces
        // it.
        m_nPreStar = pList[nHoleIndex];

        // Stars only ever rise: 1 star on a hole that already has 2 leaves it at 2.
        if (nRealStar > pList[nHoleIndex])
        {
            pList[nHoleIndex] = nRealStar;

            m_bSaveServer = true;

            return true;
        }

        return false;
    }

    public void SetVirtualStarInfoInit()
    {
        // A new dictionary with the same keys and entries; adding or removing courses in
        // m_dicStarInfo afterwards does not change it.
        m_dicVirtualStarInfo = new Dictionary<int, FreeRoundingStarInfo>(m_dicStarInfo);
    }

    

    // 전체 획득 별 갯수
    public int GetCurTotalStarCount()
    {
        // Sum of the stars earned on every stored course, including key 255.
        int nCount = 0;

        foreach(var pInfo in m_dicStarInfo)
        {
            nCount += GetCurCourseTotalStarCount(pInfo.Key);
        }

        return nCount;
    }

    /// <summary>
    /// Maximum possible stars over all courses except key 255.
    /// </summary>
    public int GetTotalStarCount()
    {
        int nCount = 0;

        foreach (var pInfo in m_dicStarInfo)
        {
            if (pInfo.Key == 255)
                continue;

            nCount += GetCourseTotalStarCount(pInfo.Key);
        }

        return nCount;
    }

    /// <summary>
    /// Every hole can give at most 3 stars, so two tees of 18 holes give 2 × 18 × 3 = 108.
    /// </summary>
    public int GetCourseTotalStarCount(int nCourseIndex)
    {
        int nCount = 0;

        if (!m_dicStarInfo.ContainsKey(nCourseIndex))
        {
            return nCount;
        }

        List<int> pStarInfoList = m_dicStarInfo[nCourseIndex].m_StarInfo.GetFirstData();

        while (pStarInfoList != null)
        {
            nCount += (pStarInfoList.Count * 3);

            pStarInfoList = m_dicStarInfo[nCourseIndex].m_StarInfo.GetNextData();
        }

        return nCount;
    }

    public int GetCurCourseTotalStarCount(int nCourseIndex)
    {
        int nCount = 0;

        if (!m_dicStarInfo.ContainsKey(nCourseIndex))
        {
            return nCount;
        }

        List<int> pStarInfoList = m_dicStarInfo[nCourseIndex].m_StarInfo.GetFirstData();

        while (pStarInfoList != null)
        {
            for (int i = 0; i < pStarInfoList.Count; ++i)
            {
                nCount += pStarInfoList[i];
            }

            pStarInfoList = m_dicStarInfo[nCourseIndex].m_StarInfo.GetNextData();
        }

        return nCount;
    }

    /// <summary>
    /// Returns true when the tee is locked. Checks run in order: open day or active membership
    /// unlocks; missing script data or an unmapped tee locks; button ID 0 unlocks; a purchase with
    /// use count 1 or more unlocks; otherwise the stored flag decides, defaulting to locked.
    /// </summary>
    public bool GetTeeLock(int nCourseIndex, int nTeeIndex)
    {
        // Reads the singleton instance rather than this object, so results match only when this
        // object is that instance.
        FreeRoundingOpenScript pOpenScript = Singleton<FreeRounding>.Instance.m_FreeRoundingOpenScript;
        if(pOpenScript != null)
        {
            FreeRoundingOpenScriptData pOpenScriptData = pOpenScript.GetFreeRoundingScriptOpenData(nCourseIndex);
            if(pOpenScriptData != null)
            {
                if (pOpenScriptData.IsOpenDayOfWeek()) return false;
                if (pOpenScriptData.IsMebershipActive(true)) return false;
            }
        }

        FreeRoundingScriptData pOpenData = m_FreeRoundingScript.GetData(nCourseIndex);

        if (pOpenData == null)
        {
            return true;
        }

        if (!pOpenData.m_arrFunctionBtnID.ContainsKey(nTeeIndex))
        {
            // 스크립트에서 테이블에 기능을 연결하지 않는다.
            return true;
        }

        if( pOpenData.m_arrFunctionBtnID[nTeeIndex] == 0)
        {
            return false;
        }
      
        FunctionItemBtnInfo pInfo = Singleton<FunctionItemManager>.Instance.GetButtonInfo(pOpenData.m_arrFunctionBtnID[nTeeIndex]);

        if (pInfo.m_pBuyInfo != null && pInfo.m_pBuyInfo.USE_COUNT >= 1)
        {
            // 잠금해제 

            return false;
        }

        if (!m_dicStarInfo.ContainsKey(nCourseIndex))
        {
            return true;
        }

        if (m_dicStarInfo[nCourseIndex].m_TeeLock.ContainsKey(nTeeIndex))
        {
            return m_dicStarInfo[nCourseIndex].m_TeeLock[nTeeIndex];
        }
     
        return true;
    }

    // 잠김상태 체크 및 해제
    public void CheckLockInfo()
    {
        // Unlocking is measured against the total stars over all courses, not the stars on the
        // course that owns the tee.
        Dictionary<int, FreeRoundingStarInfo>.Enumerator itor = m_dicStarInfo.GetEnumerator();
        int nTotalStarCount = GetCurTotalStarCount();
        bool bIsUnLock = false;

        while (itor.MoveNext())
        {
            FreeRoundingStarInfo pStarInfo = itor.Current.Value;
            FreeRoundingScriptData pOpenData = m_FreeRoundingScript.GetData(itor.Current.Key);

            if (pOpenData == null)
            {
                continue;
            }

            // Tee numbers start at 1 and run up to the count of thresholds, so a threshold keyed
            // outside that range is never checked.
            for(int i = 1; i <= pOpenData.m_arrTeeOpenValue.Count; ++i)
            {
                if (!pStarInfo.m_TeeLock.ContainsKey(i))
                {
                    // 삭제된 데이터
                    continue;
                }

                // A tee that GetTeeLock already reports as open, for example through membership,
                // is skipped and its stored flag is left as it is.
                if (!GetTeeLock(itor.Current.Key, i))
                {
                    continue;
                }
                
                if (!pOpenData.m_arrTeeOpenValue.ContainsKey(i))
                {
                    continue;
                }

                // For example, 12 total stars against a threshold of 10 clears the stored lock and
                // shows the unlock message.
                if (nTotalStarCount >= pOpenData.m_arrTeeOpenValue[i])
                {
                    pStarInfo.m_TeeLock[i] = false;

                    CCourseIndexEntity pCourseEntity = CCourseData.Instance.GetCourseIndexData(itor.Current.Key);
                    // The lock is already cleared at this point; a missing course index entry only
                    // skips the message.
                    if (pCourseEntity == null)
                    {
                        continue;
                    }

                    string tempTee = gsString.TeeName(i);
                    string str = Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_190", false);
                    string openStr = string.Format(str, Singleton<LocalizedMgr>.Instance.GetLocalText(pCourseEntity.m_sCourseName, false),
                        tempTee);

                    new UI_FreeRoundingOpenMsg(openStr);

                    bIsUnLock = true;
                }
            }
        }

        // Saving and dequeuing the popup happen once, after all courses are processed, and only if
        // some tee was unlocked.
        if(bIsUnLock)
        {
            Save();
            Singleton<PopUpQueMgr>.Instance.Dequeue();
        }
    }

    /// <summary>
    /// DataCheck 에서 서버 프리라운딩 버전을 체크하여 데이터 로드 유무 체크
    /// </summary>
    public void CheckServerVershion(int nVersion)
    {
        // Any difference in either direction asks the server for the full progress again; the
        // reply data are read by LoadSaveServerData.
        if(m_nSaveVersion != nVersion)
        {
            //★서버쪽 찔러주기
            Singleton<CNetwork>.Instance.GAME_REQ_FREEROUNDING_PROGRESS_INFO();
        }
    }

    /// <summary>
    /// Reads fixed records of 37 bytes: one signed course byte, then six tee blocks of one signed
    /// tee byte and five packed hole bytes (1 + 6 × 6 = 37). Records are read while a whole record
    /// ends below offset 744.
    /// </summary>
    public void LoadSaveServerData(byte[] sBinaryData)
    {
        int counter = 0;
        bool firstDummyReaded = false;

        // ★서버쪽 정보 0으로 초기화
        ResetStar();

        while (counter + 37 < 744)
        {
            int coursezeroIndex = (sbyte)sBinaryData[counter];

            // Only the first record with course index 0 is used; every later zero-index record is
            // skipped whole.
            if (coursezeroIndex == 0 && firstDummyReaded)
            {
                counter += 37;
                continue;
            }
            else
            {
                if (coursezeroIndex == 0)
                    firstDummyReaded = true;
            }

            // Records for courses unknown locally are skipped as a whole 37-byte record, keeping
            // the offset aligned.
            if (!m_dicStarInfoByServerIndex.ContainsKey(coursezeroIndex))
            {
                counter += 37;
                
                continue;
            }

            counter++;

            FreeRoundingStarInfo pStarInfo = m_dicStarInfoByServerIndex[coursezeroIndex];

            // Teebox 6개
            for (int i = 0; i < 6; ++i)
            {
                int nPos = (sbyte)sBinaryData[counter];

                counter++;

                if (!pStarInfo.m_StarInfo.ContainsKey(nPos))
                {
                    // After the tee byte, skipping 5 more bytes passes over that tee's hole bytes.
                    counter += 5;
                    continue;
                }

                int nIndex = 0;
                var pHole = pStarInfo.m_StarInfo[nPos];
                // Each of the first four bytes holds four 2-bit star values, high bits first, and
                // the fifth holds two, giving at most 4 × 4 + 2 = 18 holes. For example 0b11100100
                // unpacks to 3, 2, 1, 0.
                for (int j = 0; j < 5; ++j)
                {
                    byte b = sBinaryData[counter];

                    counter++;

                    try
                    {
                        byte temp = (byte)((b & 192) >> 6);
                        // Values past the end of the local hole list are dropped, so a 9-hole
                        // course keeps only the first nine.
                        if (nIndex < pHole.Count)
                            pHole[nIndex] = (int)temp;
                        ++nIndex;

                        temp = (byte)((b & 48) >> 4);
                        if (nIndex < pHole.Count)
                            pHole[nIndex] = (int)temp;
                        ++nIndex;

                        if (j != 4)
                        {
                            temp = (byte)((b & 12) >> 2);
                            if (nIndex < pHole.Count)
                                pHole[nIndex] = (int)temp;
                            ++nIndex;

                            temp = (byte)(b & 3);
                            if (nIndex < pHole.Count)
                                pHole[nIndex] = (int)temp;
                            ++nIndex;
                        }
                    }
                    catch
                    {
                        Singleton<LogManager>.Instance.LogUnityWarning("FreeRound Parsing Error : LoadSaveServerData");
                        continue;
                    }
                }
            }
        }
    }

    /// <summary>
    /// Zeroes every hole's stars in place but leaves tee lock flags unchanged.
    /// </summary>
    private void ResetStar()
    {
        Dictionary<int, FreeRoundingStarInfo>.Enumerator itor = m_dicStarInfo.GetEnumerator();

        while (itor.MoveNext())
        {
            FreeRoundingStarInfo pStarInfo = itor.Current.Value;

            List<int> pStarInfoList = pStarInfo.m_StarInfo.GetFirstData();

            while (pStarInfoList != null)
            {
                for (int i = 0; i < pStarInfoList.Count; ++i)
                {
                    pStarInfoList[i] = 0;
                }


                pStarInfoList = pStarInfo.m_StarInfo.GetNextData();
            }
        }
    }

    /// <summary>
    /// Does nothing unless cheat mode is on. It removes the saved entry, reloads fresh defaults,
    /// then asks the server for its progress.
    /// </summary>
    public void FreeReset()
    {
        if (!CEngine.Instance.CHEATMODE)
            return;

        string strKey = mKeyStr + Singleton<LoginData>.Instance.GetLoginID();
        PlayerPrefs.DeleteKey(strKey);

        Load();

        Singleton<CNetwork>.Instance.GAME_REQ_FREEROUNDING_PROGRESS_INFO();
    }

    /// <summary>
    /// Rebuilds defaults before the request so any server data are written into a fresh, fully
    /// locked set.
    /// </summary>
    public void FreeInfoRequest()
    {
        MakeStarInfo();
            
        Singleton<CNetwork>.Instance.GAME_REQ_FREEROUNDING_PROGRESS_INFO();
    }

    /// <summary>
    /// True only for the Day course's tee 1 before any star has been earned anywhere.
    /// </summary>
    public bool IsBtnAni(int nCourseIndex, int nTeePos)
    {
        if (nCourseIndex == (int)CDefine.Course.Day && nTeePos == 1
            && GetCurTotalStarCount() == 0)
        {
            return true;
        }
            
        return false;
    }

    /// <summary>
    /// Sends only the course and tee currently selected, using the script's server course index.
    /// The flag is cleared even when the course has no script data and nothing is sent.
    /// </summary>
    public void SendPacket()
    {
        if(m_bSaveServer)
        {
            int nCourseIndex = Singleton<FreeRoundingActionMgr>.Instance.mSelectCourseEntity.m_nCourseIndex;
            int nTeePos = Singleton<FreeRoundingActionMgr>.Instance.mSelectTeePos;

            List<int> pList = Singleton<FreeRounding>.Instance.GetStarInfo(nCourseIndex, nTeePos);

            FreeRoundingScriptData data = m_FreeRoundingScript.GetData(nCourseIndex);

            if (data != null)
            {
                Singleton<CNetwork>.Instance.GAME_REQ_FREEROUNDING_PROGRESS_SAVE(data.m_nServerDataCourseIndex, nTeePos, pList);
            }

            m_bSaveServer = false;
        }
    }

    public float GetFreeRoundDataRatio(float aPowerRatio)
    {
        // Takes the first band whose inclusive range holds the ratio; with a band 0.8 to 1.0 at
        // ratio 1.5, a ratio of 0.9 gives 1.5.
        var list = m_ListFreeRoundingLiveShotData.Find(itor => itor.m_fMin <= aPowerRatio && itor.m_fMax >= aPowerRatio);
        if( list != null)
        {
            return list.m_fRatio;
        }

        // A ratio outside every band leaves the value unscaled.
        return 1f;
    }
}
