/*
 * Holds the tour-mode state for the client as a singleton. Load reads static XML tables: tour
 * timing, rewards grouped by type, trials per grade, the per-rank TP table, tournament sets and
 * fees. Order matters here: ParseTour creates m_kCurTour and ParseReward must fill the reward
 * dictionaries before trials are attached to them. When the server's tour info arrives,
 * MakeTourRound builds the rounds. Their times are minute offsets from m_OriginTime, and it ranks
 * the players in each round, then totals them into trial ranks and requests profiles. The HUB
 * callback then writes nationalities back into rounds, trial ranks and month ranks.
 */
using UnityEngine;
using System.Xml;
using System;
using System.Collections.Generic;
using NetMessage;

public class TourManager : Singleton<TourManager>
{
    /// <summary>
    /// Base instant parsed from stTourRanking_StartTime; every tour, trial and round time in
    /// MakeTourRound is this value plus a count of minutes.
    /// </summary>
    public DateTime m_OriginTime = DateTime.MinValue;
    /// <summary>
    /// Minute lengths read by ParseTour: one tour, one week inside a tour, and the amount taken off
    /// the end of a tour.
    /// </summary>
    public long m_lTourReset = 0;
    public long m_lWeekReset = 0;
    public long m_lWeekResetClose = 0;
    /// <summary>
    /// MAX marks "no tour info yet"; Initialized tests for it and Clear puts it back.
    /// </summary>
    public NetMessage.eCHAR_GRADE m_eCurGrade = NetMessage.eCHAR_GRADE.MAX;
    public DateTime m_kTourStartTime = DateTime.MinValue;
    public DateTime m_kTourEndTime = DateTime.MinValue;
    /// <summary>
    /// Trial start begins at MaxValue and trial end at MinValue, so the first round built in
    /// MakeTourRound replaces both through the min/max comparisons.
    /// </summary>
    public DateTime m_kTrialStartTime = DateTime.MaxValue;
    public DateTime m_kTrialEndTime = DateTime.MinValue;
    public DateTime m_kTrialNextTime = DateTime.MinValue;
    /// <summary>
    /// These two dates are persisted through SaveLocalData and LoadLocalData;
    /// IsEnableRequestTourResult compares the tour date.
    /// </summary>
    private DateTime m_kLastTrialResultDate = DateTime.MinValue;
    private DateTime m_kLastTourResultDate = DateTime.MinValue;

    /// <summary>
    /// ParseTour fills both lists with four minute offsets, indexed as round number minus one in
    /// MakeTourRound.
    /// </summary>
    public List<long> m_lstRoundStartTime = new List<long>();
    public List<long> m_lstRoundEndTime = new List<long>();
    /// <summary>
    /// One inner list per Round_TP_Info row. The row position plus one is the rank, and the column
    /// position plus one is the TP type, as read by GetRoundRankTP.
    /// </summary>
    public List<List<int>> m_lstTrialTP = new List<List<int>>();

    /// <summary>
    /// Rewards grouped by m_iType. The same list objects are assigned to the tour and trial
    /// m_lstReward fields, so all of them share entries.
    /// </summary>
    public Dictionary<int, List<TourReward>> m_dicRewardTypeList = new Dictionary<int, List<TourReward>>();
    /// <summary>
    /// Rewards keyed by m_iID. When IDs repeat, the first one is kept.
    /// </summary>
    public Dictionary<int, TourReward> m_dicReward1 = new Dictionary<int, TourReward>();

    public Dictionary<eCHAR_GRADE, TourTrial> m_dicTrial = new Dictionary<eCHAR_GRADE, TourTrial>();
    /// <summary>
    /// Tournament set ID mapped to up to four tournaments; the list position i is used for round i
    /// + 1.
    /// </summary>
    public Dictionary<int, List<Tournament>> m_dicTounamentSet = new Dictionary<int, List<Tournament>>();
    public List<TourFee> m_lstFee = new List<TourFee>();

    private TourRound m_kSelectRound = null;
    private TourRound m_kLastPlayRound = null;
    private TourTrial m_kCurTourTrial = null;
    private Tour m_kCurTour = null;
    private gs.TOUR_PLAY_STATE m_bSelectMode;
	/// <summary>
	/// Set from msg.recvReward in MakeTourRound and returned by IsEnableRequestTrialResult.
	/// </summary>
	private bool m_bRecvReward = false;

    /// <summary>
    /// Snapshot of my round entry per round number, taken just before MakeTourRound rebuilds the
    /// rounds; CheckRankingMyPosition and CheckLastRound compare against it.
    /// </summary>
    public Dictionary<int,TourRoundPlayer> m_dicPreMyRanking = new Dictionary<int, TourRoundPlayer>();
    /// <summary>
    /// CheckRewardInventoryCondition reads rewardId from this result; nothing in this class assigns
    /// it.
    /// </summary>
    public NetMessage.sGAME_ANS_TOUR_TOURNEY_RESULT m_kTrialResult;
    public NetMessage.sGAME_ANS_TOUR_RESULT m_kTourResult;

	public bool RecvReward
	{
		get { return m_bRecvReward; }
		set { m_bRecvReward = value; }
	}

    public TourRound SelectRound
    {
        get { return m_kSelectRound; }
        set { m_kSelectRound = value; }
    }

    public TourRound LastPlayRound
    {
        get { return m_kLastPlayRound; }
        set { m_kLastPlayRound = value; }
    }

    public TourTrial CurTourTrial
    {
        get { return m_kCurTourTrial; }
    }

    public Tour CurTour
    {
        get { return m_kCurTour; }
    }

    public gs.TOUR_PLAY_STATE ActSelectGameMode
    {
        get { return m_bSelectMode; }
        set { m_bSelectMode = value; }
    }

