/*
 * Keeps the division and tournament tables and answers lookups over them. Parse fills a by-ID
 * dictionary and one dictionary per main mode. AddTournament attaches a tournament to its division
 * and also indexes it by ID. One shared enumerator carries every division walk: GetFirstDivision
 * or GetWorldCareerDivision starts it, and GetNextDivision or GetDivisionWithTournament advances
 * it, so starting a new walk restarts it for every caller. Star totals combine TournamentManager's
 * tournament lists with QuestManager's cleared quests.
 */
using UnityEngine;
using System.Collections.Generic;
using gs;
using System.Xml;
using NetMessage;
using MAINMODE_TYPE = gs.Tournament.MAINMODE_TYPE;

public class DivisionManager : Singleton<DivisionManager> {
	//.................................................................................................
	private Dictionary<int, Division>					m_dicDivision						=	new Dictionary<int, Division>();
	private Dictionary<int, Division>[]					m_dicMainModeDivision				=	new Dictionary<int,Division>[15];	// MAINMODE_TYPE.MAX
	private Dictionary<int, Division>.Enumerator		m_itDivision;
	private MAINMODE_TYPE								m_eCurIteratorMainMode;
	public enum eCareerType
	{
		BEGINNER = 1,
		JUNIOR,
		AMATEUR,
		SEMIPRO,
		PRO,
		MAX, //사용안함
	}
	// 토너먼트 정보
	private Dictionary<int, Tournament>					m_dicTournament						=	new Dictionary<int, Tournament>();
	public	TournamentManager							m_kTournamentManager				=	new TournamentManager();	

	//.................................................................................................
	public bool Parse(string strDivisionFile)
	{
		// Each Division_Info element becomes a Division. A failed parse or a repeated ID is logged
		// and skipped, and the method returns true even when every element was rejected.
		XMLDoc xmlDoc = new XMLDoc(strDivisionFile);
		XmlNodeList itNodes = xmlDoc.SelectNodes("/db/Division_Set/Division_Info");
		
		foreach (XmlNode kNode in itNodes)
		{
			XmlElement elem = kNode as XmlElement;

			Division div = new Division();
			if (div.Parse(elem))
			{
				if(!m_dicDivision.ContainsKey(div.ID))
					m_dicDivision.Add(div.ID, div);
				else
				{
					Debug.LogError("Duplicated Division["+div.ID+"]");
					continue;
				}

				// A division enters its mode dictionary only after the by-ID table accepts it, so
				// a duplicate ID never reaches the mode table.
				if(m_dicMainModeDivision[(int)div.m_eMainModeType] == null)
					m_dicMainModeDivision[(int)div.m_eMainModeType] = new Dictionary<int,Division>();
				m_dicMainModeDivision[(int)div.m_eMainModeType].Add(div.ID, div);
			}
			else
			{
				Debug.LogError("Invalid Division");
				continue;
			}
		}
		
		return true;
	}

	/// <summary>
	/// Registers the division only in the by-ID table, so GetDivision finds it but a per-mode walk
	/// does not.
	/// </summary>
	public bool AddDivision(Division kDivision)
	{
		if(m_dicDivision.ContainsKey(kDivision.ID) == true)
			return false;

		m_dicDivision.Add(kDivision.ID, kDivision);
		return true;
	}

