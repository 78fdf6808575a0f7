/*
 * Enums for the PvP tournament: play states, bracket grades and reward kinds, each ending in a MAX
 * count.
 */
using UnityEngine;

namespace gs
{
	public enum PVPTOURNAMENT_PLAY_STATE
	{
		PLAY_STATE_NONE = 0,
		PLAY_STATE_SELECTMODE = 1,
		PLAY_STATE_GAMEFINISH = 2,
		PLAY_STATE_MAINMODE = 3,
		PLAY_STATE_MAX = 4,

		/// <summary>
		/// Alias of PLAY_STATE_NONE with value 0, so a switch cannot list both names.
		/// </summary>
		PVPTOURNAMENT_PLAY_STATE_NONE = PLAY_STATE_NONE,
	}

	public enum PVPTOURNAMENT_GRADE
	{
		/// <summary>
		/// Grades count down from champion at 0, so a larger value names a wider bracket; for
		/// example, 256 is 8.
		/// </summary>
		PVPTOURNAMENT_GRADE_CHAMP = 0,
		PVPTOURNAMENT_GRADE_FINAL = 1,
		PVPTOURNAMENT_GRADE_SEMI_FINAL = 2,
		PVPTOURNAMENT_GRADE_QUAR_FINAL = 3,
		PVPTOURNAMENT_GRADE_16 = 4,
		PVPTOURNAMENT_GRADE_32 = 5,
		PVPTOURNAMENT_GRADE_64 = 6,
		PVPTOURNAMENT_GRADE_128 = 7,
		PVPTOURNAMENT_GRADE_256 = 8,
		PVPTOURNAMENT_GRADE_MAX = 9,
	};

	public enum PVPTOURNAMENT_REWARD_TYPE
	{
		REWARD_TYPE_SP = 0,
		REWARD_TYPE_GP = 1,
		REWARD_TYPE_CHIP = 2,
		REWARD_TYPE_HEART = 3,
		REWARD_TYPE_FASHION = 4,
		REWARD_TYPE_USE = 5,
		REWARD_TYPE_ETC = 6,
		REWARD_TYPE_PACKAGE = 7,
		REWARD_TYPE_ITEM = 8,
		REWARD_TYPE_TROPHY = 9,
		REWARD_TYPE_MAX = 10,

		// the cash reward, slot 0
		REWARD_TYPE_CASH = REWARD_TYPE_SP,
	};
}