    /// <summary>
    /// True from the moment MakeTourRound stores a grade until Clear runs.
    /// </summary>
    public bool Initialized
    {
        get { return m_eCurGrade != NetMessage.eCHAR_GRADE.MAX; }
    }
    /// <summary>
    /// Tables are parsed in dependency order: rewards before trials so trials can find their reward
    /// lists, and ParseTour first since it creates m_kCurTour, which the last step dereferences.
    /// ParseTournament needs DivisionManager's tournaments to be loaded already.
    /// </summary>
    public void Load(string filename)
    {
        XMLDoc doc = new XMLDoc(filename, false);

        ParseTour(doc.SelectNodes("/db/TourMode_Control_Set/TourMode_Control_Info"));
        ParseReward(doc.SelectNodes("/db/TourMode_Rank_Reward_Set/TourMode_Rank_Reward_Info"));
        ParseTourTrial(doc.SelectNodes("/db/Trial_Set/Trial_Info"));
        ParseTrialTP(doc.SelectNodes("/db/Round_TP_Set/Round_TP_Info"));
        ParseTournament(doc.SelectNodes("/db/Tournament_Set/TournamentSet_Info"));
        ParseFee(doc.SelectNodes("/db/TourMode_Fee_Set/TourMode_Fee_Info"));
        Singleton<GradeWeeklyRewardManager>.Instance.ParseTime(doc.SelectNodes("/db/Grade_Bonus_Time_Set/Grade_Bonus_Info"));
        Singleton<GradeWeeklyRewardManager>.Instance.ParseGradeInfo(doc.SelectNodes("/db/Grade_Bonus_Reward_Set/Grade_Bonus_Info"));
        // The tour's reward list is attached here, not in ParseTour, because rewards did not exist
        // yet when ParseTour ran.
        if (m_dicRewardTypeList.ContainsKey(m_kCurTour.m_iRewardType))
        {
            m_kCurTour.m_lstReward = m_dicRewardTypeList[m_kCurTour.m_iRewardType];
        }
    }
    public void SetLastTrialResultTime()
    {
        // Uses the start time of the first round, so MakeTourRound must have built at least one
        // round.
        m_kLastTrialResultDate = CurTour.m_lstRound[0].m_StartTime;
    }
    public void SetLastTourResultTime()
    {
        m_kLastTourResultDate = m_kTourStartTime;
    }
    /// <summary>
    /// Writes both result dates as attributes of a TourResult root element. The XML text is then
    /// stored in PlayerPrefs under the key made from "Tour". The dates are formatted with
    /// DateTime.ToString, which uses the current culture, the same culture DateTime.TryParse reads
    /// them with.
    /// </summary>
    public void SaveLocalData()
    {
        string strXML = string.Empty;
        XmlDocument kXML = new XmlDocument();
        XmlNode kDocRoot = kXML.DocumentElement;
        XmlDeclaration xmldel = kXML.CreateXmlDeclaration("1.0", "UTF-8", null);
        XmlElement pkTour = kXML.CreateElement("TourResult");
        kXML.AppendChild(pkTour);
        pkTour.SetAttribute("LastTrialResultDate", m_kLastTrialResultDate.ToString());
        pkTour.SetAttribute("LastTourResultDate", m_kLastTourResultDate.ToString());
        System.IO.StringWriter sw = new System.IO.StringWriter();
        XmlTextWriter xw = new XmlTextWriter(sw);
        // Saving through an XmlTextWriter on a StringWriter yields the XML as a string for
        // PlayerPrefs.
        kXML.Save(xw);
        PlayerPrefs.SetString(Singleton<SaveManager>.Instance.MakeSaveKey("Tour"), sw.ToString());
        PlayerPrefs.Save();
        Singleton<LogManager>.Instance.LogWarning("SaveLocalData[LastTrialResultDate:" + m_kLastTrialResultDate + "]");
    }

    /// <summary>
    /// Both dates are reset to MinValue first, so missing or unreadable saved data leaves them at
    /// MinValue. An absent key returns an empty string, LoadXml throws on it, and the catch returns
    /// with those defaults.
    /// </summary>
    public void LoadLocalData()
    {
        XmlDocument kXML = new XmlDocument();
        // With no resolver, loading does not fetch any external DTDs or entities.
        kXML.XmlResolver = null;
        m_kLastTourResultDate = DateTime.MinValue;
        m_kLastTrialResultDate = DateTime.MinValue;
        try
        {
            kXML.LoadXml(PlayerPrefs.GetString(Singleton<SaveManager>.Instance.MakeSaveKey("Tour"), string.Empty));
        }
        catch (Exception)
        {
            return;
        }
        XmlElement pkTour = kXML.SelectSingleNode("/TourResult") as XmlElement;
        if (null != pkTour)
        {
            // TryParse sets the field to MinValue when the attribute is missing or unparsable.
            DateTime.TryParse(pkTour.GetAttribute("LastTrialResultDate"), out m_kLastTrialResultDate);
            DateTime.TryParse(pkTour.GetAttribute("LastTourResultDate"), out m_kLastTourResultDate);
        }

    }


    /// <summary>
    /// False when there are no rounds yet; otherwise the answer is just the received-reward flag
    /// from the last tour info.
    /// </summary>
    public bool IsEnableRequestTrialResult()
    {
        if(CurTour.m_lstRound.Count == 0)
		{
			return false;
		}
		
		return RecvReward;
    }

    public bool IsEnableRequestTourResult()
    {
        // Example: the stored date is MinValue after a fresh install, so any real tour start is
        // later and this returns true until SetLastTourResultTime copies the start in.
        return m_kTourStartTime > m_kLastTourResultDate;
    }
    public void ParseTour(XmlNodeList xnList)
    {
        // Only the first control row is used; extra rows are ignored.
        if (xnList.Count == 0)
        {
            Singleton<LogManager>.Instance.LogError("TourMode_Control_Set/TourMode_Control_Info Error");
            return;
        }
        XmlElement pkInfo = xnList[0] as XmlElement;
        if (null == pkInfo)
        {
            Singleton<LogManager>.Instance.LogError("TourMode_Control_Set/TourMode_Control_Info Error");
            return;
        }
        // TryParse leaves 0 on failure, but DateTime.Parse below throws when the start time
        // attribute is missing or malformed.
        long.TryParse(pkInfo.GetAttribute("nTourRanking_ResetTime"), out m_lTourReset);
        long.TryParse(pkInfo.GetAttribute("nTrialRanking_ResetTime"), out m_lWeekReset);
        long.TryParse(pkInfo.GetAttribute("nTrialRanking_CloseTime"), out m_lWeekResetClose);
        m_OriginTime = DateTime.Parse(pkInfo.GetAttribute("stTourRanking_StartTime"));

        m_lstRoundEndTime.Clear();
        m_lstRoundStartTime.Clear();
        // Reads the Round1 to Round4 open/close attributes; a missing one is stored as 0, so both
        // lists end up with four entries.
        for (int i = 1; i <= 4; ++i)
        {
            long l, r;
            l = r = 0;
            long.TryParse(pkInfo.GetAttribute("nPT_Round" + i + "_OpenTime"), out l);
            long.TryParse(pkInfo.GetAttribute("nPT_Round" + i + "_CloseTime"), out r);
            m_lstRoundStartTime.Add(l);
            m_lstRoundEndTime.Add(r);
        }

        // A new Tour replaces the previous one on every call, dropping any rounds built from
        // earlier server data.
        m_kCurTour = new Tour();
        m_kCurTour.Parse(pkInfo);

    }