	public Division GetWorldCareerDivision()
	{
		// Searches the CAREER dictionary through the shared cursor and returns the first division
		// flagged as world career. It returns null when no CAREER division was loaded or none is
		// flagged, and it leaves the cursor just past the match.
		m_eCurIteratorMainMode = MAINMODE_TYPE.CAREER;

		if(m_eCurIteratorMainMode == MAINMODE_TYPE.MAXMODE)
			m_itDivision = m_dicDivision.GetEnumerator();
		else
		{
			if(m_dicMainModeDivision[(int)m_eCurIteratorMainMode] == null)
				return null;
			m_itDivision = m_dicMainModeDivision[(int)m_eCurIteratorMainMode].GetEnumerator();
		}

		while(m_itDivision.MoveNext())
		{
			if(m_itDivision.Current.Value == null)
				continue;
			if(m_itDivision.Current.Value.isWorldCareerDivision)
			{
				return m_itDivision.Current.Value;
			}
		}

		return null;

	}
	public Division GetFirstDivision(MAINMODE_TYPE eType)
	{
		m_eCurIteratorMainMode = eType;

		// MAXMODE walks the by-ID table and any other mode walks its own dictionary. A mode with
		// no loaded divisions returns null without moving the cursor.
		if(m_eCurIteratorMainMode == MAINMODE_TYPE.MAXMODE)
			m_itDivision = m_dicDivision.GetEnumerator();
		else
		{
			if(m_dicMainModeDivision[(int)m_eCurIteratorMainMode] == null)
				return null;
			m_itDivision = m_dicMainModeDivision[(int)m_eCurIteratorMainMode].GetEnumerator();
		}

		if(m_itDivision.MoveNext())
			return m_itDivision.Current.Value;

		return null;
	}
	public Division GetFirstDivision()
	{
		return GetFirstDivision(MAINMODE_TYPE.MAXMODE);
	}

	public Division GetNextDivision()
	{
		// After a MAXMODE start this returns null, so a walk over all divisions yields only the
		// division that GetFirstDivision returned.
		if(m_eCurIteratorMainMode == MAINMODE_TYPE.MAXMODE)
			return null;
		
		if(m_itDivision.MoveNext())
			return m_itDivision.Current.Value;
		return null;
	}

	public Division GetDivision(int iID)
	{
		if(m_dicDivision.ContainsKey(iID))
			return m_dicDivision[iID];
		return null;
	}
	
	public Division GetDivisionWithTournament(int TournamentID)
	{	
		// Resumes the shared cursor where the last walk left it rather than restarting it. Only
		// divisions not yet visited are searched, and the cursor ends just past the match or at
		// the end.
		while(m_itDivision.MoveNext())
		{
			if(m_itDivision.Current.Value == null)
				continue;
			if(m_itDivision.Current.Value.GetTournament(TournamentID) != null)
			{
				return m_itDivision.Current.Value;
			}
		}

		return null;
	}
	
	public bool AddTournament(int iDivision, Tournament kTournament)
	{
		if(iDivision == 2000)
			Debug.Log("GD");
		// An unknown division ID returns false and stores nothing. A known ID always gets the
		// tournament, while the ID table keeps the first tournament seen for each ID.
		Division div = GetDivision(iDivision);
		if(div == null)
			return false;

			
		div.AddTournament(kTournament);
			
		if(m_dicTournament.ContainsKey(kTournament.ID) == false)
			m_dicTournament.Add(kTournament.ID, kTournament);

		return true;
	}

	public Tournament GetTournament(int iID)
	{	
		if(m_dicTournament.ContainsKey(iID) == false)
		{
			Singleton<LogMgrEX>.Instance.AddLog("OnStartGame) GetTournament - m_dicTournament is not existed ( " + iID.ToString() + " )", "MULTI");		
			return null;
		}
		return m_dicTournament[iID];
	}

	public Tournament GetUpgradeTournament(eCHAR_GRADE grade)
	{
		int iTournamentID = 0;
		// Picks the first GRADE_PROMOTION_CLEAR_GOLF reward quest whose reward count equals the
		// grade's int value. With no match the ID stays 0 and GetTournament(0) decides the result.
		foreach (QuestData kQuest in QuestManager.Instance.GetRewardQuestList(eREWARD_TYPE.GRADE_PROMOTION_CLEAR_GOLF, false))
		{
			if(kQuest._rewardCount == (int)grade)
			{
				iTournamentID = kQuest.mTournamentIdx;
				break;
			}
		}

		return GetTournament(iTournamentID);
	}

	public Division GetFirstGradeDivision(byte grade)
	{
		// Walks in by-ID insertion order and takes the first division without a grade check. It
		// returns the division just before the first later one whose join condition excludes the
		// grade, so with order A, B, C where only C excludes it, the result is B. If none excludes
		// it, the last division is returned.
		Dictionary<int, Division>.Enumerator itr = m_dicDivision.GetEnumerator();
		itr.MoveNext();

		Division temp = itr.Current.Value;

		while(itr.MoveNext())
		{
			if(!itr.Current.Value.m_JoinCondition.IsIncludeGrade((eCHAR_GRADE)grade))
				return temp;
			temp = itr.Current.Value;
		}

		return temp;
	}
	
