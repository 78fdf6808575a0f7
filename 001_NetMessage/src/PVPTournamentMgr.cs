/*
 * Loads PvP tournament schedule, match and reward definitions from GAMEDATA/PVPtournament at
 * construction, then tracks the local player's place in a tournament. Parse fills the lookup
 * dictionaries and also attaches each match to its owning schedule through AddRound, so round
 * lookups by grade go through the chosen tournament. CheckMyTournament (by ladder point) or
 * SetMyTournament (by index) picks CurrentTournament, and while none is picked the
 * CurrentTournament getter falls back to BaseTournament. SetMyGrade then resolves SelectedRound,
 * from which GetNextPVPTournmentRound steps one grade down.
 */
using System;
using UnityEngine;
using gs;
using System.Collections.Generic;

public class PVPTournamentMgr : Singleton<PVPTournamentMgr>
{
	/// <summary>
	/// Keyed by each schedule's m_iIndex; on a repeated index the first parsed entry stays and the
	/// later one is only logged, the same rule the reward dictionary follows.
	/// </summary>
	private Dictionary<int, PVPTournamentData> m_dicPVPTournamentDatas;
	/// <summary>
	/// Round definitions by their own index for GetRound; a repeated round index keeps the first
	/// entry without any log.
	/// </summary>
	private Dictionary<int, PVPTournamentRoundData> m_dicPVPTournamentRoundDatas;
	private Dictionary<int, PVPTournamentRewardData> m_dicPVPTournamentRewardDatas;
	private Dictionary<long, PVPTournamentRankData> m_dicPVPTournamentRankDatas;

    private PVPTOURNAMENT_PLAY_STATE m_bSelectMode = PVPTOURNAMENT_PLAY_STATE.PVPTOURNAMENT_PLAY_STATE_NONE;

    public bool m_blnBuyTicketRefresh = false;

    private bool m_blnChannelMove = false;

	/// <summary>
	/// GRADE_MAX stands for no grade here; SetRecord writes it into the previous and best grades
	/// for negative input.
	/// </summary>
	private PVPTOURNAMENT_GRADE i_mMyTournamentGrade = PVPTOURNAMENT_GRADE.PVPTOURNAMENT_GRADE_MAX;

	private PVPTOURNAMENT_GRADE i_mMyPreTournamentGrade = PVPTOURNAMENT_GRADE.PVPTOURNAMENT_GRADE_MAX;
	private PVPTOURNAMENT_GRADE i_mMyBestTournamentGrade = PVPTOURNAMENT_GRADE.PVPTOURNAMENT_GRADE_MAX;
	
	/// <summary>
	/// Null means no tournament has been picked; the CurrentTournament property then returns
	/// BaseTournament, while CheckOpenTournament reads this field directly and reports false.
	/// </summary>
	private PVPTournamentData m_iCurrentTournament;

	/// <summary>
	/// Set by Init to the schedule with index 1, and replaced by CheckOpenTournamentforBase when
	/// that method searches by week.
	/// </summary>
	public PVPTournamentData BaseTournament;

	public PVPTournamentRoundData SelectedRound;

	private int m_iTotalChamp;

	private int i_mMyTicket;

	/// <summary>
	/// Cached by CheckGrade and CheckMyTournament from the player's ladder point; null means no
	/// grade index matched that point.
	/// </summary>
	private VersusGrade m_iMyPVPGrade;

	private int m_iEntryMemberCount;

	public PVPTournamentMgr()
	{
		Init();
	}



	public PVPTOURNAMENT_PLAY_STATE ActSelectGameMode
	{
		set { m_bSelectMode = value; }
		get { return m_bSelectMode; }
	}

	public bool ChannelMove
	{
		set { m_blnChannelMove = value; }
		get { return m_blnChannelMove; }
	}

	/// <summary>
	/// Yields null only when both the picked tournament and BaseTournament are null.
	/// </summary>
	public PVPTournamentData CurrentTournament
	{
		get 
		{
			if (m_iCurrentTournament == null)
			{
				return BaseTournament;
			}
			else
			{
				return m_iCurrentTournament; 
			}
		}
		set { m_iCurrentTournament = value; }
	}

	public PVPTOURNAMENT_GRADE MyGrade { get { return i_mMyTournamentGrade; } }
	public PVPTOURNAMENT_GRADE MyPreGrade { get { return i_mMyPreTournamentGrade; } }
	public PVPTOURNAMENT_GRADE MyBestGrade { get { return i_mMyBestTournamentGrade; } }