    /// <summary>
    /// Rows whose Parse fails are skipped. On a duplicate grade the first row wins and later ones
    /// are only logged. The reward list is attached only when ParseReward has already registered
    /// that type.
    /// </summary>
    public void ParseTourTrial(XmlNodeList xnList)
    {
        TourTrial pkTrial = null;
        foreach (XmlNode node in xnList)
        {
            pkTrial = new TourTrial();
            if (!pkTrial.Parse(node as XmlElement))
            {
                continue;
            }

            if(m_dicTrial.ContainsKey(pkTrial.m_eGrade))
            {
                Singleton<LogManager>.Instance.LogUnityError("Duplicated Tour[" + pkTrial.m_eGrade + "]");
                continue;
            }

            m_dicTrial.Add(pkTrial.m_eGrade, pkTrial);
            if (m_dicRewardTypeList.ContainsKey(pkTrial.m_iRewardType))
            {
                pkTrial.m_lstReward = m_dicRewardTypeList[pkTrial.m_iRewardType];
            }
        }
    }

    /// <summary>
    /// Groups consecutive rows with the same m_iType into one list, so the table is expected to be
    /// sorted by type. Example: types 1, 1, 2 give {1: [a, b], 2: [c]}. If type 1 appeared again
    /// after type 2, Dictionary.Add would throw ArgumentException for the existing key.
    /// </summary>
    public void ParseReward(XmlNodeList xnList)
    {
        List<TourReward> lstTmp = new List<TourReward>();
        TourReward pkPre = null;
        TourReward pkTmp = null;
        foreach (XmlNode node in xnList)
        {
            pkTmp = new TourReward();
            if (pkTmp.Parse(node as XmlElement))
            {
                if (null != pkPre && pkPre.m_iType == pkTmp.m_iType)
                {
                    lstTmp.Add(pkTmp);
                }
                else 
                {
                    lstTmp = new List<TourReward>();
                    lstTmp.Add(pkTmp);
                    m_dicRewardTypeList.Add(pkTmp.m_iType, lstTmp);
                }
                pkPre = pkTmp;

                // A duplicate ID has already been added to its type list above, so GetReward(type,
                // rank) can still return it while GetReward(id) returns the first one.
                if (m_dicReward1.ContainsKey(pkTmp.m_iID))
                {
                    CUtil.Instance.CreateDebugMessageBoxOK(Singleton<LogManager>.Instance.MakeLog("Duplicated Tour Reward ID[" + pkTmp.m_iID + "]"), ConstEHeader.EHTYPE.TB2_40);
                    continue;
                }
                m_dicReward1.Add(pkTmp.m_iID, pkTmp);
            }
        }
    }

