/*
 * World rank enums for title kinds, play states, reward get and reward kinds, fees and bonus
 * kinds, several with aliases that share a value.
 */
using UnityEngine;

namespace gs
{
	public enum WORLDRANKP_TITLE_TYPE
	{
		TITLE_TYPE_MAIN = 0,
		TITLE_TYPE_EVENT = 1,
		TITLE_TYPE_MAX = 2,

		// the main world rank and the adventure (event) titles
		TITLE_TYPE_WORLDRANK = TITLE_TYPE_MAIN,
		TITLE_TYPE_ADVEN = TITLE_TYPE_EVENT,
	}

	public enum WORLDRANK_PLAY_STATE
	{
		PLAY_STATE_NONE = 0,
		PLAY_STATE_RESULT = 1,
		PLAY_STATE_SELECTMODE = 2,
		PLAY_STATE_GAMEFINISH = 3,
		PLAY_STATE_MAINMODE = 4,
		/// <summary>
		/// These states are numbered differently from the tournament enums: SELECTMODE is 2 here,
		/// after RESULT at 1.
		/// </summary>
		PLAY_STATE_ALRAM = 5,
		PLAY_STATE_MAX = 6,
	}

	public enum WORLDRANK_REWARD_GET_TYPE
	{
		REWARD_GET_TYPE_RANK = 0,
		REWARD_GET_TYPE_PERCENT = 1,
		REWARD_GET_TYPE_MANUAL = 2,
		REWARD_GET_TYPE_MAX = 3,
	}

	public enum WORLDRANK_REWARD_TYPE
	{
		REWARD_TYPE_STAR = 0,
		REWARD_TYPE_GP = 1,
		REWARD_TYPE_CHIP = 2,
		REWARD_TYPE_HEART = 3,
		REWARD_TYPE_FASHION = 4,
		REWARD_TYPE_USE = 5,
		REWARD_TYPE_ETC = 6,
		REWARD_TYPE_PACKAGE = 7,
		REWARD_TYPE_ITEM = 8,
		REWARD_TYPE_TROPHY = 9,
		/// <summary>
		/// MAX is 10, and the aliases below all equal 0, so Enum.ToString on 0 may return any of
		/// the four names.
		/// </summary>
		REWARD_TYPE_MAX = 10,

		// other names of the cash (star) reward, slot 0 of the reward icons
		REWARD_TYPE_MONEY = REWARD_TYPE_STAR,
		REWARD_TYPE_POINT = REWARD_TYPE_STAR,
		REWARD_TYPE_NONE = REWARD_TYPE_STAR,
	};

	public enum WORLDRANK_FEE_TYPE
	{
		/// <summary>
		/// Fee order differs from the reward order: STAR is 2 and GP is 3 here.
		/// </summary>
		FEE_TYPE_PR = 0,
		FEE_TYPE_ITEM = 1,
		FEE_TYPE_STAR = 2,
		FEE_TYPE_GP = 3,
		FEE_TYPE_HEART = 4,
		FEE_TYPE_MAX = 5,
	}

	public enum WORLDRANK_REWARD_BONUS_TYPE
	{
		REWARD_BONUS_TYPE_HOLEINONE = 0,
		REWARD_BONUS_TYPE_ALBATROSS = 1,
		REWARD_BONUS_TYPE_EAGLE = 2,
		REWARD_BONUS_TYPE_MAX = 3,

		/// <summary>
		/// Alias of HOLEINONE, with value 0.
		/// </summary>
		REWARD_BONUS_TYPE_HOLE = REWARD_BONUS_TYPE_HOLEINONE,
	};
}
