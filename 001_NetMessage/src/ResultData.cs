using System.Collections.Generic;
using NetMessage;
using gs.Tournament;
using GAME_TYPE = gs.Tournament.GAME_TYPE;

/// <summary>
/// The round's result as the server gave it, for the result screens: the result message, the
/// game type, and the GP and exp the round earned (the first entry is the round's own, the last
/// the one the reward reel multiplies).
/// </summary>
public class ResultData : Singleton<ResultData>
{
	public sGAME_NOT_GAME_RESULT kResultData = null;
	public GAME_TYPE mGameType = 0;
	public List<int> mGPList = new List<int>();
	public List<int> mExpList = new List<int>();
	// The VIP exp bonus of the round, in percent.
	public int GameResultVIPValue = 0;
	// The exp of a single round (its answer carries it; a multiplayer result does not).
	public int mRoundExp = 0;
	// The memory check found a hacked single round (set when the result page is told).
	public bool m_bCheatUser = false;

	private bool m_bSingleGame = false;

	public void Init()
	{
		kResultData = null;
		mGameType = 0;
		mGPList.Clear();
		mExpList.Clear();
		GameResultVIPValue = 0;
		mRoundExp = 0;
	}

	public void SetGameResult(sGAME_NOT_GAME_RESULT msg)
	{
		Tournament tour = Singleton<DivisionManager>.Instance.GetTournament(msg.tournamentId);
		SetGameResult(msg, tour != null ? tour.m_eGameType : (GAME_TYPE)0);
	}

	public void SetGameResult(sGAME_NOT_GAME_RESULT msg, GAME_TYPE gameType)
	{
		kResultData = msg;
		mGameType = gameType;
		m_bSingleGame = Singleton<RoomManager>.Instance.IsSingleGame();

		mGPList.Clear();
		mGPList.Add(msg.data != null ? msg.data.baseGpCompensation : 0);
		mExpList.Clear();
		mExpList.Add(mRoundExp);
	}

	public bool IsSingleGame()
	{
		return m_bSingleGame;
	}

	public bool IsLongPuttingResult()
	{
		return mGameType == GAME_TYPE.LONG_PUTTING || IsTournament(t => t.IsLongputtingGame());
	}

	public bool IsNearPinResult()
	{
		return mGameType == GAME_TYPE.NEAR_PIN || IsTournament(t => t.IsNearPinGame());
	}

	/// <summary>
	/// A world career stage played under the long putting or near pin rule.
	/// </summary>
	public bool IsWorldCareerSpecialRule()
	{
		return IsTournament(t => t.IsWorldCareer()) && (IsLongPuttingResult() || IsNearPinResult());
	}

	public bool IsCheatUser()
	{
		return m_bCheatUser;
	}

	private bool IsTournament(System.Predicate<Tournament> match)
	{
		if (kResultData == null)
			return false;
		Tournament tour = Singleton<DivisionManager>.Instance.GetTournament(kResultData.tournamentId);
		return tour != null && match(tour);
	}
}