	public int TotalChamp { get { return m_iTotalChamp; } }

	/// <summary>
	/// With no tournament available this reports 0, and the properties below report the payment
	/// money type or empty strings.
	/// </summary>
	public int TicketShopID
	{
		get 
		{ 
			if (CurrentTournament == null)
			{
				return 0;
			}
			return CurrentTournament.TicketShopID; 
		}
	}

	public eMoneyType MoneyType
	{
		get 
		{
            if (CurrentTournament == null)
			{
                return eMoneyType.MONEY_TYPE_PAYMENT;
			}
			return CurrentTournament.MoneyType; 
		}
	}

    public string strTicketIMG
    {
		get 
		{
			if (CurrentTournament == null)
			{
				return string.Empty;
			}
			return CurrentTournament.m_strTicketImg; 
		}
	}

    public string strTicketName
    {
		get 
		{
			if (CurrentTournament == null)
			{
				return string.Empty;
			}
			return CurrentTournament.m_strTicketName; 
		}
	}

	public int MyTicket { get { return i_mMyTicket; } }

	public VersusGrade MyPVPGrade { get { return m_iMyPVPGrade; } }

	public string strMyPVPGrade 
	{
		get 
		{
              return string.Empty;
		}
	}

	public int EntryMemberCount
	{
		get { return m_iEntryMemberCount;}
		set {m_iEntryMemberCount = value;}
	}

	/// <summary>
	/// Dictionaries are created fresh before parsing, so calling Init again discards all earlier
	/// data and picks.
	/// </summary>
	public void Init()
	{
		m_dicPVPTournamentDatas = new Dictionary<int, PVPTournamentData>();
		m_dicPVPTournamentDatas.Clear();

		m_dicPVPTournamentRewardDatas = new Dictionary<int, PVPTournamentRewardData>();
		m_dicPVPTournamentRewardDatas.Clear();

		m_dicPVPTournamentRoundDatas = new Dictionary<int, PVPTournamentRoundData>();
		m_dicPVPTournamentRoundDatas.Clear();

		m_dicPVPTournamentRankDatas = new Dictionary<long, PVPTournamentRankData>();
		m_dicPVPTournamentRankDatas.Clear();

		// A failed parse is only logged; execution continues into the base lookup.
		if(false == Parse()) { Singleton<LogManager>.Instance.LogError("PVPTournamentMgr is pared Error!!"); }

		// Needs the loaded schedules to contain index 1 for this lookup to succeed.
		BaseTournament = m_dicPVPTournamentDatas[1];
	}

	/// <summary>
	/// Returns false only when the file is missing; entries whose own Parse returns false are
	/// skipped silently. Schedules must be read before matches, because each match is attached to
	/// the schedule named by its m_iTournamentGroup.
	/// </summary>
	public bool Parse()
	{
		XMLDoc xmlDoc = new XMLDoc("GAMEDATA/PVPtournament", false);
		if (xmlDoc.FileNotFount) { return false; }

		System.Xml.XmlNodeList nodeList;
		System.Xml.XmlElement item;

		nodeList = xmlDoc.SelectNodes("/db/ScheduleScript_Set/ScheduleScriptInfo");
		foreach (System.Xml.XmlNode node in nodeList)
		{
			item = node as System.Xml.XmlElement;
			PVPTournamentData pvptournamentData = new PVPTournamentData();
			if (pvptournamentData.Parse(item))
			{
				if (m_dicPVPTournamentDatas.ContainsKey(pvptournamentData.m_iIndex))
				{
                    Singleton<LogManager>.Instance.LogError("PVPTournamentMgr] Duplicated PVPtournamentData!! : " + pvptournamentData.m_iIndex.ToString());
				}
				else
				{
					m_dicPVPTournamentDatas.Add(pvptournamentData.m_iIndex, pvptournamentData);
				}
			}
		}

		nodeList = xmlDoc.SelectNodes("/db/MatchScript_Set/MatchScriptInfo");
		foreach (System.Xml.XmlNode node in nodeList)
		{
			item = node as System.Xml.XmlElement;
			PVPTournamentRoundData roundData = new PVPTournamentRoundData();
			if(roundData.Parse(item))
			{
				
				// A match naming an unknown schedule is logged but still stored in the flat round
				// dictionary below.
				if (!m_dicPVPTournamentDatas.ContainsKey(roundData.m_iTournamentGroup))
				{
					Singleton<LogManager>.Instance.LogError("PVPTournamentMgr] Not Existed PVPtournamentData!! : " + roundData.m_iTournamentGroup.ToString());
				}
				else
				{
					m_dicPVPTournamentDatas[roundData.m_iTournamentGroup].AddRound(roundData.Grade, roundData);
				}

				if (!m_dicPVPTournamentRoundDatas.ContainsKey(roundData.m_iIndex))
				{
					m_dicPVPTournamentRoundDatas.Add(roundData.m_iIndex, roundData);
				}
			}
		}

		nodeList = xmlDoc.SelectNodes("/db/RewardScript_Set/RewardScriptInfo");
		foreach (System.Xml.XmlNode node in nodeList)
		{
			item = node as System.Xml.XmlElement;
			PVPTournamentRewardData rewardData = new PVPTournamentRewardData();
			if (rewardData.Parse(item))
			{
				if (m_dicPVPTournamentRewardDatas.ContainsKey(rewardData.m_iIndex))
				{
					Singleton<LogManager>.Instance.LogError("PVPTournamentMgr] Duplicated PVPTournamentRewardData!! : " + rewardData.m_iIndex.ToString());
				}
				else
				{
					m_dicPVPTournamentRewardDatas.Add(rewardData.m_iIndex, rewardData);
				}
			}
		}
		return true;
	}