    /// <summary>
    /// Appends to m_lstFee without clearing; rows that fail Parse are left out and reported in a
    /// debug box.
    /// </summary>
    public void ParseFee(XmlNodeList xnList)
    {
        TourFee kTmp = null;
        foreach (XmlNode node in xnList)
        {
            kTmp = new TourFee();
            if (kTmp.Parse(node as XmlElement))
            {
                m_lstFee.Add(kTmp);
            }
            else
            {
                CUtil.Instance.CreateDebugMessageBoxOK(Singleton<LogManager>.Instance.MakeLog("TourFee Parse error!!"), ConstEHeader.EHTYPE.TB2_40);
            }
        }
    }
    /// <summary>
    /// Rebuilds the dictionary from scratch. Each row is registered under its set ID before its
    /// tournaments are read. The four tournament IDs are then read in order, and the first one that
    /// is unparsable, zero or unknown stops reading that row. Whatever was added up to that point
    /// stays. The return value is true in every case.
    /// </summary>
    public bool ParseTournament(XmlNodeList xnList)
    {
        m_dicTounamentSet = new Dictionary<int, List<Tournament>>();
        int iTournament = 0;
        int iTournamentID = 0;
        Tournament pkTour = null;
        foreach (XmlNode node in xnList)
        {
            XmlElement pkInfo = node as XmlElement;
            iTournamentID = 0;
            iTournament = 0;
            if (!int.TryParse(pkInfo.GetAttribute("nPT_TournamentSet_ID"), out iTournamentID))
            {
                CUtil.Instance.CreateDebugMessageBoxOK(Singleton<LogManager>.Instance.MakeLog("Invalid Tour Tournament Set ID[" + pkInfo + "]"), ConstEHeader.EHTYPE.TB2_40);
                continue;
            }
            if (m_dicTounamentSet.ContainsKey(iTournamentID))
            {
                CUtil.Instance.CreateDebugMessageBoxOK(Singleton<LogManager>.Instance.MakeLog("Duplicated Tour Tournament Set ID[" + pkInfo + "]"), ConstEHeader.EHTYPE.TB2_40);
                continue;
            }
            // Registered before any tournament is read, so a row whose first ID is zero or invalid
            // still exists as an empty set.
            m_dicTounamentSet.Add(iTournamentID, new List<Tournament>());

            if (!int.TryParse(pkInfo.GetAttribute("nPT_TournamentID1"), out iTournament))
            {
                CUtil.Instance.CreateDebugMessageBoxOK(Singleton<LogManager>.Instance.MakeLog("Invalid Tour TournamentID1 ID[" + iTournament + "]"), ConstEHeader.EHTYPE.TB2_40);
                continue;
            }
            // Zero ends the set. Example: IDs 5, 7, 0, 9 give [t5, t7], and the 9 is never read.
            if (iTournament == 0)
            {
                continue;
            }
            pkTour = Singleton<DivisionManager>.Instance.GetTournament(iTournament);
            if (null == pkTour)
            {
                CUtil.Instance.CreateDebugMessageBoxOK(Singleton<LogManager>.Instance.MakeLog("Invalid Tour TournamentID1 ID[" + iTournament + "]"), ConstEHeader.EHTYPE.TB2_40);
                continue;
            }
            m_dicTounamentSet[iTournamentID].Add(pkTour);

            
            if (!int.TryParse(pkInfo.GetAttribute("nPT_TournamentID2"), out iTournament))
            {
                CUtil.Instance.CreateDebugMessageBoxOK(Singleton<LogManager>.Instance.MakeLog("Invalid Tour TournamentID2 ID[" + pkInfo + "]"), ConstEHeader.EHTYPE.TB2_40);
                continue;
            }
            if (iTournament == 0)
            {
                continue;
            }
            pkTour = Singleton<DivisionManager>.Instance.GetTournament(iTournament);
            if (null == pkTour)
            {
                CUtil.Instance.CreateDebugMessageBoxOK(Singleton<LogManager>.Instance.MakeLog("Invalid Tour TournamentID2 ID[" + pkInfo + "]"), ConstEHeader.EHTYPE.TB2_40);
                continue;
            }
            m_dicTounamentSet[iTournamentID].Add(pkTour);

            if (!int.TryParse(pkInfo.GetAttribute("nPT_TournamentID3"), out iTournament))
            {
                CUtil.Instance.CreateDebugMessageBoxOK(Singleton<LogManager>.Instance.MakeLog("Invalid Tour TournamentID3 ID[" + pkInfo + "]"), ConstEHeader.EHTYPE.TB2_40);
                continue;
            }
            if (iTournament == 0)
            {
                continue;
            }
            pkTour = Singleton<DivisionManager>.Instance.GetTournament(iTournament);
            if (null == pkTour)
            {
                CUtil.Instance.CreateDebugMessageBoxOK(Singleton<LogManager>.Instance.MakeLog("Invalid Tour TournamentID3 ID[" + pkInfo + "]"), ConstEHeader.EHTYPE.TB2_40);
                continue;
            }
            m_dicTounamentSet[iTournamentID].Add(pkTour);

            if (!int.TryParse(pkInfo.GetAttribute("nPT_TournamentID4"), out iTournament))
            {
                CUtil.Instance.CreateDebugMessageBoxOK(Singleton<LogManager>.Instance.MakeLog("Invalid Tour TournamentID4 ID[" + pkInfo + "]"), ConstEHeader.EHTYPE.TB2_40);
                continue;
            }
            if (iTournament == 0)
            {
                continue;
            }
            pkTour = Singleton<DivisionManager>.Instance.GetTournament(iTournament);
            if (null == pkTour)
            {
                CUtil.Instance.CreateDebugMessageBoxOK(Singleton<LogManager>.Instance.MakeLog("Invalid Tour TournamentID4 ID[" + pkInfo + "]"), ConstEHeader.EHTYPE.TB2_40);
                continue;
            }
            m_dicTounamentSet[iTournamentID].Add(pkTour);
        }

        return true;
    }
    /// <summary>
    /// Reads nTourPoint_Type1, Type2 and so on until the first missing or non-integer attribute.
    /// Example: Type1 = 10 and Type2 = 5 with no Type3 gives [10, 5]. Rows are appended in file
    /// order, and that order is the rank.
    /// </summary>
    public bool ParseTrialTP(XmlNodeList xnList)
    {
        int iValue = 0;
        foreach (XmlNode node in xnList)
        {
            XmlElement pkInfo = node as XmlElement;
            List<int> lstInt = new List<int>();
            iValue = 0;
            int i = 1;
            // The list is added before it is filled, so a row with no values still takes its rank
            // slot as an empty list.
            m_lstTrialTP.Add(lstInt);
            while (int.TryParse(pkInfo.GetAttribute("nTourPoint_Type" + i++), out iValue))
            {
                lstInt.Add(iValue);
            }
        }

        return true;
    }
    public TourTrial GetTrial(eCHAR_GRADE eGrade)
    {
        if (m_dicTrial.ContainsKey(eGrade))
        {
            return m_dicTrial[eGrade];
        }
        return null;
    }

    /// <summary>
    /// Linear search by round number; null when no round has that number.
    /// </summary>
    public TourRound GetRound(int iID)
    {
        foreach (TourRound kRound in m_kCurTour.m_lstRound)
        {
            if (kRound.m_kRound.round == iID)
            {
                return kRound;
            }
        }
        return null;
    }

    /// <summary>
    /// Both arguments are one-based, and anything past the table gives 0 TP. Example: rank 2, type
    /// 3 reads m_lstTrialTP[1][2]; rank 9 with only 8 rows returns 0.
    /// </summary>
    public int GetRoundRankTP(int iRank, int iType)
    {
        if (m_lstTrialTP.Count < iRank)
        {
            return 0;
        }
        if (m_lstTrialTP[iRank - 1].Count < iType)
        {
            return 0;
        }

        return m_lstTrialTP[iRank - 1][iType - 1];
    }

    public TourReward GetReward(int iID)
    {
        if (m_dicReward1.ContainsKey(iID))
        {
            return m_dicReward1[iID];
        }
        return null;
    }

    /// <summary>
    /// Returns the first reward of the type, in file order, whose IsEnableRank accepts the rank, so
    /// when rank ranges overlap the earlier row wins. An unknown type returns null.
    /// </summary>
    public TourReward GetReward(int iType, int iRank)
    {
        if (!m_dicRewardTypeList.ContainsKey(iType))
        {
            return null;
        }

        List<TourReward> kList = m_dicRewardTypeList[iType];
        if (null != kList)
        {
            foreach (TourReward kReward in kList)
            {
                if (kReward.IsEnableRank(iRank))
                {
                    return kReward;
                }
            }
        }

        return null;
    }


    /// <summary>
    /// Sets the nationality on the first matching player of every round, on the trial rank entry
    /// and on the room player found by that entry's nickname. It also sets it on the first matching
    /// month rank entry.
    /// </summary>
    public void SetTourPlayerProfil(long UID, string strNation)
    {
        foreach (TourRound kRound in m_kCurTour.m_lstRound)
        {
            foreach (TourRoundPlayer kPlayer in kRound.m_lstRoundPlayer)
            {
                if (kPlayer.m_UID == UID)
                {
                    kPlayer.m_strNational = strNation;
                    break;
                }
            }
        }
        if (null != m_kCurTourTrial)
        {
            if (m_kCurTourTrial.m_dicTrialRank.ContainsKey(UID))
            {
                m_kCurTourTrial.m_dicTrialRank[UID].m_strNational = strNation;
                NetPlayerBase pkBase = Singleton<RoomManager>.Instance.GetPlayerByLoginId(m_kCurTourTrial.m_dicTrialRank[UID].m_strNick);
                if (null != pkBase)
                {
                    pkBase.m_strNatinalCode = strNation;
                }
            }
        }

        if (m_kCurTour.m_lstMonthRank.Count > 0)
        {
            foreach (TourMonthRank kMonth in m_kCurTour.m_lstMonthRank)
            {
                if (kMonth.m_UID == UID)
                {
                    kMonth.m_strNational = strNation ;
                    break;
                }
            }
        }
    }

