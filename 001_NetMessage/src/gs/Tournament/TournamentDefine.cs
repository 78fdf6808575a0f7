using UnityEngine;


namespace gs.Tournament
{
	public enum GAME_TYPE
	{
		GAME_TYPE_SINGLE,
		GAME_TYPE_FRIEND,
		GAME_TYPE_MULTI,
		GAME_TYPE_FRIENDSINVITE,

		/// <summary>
		/// As in the shared lists, the _MAX entries count the entries above them and must stay
		/// last.
		/// </summary>
		GAME_TYPE_MAX,
	}

	public enum MAINMODE_TYPE
	{
		MAINMODE_CAREER,		//경력 Tab
		MAINMODE_CHALLENGE,		//대회 항목 Tab
		MAINMODE_FRIENDSINVITE,	//친구초대대회 Tab

		MAINMODE_MAX,
	}

	public enum RESET_TIME_TYPE
	{
		RESET_TIME_DAY,
		RESET_TIME_SUNDAY,
		RESET_TIME_WEDNESDAY,
		RESET_TIME_MONTHLY30TH,
		RESET_TIME_MONTHLY15TH,
		/// <summary>
		/// RESET_TIME_END sits before RESET_TIME_MAX, so RESET_TIME_MAX is 6 and counts it as a
		/// reset kind.
		/// </summary>
		RESET_TIME_END,
		RESET_TIME_MAX,
	}

	public enum REWARD_TIME_TYPE
	{
		REWARD_TIME_AFTER_TOURNAMENT,		// 토너먼트 끝나는 즉시 보상 지급
		REWARD_TIME_AFTER_PERIOD,			// 기간 이후 보상 지급

		REWARD_TIME_MAX,
	}

	public enum REWARD_TYPE
	{
		REWARD_TYPE_SCORE,	// 스코어
		REWARD_TYPE_RANK,	// 랭킹

		REWARD_TYPE_MAX,
	}

	public enum SCORECARD_SUBMIT_TYPE
	{
		SCORECARD_SUBMIT_FORCE,		// 강제
		SCORECARD_SUBMIT_OPTIONAL,	// 선택

		SCORECARD_SUBMIT_MAX,
	}
}