	/// <summary>
	/// An unknown index clears the pick, so CurrentTournament falls back to BaseTournament.
	/// </summary>
	public void SetMyTournament(int index)
	{
		if(m_dicPVPTournamentDatas.ContainsKey(index))
		{
			CurrentTournament = m_dicPVPTournamentDatas[index];
		}
		else
		{
			CurrentTournament = null;
		}
	}

	public void SetMyGrade(PVPTOURNAMENT_GRADE grade)
	{
		if (CurrentTournament == null)
		{
			i_mMyTournamentGrade = PVPTOURNAMENT_GRADE.PVPTOURNAMENT_GRADE_CHAMP;
		}

		i_mMyTournamentGrade = grade;
		// The round is looked up from the grade just stored, in the picked tournament or the base
		// one.
		SelectedRound = GetPVPTournamentRound(MyGrade);
	}

	public void SetMyTicket(int baseticket)
	{
		i_mMyTicket = baseticket;
	}

	/// <summary>
	/// round grade의 string key값 + 32 강
	/// </summary>
	/// <returns>The text key_with round.</returns>
	/// <param name="grade">Grade.</param>
    public string GetTextKey_withRound(PVPTOURNAMENT_GRADE grade)
	{
		// Maps each round grade to its text key; any other grade, such as GRADE_MAX, yields "-".
		switch (grade)
		{
		case PVPTOURNAMENT_GRADE.PVPTOURNAMENT_GRADE_CHAMP:	return "SOURCECODE_1307";
		case PVPTOURNAMENT_GRADE.PVPTOURNAMENT_GRADE_FINAL:	return "Tournament_Match_Name05";
		case PVPTOURNAMENT_GRADE.PVPTOURNAMENT_GRADE_SEMI_FINAL:return "Tournament_Match_Name04";
		case PVPTOURNAMENT_GRADE.PVPTOURNAMENT_GRADE_QUAR_FINAL:return "Tournament_Match_Name03";
		case PVPTOURNAMENT_GRADE.PVPTOURNAMENT_GRADE_16:	return "Tournament_Match_Name02";
		case PVPTOURNAMENT_GRADE.PVPTOURNAMENT_GRADE_32:	return "Tournament_Match_Name01" ;
		default: break;
		}

		return "-";
	}

    /// <summary>
    /// Negative values mean no record and become GRADE_MAX; otherwise the number is cast straight
    /// to the enum, so preGrade 2 becomes (PVPTOURNAMENT_GRADE)2 while -1 becomes GRADE_MAX.
    /// </summary>
    public void SetRecord(int preGrade, int bestGrade, int totalChamp)
	{
		if(preGrade < 0)
		{
			i_mMyPreTournamentGrade = PVPTOURNAMENT_GRADE.PVPTOURNAMENT_GRADE_MAX;
		}
		else
		{
			i_mMyPreTournamentGrade = (PVPTOURNAMENT_GRADE)preGrade;
		}
		
		if(bestGrade < 0)
		{
			i_mMyBestTournamentGrade = PVPTOURNAMENT_GRADE.PVPTOURNAMENT_GRADE_MAX;
		}
		else
		{
			i_mMyBestTournamentGrade = (PVPTOURNAMENT_GRADE)bestGrade;
		}

		m_iTotalChamp = totalChamp;
	}