    public void MakeTourMonthRank(NetMessage.sGAME_ANS_TOUR_MONTH_RANKING msg)
    {
        // My TP and rank are copied from the message before the month rank list is rebuilt.
        m_kCurTour.m_iTP = msg.myTourPoint;
        m_kCurTour.m_iRank = msg.myRank;
        m_kCurTour.Clear();

        bool bMyRanking = false;
        TourMonthRank kTmp = null;
        // Bounded by both MAX_COUNT and the server's total, so at most that many entries are
        // copied from tourRankInfo.
        for (int i = 0; i < TourMonthRank.MAX_COUNT && i < msg.totalPlayerCount; ++i )
        {
            kTmp = new TourMonthRank(msg.tourRankInfo[i]);
            m_kCurTour.m_lstMonthRank.Add(kTmp);
            if (kTmp.m_UID == Singleton<RoomManager>.Instance.MyPlayer.UniqueID)
            {
                bMyRanking = true;
            }
        }

        if (bMyRanking == false)
        {
            kTmp = new TourMonthRank();
            kTmp.m_byLevel = Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo.level;
            kTmp.m_eGrade = (eCHAR_GRADE)Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo.grade;
            kTmp.m_iTP = m_kCurTour.m_iTP;
            kTmp.m_iRank = m_kCurTour.m_iRank;
            kTmp.m_strNick = Singleton<RoomManager>.Instance.MyPlayer.LoginID;
            kTmp.m_UID = Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo.uId;
            m_kCurTour.m_lstMonthRank.Add(kTmp);
        }

        m_kCurTour.m_lstMonthRank.Sort(new TourMonthRankCompare());
        List<long> lstUID = new List<long>();
        foreach (TourMonthRank kTmpTourMonthRank in m_kCurTour.m_lstMonthRank)
        {
            lstUID.Add(kTmpTourMonthRank.m_UID);
        }
        // The profile request covers every listed UID, including mine.
        GetProfile(lstUID);
    }
    public void SlectRound()
    {
        // Sorts a copy so the order of m_lstRound is left unchanged; the first entry by
        // TourRoundCompare becomes the selection.
        List<TourRound> lstTmp = new List<TourRound>(m_kCurTour.m_lstRound);
        lstTmp.Sort(new TourRoundCompare());
        if(lstTmp.Count > 0)
        {
            SelectRound = lstTmp[0];
        }
    }

    /// <summary>
    /// Round number 1 to 4 picks a fee type from CurTourTrial.m_listFeeType[round - 1]. The first
    /// fee with that type and an inclusive try-count range containing pTrycount is returned.
    /// Example: round 2 with fee type 3 and 4 tries matches {index 3, min 1, max 5}. CurTourTrial
    /// must already be set by MakeTourRound.
    /// </summary>
    public TourFee GetFeeInfo(TourRound pRound, int pTrycount)
    {
        if (m_lstFee.Count < 0)
            return null;

        if (pRound.m_kRound.round > 4 || pRound.m_kRound.round < 1)
            return null;

        foreach (TourFee kTmp in m_lstFee)
        {
            if (kTmp.m_iRoundIndex == Singleton<TourManager>.Instance.CurTourTrial.m_listFeeType[pRound.m_kRound.round - 1] &&
                kTmp.m_iTryCountMin <= pTrycount && kTmp.m_iTryCountMax >= pTrycount)
                return kTmp;

        }
        return null;
    }

    /// <summary>
    /// Same round-to-fee-type lookup without the try-count filter; returns the fees in file order,
    /// or an empty list when none match.
    /// </summary>
    public List<TourFee> GetListRoundFee(TourRound pRound)
    {
        if (m_lstFee.Count < 0)
            return null;

        if (pRound.m_kRound.round > 4 || pRound.m_kRound.round < 1)
            return null;

        List<TourFee> listTourFee = new List<TourFee>();

        foreach (TourFee kTmp in m_lstFee)
        {
            if (kTmp.m_iRoundIndex == Singleton<TourManager>.Instance.CurTourTrial.m_listFeeType[pRound.m_kRound.round - 1])
                listTourFee.Add(kTmp);
        }
        return listTourFee;
    }

