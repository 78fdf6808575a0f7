using System.Collections.Generic;
using NetMessage;

/// <summary>
/// What the result board shows of the round just played, built from ResultData and the round's
/// history: course, holes played and their scores, totals, place, the player's shot counts and
/// the player's own name, grade and flag.
/// </summary>
public class ResultViewData : Singleton<ResultViewData>
{
	/// <summary>
	/// One hole of the round: its score (against par, or a match result), whether the AI played
	/// it, and whether the player won it.
	/// </summary>
	public class HoleScoreData
	{
		public int score;
		public int iAiPlay;
		public bool win;
	}

	public Tournament mTour = null;
	public int CourseIndex = 0;
	public int HoleCount = 0;
	public int StartHole = 1;
	public string mTeeNumber = string.Empty;
	public List<bool> UseHole = new List<bool>();
	public HoleScoreData[] HoleScore = new HoleScoreData[gs.CConst.MAX_HOLE_COUNT];

	public int TotalScore = 0;
	public float PlayPoint = 0f;
	public int UserRank = 0;
	public int mRank = 0;
	public string PVPResult = string.Empty;
	public eSLOT_TEAM team = eSLOT_TEAM.NON_SLOT;
	public eHOLE_RESULT teamresult = eHOLE_RESULT.DRAW;

	public string CharNick = string.Empty;
	public string NationMark = string.Empty;
	public int UserGrade = 0;

	public string Fairways = string.Empty;
	public string Greens = string.Empty;
	public string Putts = string.Empty;
	public string PerfectShot = string.Empty;
	public string NiceShot = string.Empty;
	public int ParOn_sum = 0;
	public int Par3Hole = 0;

	public void Init()
	{
		ResultData result = Singleton<ResultData>.Instance;
		GameHistoryManager history = Singleton<GameHistoryManager>.Instance;
		NetMyPlayer myPlayer = Singleton<RoomManager>.Instance.MyPlayer;
		sGAME_NOT_GAME_RESULT msg = result.kResultData;

		mTour = Singleton<DivisionManager>.Instance.GetTournament(msg.tournamentId);
		CourseIndex = (mTour != null && mTour.m_kCourse != null) ? mTour.m_kCourse.m_nCourseIndex : 0;
		mTeeNumber = (msg.teeIndex + 1).ToString();

		TotalScore = msg.data.totalScore;
		PlayPoint = msg.data.playPoint;
		UserRank = msg.data.rank;
		mRank = UserRank;
		teamresult = (eHOLE_RESULT)msg.result;
		PVPResult = Singleton<LocalizedMgr>.Instance.GetLocalText(teamresult == eHOLE_RESULT.WINNER ? "strkey_WIN" : (teamresult == eHOLE_RESULT.LOSE ? "strkey_LOSE" : "strkey_DRAW"));
		team = (eSLOT_TEAM)myPlayer.GetJoinInfo().team;

		CharNick = myPlayer.LoginID;
		NationMark = myPlayer.m_strNatinalCode;
		UserGrade = myPlayer.m_MyInfo.grade;

		// The holes of the round: those with a hole result; the round starts after its last hole.
		UseHole.Clear();
		HoleCount = 0;
		int fairways = 0, greens = 0, putts = 0;
		ParOn_sum = 0;
		Par3Hole = 0;
		for (int hole = 1; hole <= gs.CConst.MAX_HOLE_COUNT; hole++)
		{
			HoleScoreData data = new HoleScoreData();
			HoleScore[hole - 1] = data;
			if (msg.data.holeScores != null && hole - 1 < msg.data.holeScores.Length && msg.data.holeScores[hole - 1] != null)
			{
				data.score = msg.data.holeScores[hole - 1].score;
				data.iAiPlay = msg.data.holeScores[hole - 1].iAiPlay;
			}

			HoleResult holeResult = history.GetHoleResult(hole);
			HoleResultData myData = holeResult != null ? holeResult.FindDataByloginID(myPlayer.LoginID) : null;
			UseHole.Add(myData != null);
			if (myData == null)
				continue;

			HoleCount++;
			data.win = myData.holeResult == 1;
			int par = CCourseData.Instance.GetParNumberByCourseIndex(CourseIndex, hole);
			if (par == 3)
				Par3Hole++;

			HoleRecord record = history.m_sHoleRecords[hole - 1];
			if (record != null)
			{
				fairways += record.m_bFairwayOn ? 1 : 0;
				greens += record.m_bGreenOn ? 1 : 0;
				putts += record.m_nPuttingCount;
				// On the green in regulation: in two strokes fewer than par.
				if (record.m_bGreenOn && myData.shot - record.m_nPuttingCount <= par - 2)
					ParOn_sum++;
			}
		}
		StartHole = history.GetNextHole(history.LastHoleIndex);

		Fairways = fairways.ToString();
		Greens = greens.ToString();
		Putts = putts.ToString();
		PerfectShot = history.m_sGameRecord.perfectShotCnt.ToString();
		NiceShot = history.m_sGameRecord.niceShotCnt.ToString();
	}

	/// <summary>
	/// A tip for a player of the given level.
	/// </summary>
	public string GetTipForLevel(int level)
	{
		return Singleton<LoadingTipMgr>.Instance.GetLoadingTipText();
	}
}