	public List<Division> GetCareerDivisionList() {
		int level = RoomManager.Instance.MyPlayer.m_MyInfo.level;
		eCHAR_GRADE grade = (eCHAR_GRADE)RoomManager.Instance.MyPlayer.m_MyInfo.grade;
		MAINMODE_TYPE eType = MAINMODE_TYPE.CAREER;
		
		List<Division> divisonList = new List<Division>();
		
		for(Division div = DivisionManager.Instance.GetFirstDivision(eType); div != null; div = DivisionManager.Instance.GetNextDivision())
		{
			//table상 체크인 한 것만 리스팅 해준다.
			if(!div.m_bActive)
				continue;
			//월드 커리어는 조건을 만족해야한다.
			if(eType == MAINMODE_TYPE.WORLD_CAREER)
				if(div.m_JoinCondition.IsEnable(level, grade) != JoinCondition.eConditionError.eConditionError_NONE)
					continue;
			
			divisonList.Add(div);
		}		
		
		return divisonList;
	}
	
	public bool CheckMaxStar(Division div)
	{
		int CurrentStar, MAXStar;
		GetCurrentDivisionStar(div, out CurrentStar, out MAXStar);		
		if(CurrentStar < MAXStar)
			return false;

		return true;
	}

	/// <summary>
	/// 디비전의 현재 별 / 별만컴플리트 시 최대 별 계산 함수
	/// </summary>
	/// <param name="div">Div.</param>
	public void GetCurrentDivisionStar(Division div, out int CurrentStar, out int MAXStar)
	{
		//출력 될 토너먼트들 
		List<Tournament> listTournament = new List<Tournament>();
		
		// Only tournaments that are not special-membership and pass their join condition are
		// counted, and each is worth at most 3 stars; for example, 4 such tournaments give MAXStar
		// 12.
		listTournament = m_kTournamentManager.GetTournamentList(div.ID).FindAll(rx=>!rx.m_bSpecialMembershipTournament && rx.CheckJoinCondition());
		MAXStar = listTournament.Count*3;
		CurrentStar = 0;
		// 디비전에 해당하는 토너먼트를 루프 튼다..
		for(int i = 0; i < listTournament.Count; i++)
		{
			// "프로의 전당" 또는 조건이 맞지 않으면 건너뜀
			if(listTournament[i].m_bSpecialMembershipTournament)
				continue;
			if(!listTournament[i].CheckJoinCondition())
				continue;

			List<QuestData> QuestDataList = QuestManager.Instance.GetQuestList(listTournament[i].ID, 0);
			if(QuestDataList.Count > 0)
			{
				// 데이터에서 가져온
				int CurrentTournamentStar = 0;
				
				// Adds the star counts of cleared quests only, then caps the total at 3 per
				// tournament, so cleared quests worth 2 and 2 count as 3.
				for(int j = 0; j < QuestDataList.Count; j++)
				{
					if(QuestDataList[j]._clearQuestConfirm)
					{
						CurrentTournamentStar += QuestDataList[j]._starCount;
					}
				}
				if(CurrentTournamentStar > 3)
					CurrentTournamentStar = 3;

				CurrentStar += CurrentTournamentStar;
			}
		}	

		if(CurrentStar > MAXStar)
			CurrentStar = MAXStar;
	}

	public bool IsDivisionRewardItem()
	{
		// Returns true when any active CAREER division has quest-complete data whose quest is not
		// yet cleared and has every star earned. Divisions without that data are skipped.
		List<Division> divisionList = GetCareerDivisionList();

		for(int i=0; i<divisionList.Count; i++)
		{
			QuestCompleteData qData = DivisionManager.Instance.m_kTournamentManager.GetQuestComplteData(divisionList[i]);
			if(qData == null)
				continue;
			if(QuestManager.Instance.CheckQuestClear(qData.QuestID))
				continue;
			if(CheckMaxStar(divisionList[i]))
				return true;

		}
		return false;
	}
}