    public void Clear()
    {
        // Resetting the grade makes Initialized false until the next MakeTourRound.
        m_eCurGrade = eCHAR_GRADE.MAX;
        m_kCurTour.Clear();
        m_kTrialNextTime = DateTime.MinValue;
    }
    public void MakeTourRound(NetMessage.sGAME_ANS_TOUR_INFO msg)
    {
        // The snapshot is taken before the rounds are cleared, keyed by round number, so later
        // checks can compare old and new results.
        m_dicPreMyRanking.Clear();
        foreach (TourRound kRound in m_kCurTour.m_lstRound)
        {
            m_dicPreMyRanking.Add(kRound.m_kRound.round, kRound.m_kMyPlayer);
        }

        m_eCurGrade = (eCHAR_GRADE)msg.tourGrade;
        m_kCurTour.m_lstRound.Clear();
        // All times are minute offsets from m_OriginTime. Example: reset 100, week 20, close 5,
        // tourId 3, tourWeek 2 give start origin+200 min, end origin+295 min and next trial
        // origin+240 min.
        m_kTourStartTime = m_OriginTime.AddMinutes((double)((msg.tourId - 1) * m_lTourReset));
        m_kTourEndTime = m_OriginTime.AddMinutes((double)(msg.tourId * m_lTourReset - m_lWeekResetClose));
        m_kTrialNextTime = m_OriginTime.AddMinutes((double)((msg.tourId - 1) * m_lTourReset + msg.tourWeek * m_lWeekReset));
        m_kTrialStartTime = DateTime.MaxValue;
        m_kTrialEndTime = DateTime.MinValue;
		RecvReward = msg.recvReward == 1;

        // My own entry is built from local player data and msg.myTourneyInfo, because the server
        // list is not used for me.
        TOURNEY_CHAR tCHAR = new TOURNEY_CHAR();
        tCHAR.uId = Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo.uId;
        tCHAR.level = Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo.level;
        tCHAR.grade = Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo.grade;
        // tCHAR.tourneyRound refers to the same collection as msg.myTourneyInfo, so the round
        // numbers written in the loop below are seen through tCHAR at the end of each pass.
        tCHAR.tourneyRound = msg.myTourneyInfo;
        if (null != Singleton<IconManager>.Instance.m_EquipedIconData)
        {
            tCHAR.iconId = Singleton<IconManager>.Instance.m_EquipedIconData.m_Index;
        }
        else
        {
            tCHAR.iconId = Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo.equipIconId;
        }
        char[] cha = Singleton<RoomManager>.Instance.MyPlayer.LoginID.ToCharArray();
        Array.Copy(cha, 0, tCHAR.loginId, 0, Math.Min(cha.Length, 23));
        // One pass per possible round. Round i uses tournament i of the selected set, so a set
        // with two tournaments yields only rounds 1 and 2.
        for (int i = 0; i < TourTrial.Max_Round; ++i)
        {
            msg.myTourneyInfo[i].round = i + 1;
            // A round is skipped, and a debug box shown, when the course set is unknown.
            if (!m_dicTounamentSet.ContainsKey(msg.courseSelectId))
            {
                CUtil.Instance.CreateDebugMessageBoxOK(Singleton<LogManager>.Instance.MakeLog("Invalid Tour courseSelectId[" + msg.courseSelectId + "]"), ConstEHeader.EHTYPE.TB2_40);
                continue;
            }
            if (m_dicTounamentSet[msg.courseSelectId].Count - 1 < i)
            {
                continue;
            }

            TourRound kRound = new TourRound  (msg.myTourneyInfo[i], m_dicTounamentSet[msg.courseSelectId][i]);
            // With the example above and an open offset of 3, round 1 starts at origin + 200 + 20
            // + 3 = origin+223 min.
            kRound.m_StartTime = m_OriginTime.AddMinutes((double)((msg.tourId - 1) * m_lTourReset + (msg.tourWeek - 1) * m_lWeekReset + m_lstRoundStartTime[i]));
            kRound.m_EndTime = m_OriginTime.AddMinutes((double)((msg.tourId - 1) * m_lTourReset + (msg.tourWeek - 1) * m_lWeekReset +m_lstRoundEndTime[i]));
            m_kCurTour.m_lstRound.Add(kRound);

            // The trial window grows to the earliest round start and the latest round end.
            if (m_kTrialStartTime > kRound.m_StartTime)
                m_kTrialStartTime = kRound.m_StartTime;
            if (m_kTrialEndTime < kRound.m_EndTime)
                m_kTrialEndTime = kRound.m_EndTime;

            TourRoundPlayer kPlayer = null;
            // My own nickname is skipped because my entry is added from tCHAR below; empty
            // nicknames are unfilled slots.
            for (int j = 0; j < TourTrial.TOTAL_ENROLL_COUNT - 1; ++j)
            {
                kPlayer = new TourRoundPlayer(msg.tourneyInfo[j], msg.tourneyInfo[j].tourneyRound[i]);
                if (kPlayer.m_strNick == Singleton<RoomManager>.Instance.MyPlayer.LoginID)
                    continue;

                if (string.IsNullOrEmpty(kPlayer.m_strNick))
                    continue;

                kRound.m_lstRoundPlayer.Add(kPlayer);
            }

            // Added last and then sorted, so my entry is always present in each built round.
            kRound.m_kMyPlayer = new TourRoundPlayer(tCHAR, tCHAR.tourneyRound[i]);
            kRound.m_lstRoundPlayer.Add(kRound.m_kMyPlayer);

            SortRoundRank(kRound);
        }

        // When the grade has no trial data, the first trial in dictionary order is used. If there
        // are no trials at all, m_kCurTourTrial keeps its previous value.
        if (!m_dicTrial.ContainsKey(m_eCurGrade))
        {
            CUtil.Instance.CreateDebugMessageBoxOK("#$#$No Tour Trial Data [Grade:" + m_eCurGrade + "]", ConstEHeader.EHTYPE.TB2_40);
            foreach (KeyValuePair<eCHAR_GRADE, TourTrial> kPair in m_dicTrial)
            {
                m_kCurTourTrial = kPair.Value;
                break;
            }
        }
        else 
        {
            m_kCurTourTrial = m_dicTrial[m_eCurGrade];
        }

        if (m_kCurTour.m_lstRound.Count == 0)
        {
            CUtil.Instance.CreateDebugMessageBoxOK("#$#$No Tour Round Data", ConstEHeader.EHTYPE.TB2_40);
        }
        else
        {
			m_kSelectRound = m_kCurTour.m_lstRound [0];
        }

        // Trial ranks must follow the round ranking, because each player's TP comes from their
        // rank in every round.
        SortTrialRank();
        List<long> lstUID = new List<long>();
        foreach (TourTrialRank kRank in m_kCurTourTrial.m_lstTrialRank)
        {
            lstUID.Add(kRank.m_UID);
        }
        GetProfile(lstUID);
    }