	public void SetRecordRival(PVPTOURNAMENT_GRADE grade, string name)
	{
		// Uses the round for that grade in the picked or base tournament; a grade with no round is
		// ignored.
		PVPTournamentRoundData currnetRound = CurrentTournament.GetRound((int)grade);

		if(currnetRound == null) { return; }

		currnetRound.RivalLoginID = name;
	}
	
	/// <summary>
	/// Logs and returns null for an unknown index, so callers must check the result.
	/// </summary>
	public PVPTournamentData GetPVPTournament(int idx)
	{
		if (m_dicPVPTournamentDatas.ContainsKey(idx))
		{
			return m_dicPVPTournamentDatas[idx];
		}
		else
		{
			Singleton<LogManager>.Instance.LogError("PVPTournamentMgr] Not Existed PVPTournamentData!! : " + idx.ToString());
			return null;
		}
	}

	public PVPTournamentRoundData GetPVPTournamentRound(PVPTOURNAMENT_GRADE grade)
	{
		if (CurrentTournament == null)
		{
			return BaseTournament.GetRound((int)grade);
		}
		return CurrentTournament.GetRound((int)grade);
	}

	/// <summary>
	/// 선택된 라운드의 다음 라운드를 반환한다.
	/// </summary>
	/// <returns>The next PV pto urment round.</returns>
	public PVPTournamentRoundData GetNextPVPTournmentRound()
	{
		// Later rounds have smaller grade numbers, so the next round is Grade - 1; a selected
		// Grade of 3 leads to the round for grade 2, and Grade 0 has no next round and yields
		// null.
		if(SelectedRound.Grade - 1 < 0)
		{
			return null;
		}
		return CurrentTournament.GetRound(SelectedRound.Grade - 1);
	}

	/// <summary>
	/// 시간을 체크해 토너먼트 로비에 들어갈 수 있는지 파악함(로비진입버튼 용)
	/// </summary>
	/// <returns><c>true</c>, if open tournament was checked, <c>false</c> otherwise.</returns>
	public bool CheckOpenTournament()
	{
		// Reads the field rather than the property, so the base tournament alone never opens the
		// lobby here.
		if(m_iCurrentTournament == null) { return false; }

		return m_iCurrentTournament.CheckTourOpenTime(false);
	}

    public bool CheckOpenTournamentforBase()
    {
        System.DateTime curTime = Singleton<TimeManager>.Instance.GetCurrentTime();
        // This branch runs only when nothing is picked and BaseTournament is also null; it adopts
        // the first schedule whose CheckWeek2 accepts the current time as the new base, or leaves
        // the base null and reports false.
        if (CurrentTournament == null)
        {
            Dictionary<int, PVPTournamentData>.Enumerator TournamentCheck = m_dicPVPTournamentDatas.GetEnumerator();
            while (TournamentCheck.MoveNext())
            {
                if (TournamentCheck.Current.Value.CheckWeek2(curTime) == true)
                {
                    BaseTournament = TournamentCheck.Current.Value;
                    return true;
                }
            }
            BaseTournament = null;
            return false;
        }
        return CurrentTournament.CheckTourOpenTime(false);
    }

    /// <summary>
    /// Tournament 선정시 현재 가능한 Type인지 확인 하는 용도
    /// </summary>
    /// <returns></returns>
    public bool CheckGrade()
    {		
		// Refreshes the cached grade index as a side effect, and fails when none matches; the
		// range test compares the raw ladder point with MinGrade and MaxGrade, both inclusive, so
		// MinGrade 1000, MaxGrade 1999 and a ladder point of 1999 give true.
		m_iMyPVPGrade = Singleton<PVPStreakInfoManager>.Instance.GetGradeIndex(
        Singleton<RoomManager>.Instance.MyPlayer.m_JoinInfo.ladderPoint);

        if (CurrentTournament == null || m_iMyPVPGrade == null) { return false; }

        if (CurrentTournament.MinGrade <= Singleton<RoomManager>.Instance.MyPlayer.m_JoinInfo.ladderPoint &&
            CurrentTournament.MaxGrade >= Singleton<RoomManager>.Instance.MyPlayer.m_JoinInfo.ladderPoint)
		{
			return true;
		}

		return false;
	}