    /// <summary>
    /// After sorting, players with equal score and point share a rank, and ties don't advance the
    /// counter. Example: A 70/10, B 70/10, C 72/8 in sorted order get ranks 1, 1, 2.
    /// </summary>
    public void SortRoundRank(TourRound kRound)
    {
        kRound.m_lstRoundPlayer.Sort(new TourPlayerCompare());
        int iRank = 1;
        TourRoundPlayer kPre = null;
        foreach (TourRoundPlayer kPlayer in kRound.m_lstRoundPlayer)
        {
            // kPre holds the previous player, so each player is compared with the one before it.
            if (null == kPre)
            {
                kPlayer.m_iRank = iRank++;
            }
            else
            {
                if (kPre.m_iScore == kPlayer.m_iScore && kPre.m_iPoint == kPlayer.m_iPoint)
                {
                    kPlayer.m_iRank = kPre.m_iRank;
                }
                else
                {
                    kPlayer.m_iRank = iRank++;
                }
            }
            kPre = kPlayer;
        }
    }
    /// <summary>
    /// Rebuilds the trial ranking from all rounds, with one entry per UID. TP is summed over the
    /// rounds a player played, and m_kMyRank is found by matching my login ID. The old entries are
    /// discarded and new objects are created, so references taken before the call are stale
    /// afterwards.
    /// </summary>
    public void SortTrialRank()
    {
        m_kCurTourTrial.m_dicTrialRank.Clear();
        m_kCurTourTrial.m_lstTrialRank.Clear();
        m_kCurTourTrial.m_kMyRank = null;

        TourTrialRank kTrialRank = null;
        int iTP = 0;
        foreach (TourRound kRound in m_kCurTour.m_lstRound)
        {
            foreach (TourRoundPlayer kPlayer in kRound.m_lstRoundPlayer)
            {
                if(m_kCurTourTrial.m_dicTrialRank.ContainsKey(kPlayer.m_UID))
                {
                    kTrialRank = m_kCurTourTrial.m_dicTrialRank[kPlayer.m_UID];
                }
                else 
                {
                    kTrialRank = new TourTrialRank(kPlayer);
                    m_kCurTourTrial.m_dicTrialRank.Add(kPlayer.m_UID, kTrialRank);
                    m_kCurTourTrial.m_lstTrialRank.Add(kTrialRank);
                    if (Singleton<RoomManager>.Instance.MyPlayer.LoginID == kPlayer.m_strNick)
                    {
                        m_kCurTourTrial.m_kMyRank = kTrialRank;
                    }
                }
                iTP = 0;
                // The TP type for a round comes from m_lstTPRewardType[round - 1]. A round outside
                // that array adds 0 TP but still counts toward m_iRoundCnt when played.
                if (true == kPlayer.m_bPlay && 0 <= kRound.m_kRound.round - 1
                    && CurTourTrial.m_lstTPRewardType.Length > kRound.m_kRound.round - 1)
                {
                    iTP = GetRoundRankTP(kPlayer.m_iRank, CurTourTrial.m_lstTPRewardType[kRound.m_kRound.round - 1]);
                }
                kTrialRank.m_iTP += iTP;
                if (kPlayer.m_bPlay)
                    ++kTrialRank.m_iRoundCnt;
            }
        }

        
        // Equal TP shares a rank without advancing the counter. Example: TP 30, 30, 20 give ranks
        // 1, 1, 2.
        m_kCurTourTrial.m_lstTrialRank.Sort(new TourTrialRankCompare());
        int iRank = 1;
        TourTrialRank kPre = null;
        foreach (TourTrialRank kRank in m_kCurTourTrial.m_lstTrialRank)
        {
            if (null == kPre)
            {
                kRank.m_iRank = iRank++;
            }
            else
            {
                if (kPre.m_iTP == kRank.m_iTP)
                {
                    kRank.m_iRank = kPre.m_iRank;
                }
                else
                {
                    kRank.m_iRank = iRank++;
                }
            }
            kPre = kRank;
        }
    }


    /// <summary>
    /// Returns the first grade result in list order whose Check accepts the rank.
    /// GRADE_RESULT_COUNT is returned both for an unknown grade and when nothing matches.
    /// </summary>
    public gs.TOUR_GRADE_RESULT GetMyGradeState(NetMessage.eCHAR_GRADE grade, int rank)
    {
        if (!m_dicTrial.ContainsKey(grade))
        {
            return gs.TOUR_GRADE_RESULT.GRADE_RESULT_COUNT;
        }

        TourTrial kTrial = m_dicTrial[grade];
        for (int i = 0; i < kTrial.m_lstGradeResult.Count; ++i )
        {
            if (kTrial.m_lstGradeResult[i].Check(rank))
            {
                return kTrial.m_lstGradeResult[i].m_eGradeResult;
            }            
        }
        return gs.TOUR_GRADE_RESULT.GRADE_RESULT_COUNT;
    }
    public void GetProfile(List<long> lstUID)
    {
        // The handler is added before the request, and RcvHubProfile removes it on the first
        // callback, so one request pairs with one subscription.
        Singleton<HubProfileTexMgr>.Instance.mHubCallback += RcvHubProfile;
        HUB2.RequestHUBUserProfile(lstUID, "HubUpdateCallback");
    }
    public void RcvHubProfile(List<long> uids)
    {
        Singleton<HubProfileTexMgr>.Instance.mHubCallback -= RcvHubProfile;
        foreach (long uid in uids)
        {
            // Each returned UID gets its country from HubProfileTexMgr, applied through
            // SetTourPlayerProfil.
            SetTourPlayerProfil(uid, Singleton<HubProfileTexMgr>.Instance.GetCountry(uid));
        }
    }
    public int GetNewRoundRank(Tournament kTournament, int iScore, int iPoint)
    {
        if(m_kCurTour.m_lstRound.Count == 0)
        {
            return -1;
        }

        TourRound kUpdateRound = null;
        foreach(TourRound kTr in m_kCurTour.m_lstRound)
        {
            if (kTr.m_kTournament.ID == kTournament.ID)
            {
                kUpdateRound = kTr;
                break;
            }
        }

        TourRoundPlayer kPre = null;
        TourRoundPlayer kTmp = null;
        if (null == kUpdateRound)
        {
            return -1;
        }

        kPre = kUpdateRound.m_kMyPlayer;
        if (null != kPre)
        {
            // The original entry is taken out of the list and kept in kPre so it can be restored
            // after the rank is read.
            kUpdateRound.m_lstRoundPlayer.Remove(kPre);
            kTmp = kPre.Clone() as TourRoundPlayer;
            kTmp.m_iPoint = iPoint;
            kTmp.m_iScore = iScore;
            kTmp.m_bPlay = true;
        }
        else
        {
            // With no existing entry, a new one is built from my login ID and UID so it can still
            // be ranked.
            kTmp = new TourRoundPlayer();
            kTmp.m_bPlay = true;
            kTmp.m_iPoint = iPoint;
            kTmp.m_iScore = iScore;
            kTmp.m_strNick = Singleton<RoomManager>.Instance.MyPlayer.LoginID;
            kTmp.m_UID = Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo.uId;
        }

        kUpdateRound.m_kMyPlayer = kTmp;
        kUpdateRound.m_lstRoundPlayer.Add(kTmp);
        this.SortRoundRank(kUpdateRound);
        this.SortTrialRank();


        int iRank = kTmp.m_iRank;
        // Restoring the original entry and sorting again puts ranks back as they were, though
        // SortTrialRank has rebuilt the trial rank objects.
        kUpdateRound.m_lstRoundPlayer.Remove(kTmp);
        kUpdateRound.m_kMyPlayer = kPre;
        if (null != kPre)
        {
            kUpdateRound.m_lstRoundPlayer.Add(kPre);
        }
        SortRoundRank(kUpdateRound);
        SortTrialRank();
        return iRank;
    }
    /// <summary>
    /// Returns the player listed right after me in the round when my rank improved compared with
    /// the snapshot. Example: 5 before and 3 now returns that player. Same or worse, no players, or
    /// no snapshot for the round gives null.
    /// </summary>
    public TourRoundPlayer CheckRankingMyPosition(TourRound pRound)
    {
        if (null == pRound)
        {
            return null;
        }

        if (0 == pRound.m_lstRoundPlayer.Count)
        {
            return null;
        }
        if (false == m_dicPreMyRanking.ContainsKey(pRound.m_kRound.round))
        {
            return null;
        }

        if (m_dicPreMyRanking[pRound.m_kRound.round].m_iRank <= pRound.m_kMyPlayer.m_iRank)
        {
            return null;
        }
        

        int WT = pRound.m_lstRoundPlayer.IndexOf(pRound.m_kMyPlayer);

        if (0 <= WT && pRound.m_lstRoundPlayer.Count > WT + 1)
        {
            return pRound.m_lstRoundPlayer[WT + 1];
        }

        return null;
    }

    /// <summary>
    /// Works only when the snapshot covers the same number of rounds as now. It returns the first
    /// round, in list order, where my result changed from the snapshot.
    /// </summary>
    public TourRound CheckLastRound()
    {
        if (0 == m_dicPreMyRanking.Count)
        {
            return null;
        }

        if (m_dicPreMyRanking.Count != m_kCurTour.m_lstRound.Count)
        {
            return null;
        }

        foreach (TourRound kRound in m_kCurTour.m_lstRound)
        {
            if (false == m_dicPreMyRanking.ContainsKey(kRound.m_kRound.round))
                continue;

            // Both score and point must differ; a round where only one of them changed is not
            // returned.
            if (m_dicPreMyRanking[kRound.m_kRound.round].m_iScore != kRound.m_kMyPlayer.m_iScore &&
                m_dicPreMyRanking[kRound.m_kRound.round].m_iPoint != kRound.m_kMyPlayer.m_iPoint)
            {
                return kRound;
            }
        }
        return null;
    }

    /// <summary>
    /// Checks up to three reward slots of the reward named by m_kTrialResult.rewardId. It returns
    /// true as soon as a slot's CUtil inventory check returns false. Only item slots are checked:
    /// clubs by count, and use items by item ID and count. Other item types and an unknown reward
    /// ID give false.
    /// </summary>
    public bool CheckRewardInventoryCondition()
    {
        bool bCheck = false;
        TourReward kTR = GetReward(this.m_kTrialResult.rewardId);
        if (null == kTR)
        {
            return false;
        }

        if (CheckRewardType(kTR.m_eRewardType1))
        {
            if (null != Singleton<ItemManager>.Instance.GetItem(kTR.m_iRewardValue1))
            {
                if (Singleton<ItemManager>.Instance.GetItem(kTR.m_iRewardValue1).m_eItemType == gs.ITEM_TYPE.CLUB ||
                    Singleton<ItemManager>.Instance.GetItem(kTR.m_iRewardValue1).m_eItemType == gs.ITEM_TYPE.CLUB_C)
                {
                    bCheck = !CUtil.Instance.CheckClubInventoryCondition(kTR.m_iRewardCount1);
                }
                else
                {
                    if (Singleton<ItemManager>.Instance.GetItem(kTR.m_iRewardValue1).m_eItemType == gs.ITEM_TYPE.USE)
                        bCheck = !CUtil.Instance.CheckUseInventoryCondition(Singleton<ItemManager>.Instance.GetItem(kTR.m_iRewardValue1).m_iID, kTR.m_iRewardCount1);
                }
            }
        }

        if (bCheck) return bCheck;

        if (CheckRewardType(kTR.m_eRewardType2))
        {
            if (null != Singleton<ItemManager>.Instance.GetItem(kTR.m_iRewardValue2))
            {
                if (Singleton<ItemManager>.Instance.GetItem(kTR.m_iRewardValue2).m_eItemType == gs.ITEM_TYPE.CLUB ||
                    Singleton<ItemManager>.Instance.GetItem(kTR.m_iRewardValue2).m_eItemType == gs.ITEM_TYPE.CLUB_C)
                {
                    bCheck = !CUtil.Instance.CheckClubInventoryCondition(kTR.m_iRewardCount2);
                }
                else
                {
                    if (Singleton<ItemManager>.Instance.GetItem(kTR.m_iRewardValue2).m_eItemType == gs.ITEM_TYPE.USE)
                        bCheck = !CUtil.Instance.CheckUseInventoryCondition(Singleton<ItemManager>.Instance.GetItem(kTR.m_iRewardValue2).m_iID, kTR.m_iRewardCount2);
                }
            }
        }

        if (bCheck) return bCheck;

        if (CheckRewardType(kTR.m_eRewardType3))
        {
            if (null != Singleton<ItemManager>.Instance.GetItem(kTR.m_iRewardValue3))
            {
                if (Singleton<ItemManager>.Instance.GetItem(kTR.m_iRewardValue3).m_eItemType == gs.ITEM_TYPE.CLUB ||
                    Singleton<ItemManager>.Instance.GetItem(kTR.m_iRewardValue3).m_eItemType == gs.ITEM_TYPE.CLUB_C)
                {
                    bCheck = !CUtil.Instance.CheckClubInventoryCondition(kTR.m_iRewardCount3);
                }
                else
                {
                    if (Singleton<ItemManager>.Instance.GetItem(kTR.m_iRewardValue3).m_eItemType == gs.ITEM_TYPE.USE)
                        bCheck = !CUtil.Instance.CheckUseInventoryCondition(Singleton<ItemManager>.Instance.GetItem(kTR.m_iRewardValue3).m_iID, kTR.m_iRewardCount3);
                }
            }
        }

        if (bCheck) return bCheck;
                        
        return bCheck;
    }

    /// <summary>
    /// False for GP, NONE, CHIP, HEART, TROPHY and MAX, and true for any other type. A true result
    /// means the matching m_iRewardValueN is looked up as an item ID.
    /// </summary>
    bool CheckRewardType(gs.TOUR_REWARD_TYPE eType)
    {
        if (eType == gs.TOUR_REWARD_TYPE.REWARD_TYPE_GP ||
            eType == gs.TOUR_REWARD_TYPE.REWARD_TYPE_NONE ||
            eType == gs.TOUR_REWARD_TYPE.REWARD_TYPE_CHIP ||
            eType == gs.TOUR_REWARD_TYPE.REWARD_TYPE_HEART ||
            eType == gs.TOUR_REWARD_TYPE.REWARD_TYPE_TROPHY ||
            eType == gs.TOUR_REWARD_TYPE.REWARD_TYPE_MAX)
            return false;
        else 
            return true;
    }
}