	/// <summary>
	/// 등록한 라운드에 들어갈수있냐?
	/// </summary>
	/// <returns><c>true</c>, if open round was checked, <c>false</c> otherwise.</returns>
	public bool CheckOpenRound()
	{
		if(CurrentTournament == null) { return false; }
		return CurrentTournament.CheckOpenTime();
	}

	/// <summary>
	/// Logs and returns null for an unknown reward index.
	/// </summary>
	public PVPTournamentRewardData GetReward(int idx)
	{
		if (m_dicPVPTournamentRewardDatas.ContainsKey(idx))
		{
			return m_dicPVPTournamentRewardDatas[idx];
		}
		else
		{
			Singleton<LogManager>.Instance.LogError("PVPTournamentMgr] Not Existed PVPTournamentRewardData!! : " + idx.ToString());
			return null;
		}
	}

	/// <summary>
	/// Places the player at the quarter-final: the grade is stored first, then the tournament is
	/// picked by ladder point, so the round lookup and SetRecord both work on the newly picked
	/// tournament.
	/// </summary>
	public void SetMyDummy()
	{
		i_mMyTournamentGrade = PVPTOURNAMENT_GRADE.PVPTOURNAMENT_GRADE_QUAR_FINAL;
		CheckMyTournament();
		SelectedRound = GetPVPTournamentRound(MyGrade);
		SetRecord(MyGrade);
	}

	/// <summary>
	/// grade에 못들어가는경우 Base로 돌아간다.
	/// </summary>
	public void CheckMyTournament()
	{

        // When no grade index matches the ladder point the pick is cleared and the base tournament
        // applies.
        m_iMyPVPGrade = Singleton<PVPStreakInfoManager>.Instance.GetGradeIndex(
        Singleton<RoomManager>.Instance.MyPlayer.m_JoinInfo.ladderPoint);
        if (m_iMyPVPGrade == null)
		{
			CurrentTournament = null;
			return;
		}

		Dictionary<int, PVPTournamentData>.Enumerator TournamentCheck = m_dicPVPTournamentDatas.GetEnumerator();
		// Every schedule is tested and each match overwrites the previous one, so with overlapping
		// ranges the last one enumerated wins; if none matches, CurrentTournament keeps its
		// earlier value.
		while(TournamentCheck.MoveNext())
		{
			PVPTournamentData checkTournament = TournamentCheck.Current.Value;
			if (checkTournament == null) { continue; }

			if ((checkTournament.MinGrade <= Singleton<RoomManager>.Instance.MyPlayer.m_JoinInfo.ladderPoint) && 
                (checkTournament.MaxGrade >= Singleton<RoomManager>.Instance.MyPlayer.m_JoinInfo.ladderPoint))
			{
				CurrentTournament = checkTournament;
			}
		}
	}

	/// <summary>
    /// 현재 grade 이전 라운드들을 승리로 기록하는 용도
	/// </summary>
	/// <param name="iGrade">I grade.</param>
	public void SetRecord(PVPTOURNAMENT_GRADE iGrade)
	{
		// Walks grade numbers from 9 down to one above iGrade, so with (int)iGrade of 6 the rounds
		// for 9, 8 and 7 are marked won; grades the tournament has no round for are skipped, and
		// each rival name is the text EnumToString returns for that grade number.
		for(int i = 9; i > (int)iGrade; i--)
		{
			PVPTournamentRoundData round = CurrentTournament.GetRound(i);
			if (round == null) { continue; }
            round.m_eResult = NetMessage.eHOLE_RESULT.RESULT_WIN;
			string rival = string.Empty;
			XMLUtil.EnumToString<PVPTOURNAMENT_GRADE>(i, ref rival, "PVPTOURNAMENT_GRADE_");
			round.RivalLoginID = rival;
		}
	}

    /// <summary>
    /// Looks up by round index across all schedules, unlike GetPVPTournamentRound, which goes by
    /// grade within one tournament; returns null when absent.
    /// </summary>
    public PVPTournamentRoundData GetRound(int index)
    {
        if (m_dicPVPTournamentRoundDatas.ContainsKey(index))
        {
            return m_dicPVPTournamentRoundDatas[index];
        }
        return null;
    }
}
