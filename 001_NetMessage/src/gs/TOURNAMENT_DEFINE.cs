/*
 * Tournament enums for play states, grade results, reward and fee kinds, trophy filters and ad
 * types.
 */
using UnityEngine;

namespace gs
{
	public enum TOUR_PLAY_STATE
	{
		PLAY_STATE_NONE = 0,
		PLAY_STATE_SELECTMODE = 1,
		PLAY_STATE_GAMEFINISH = 2,
		PLAY_STATE_MAINMODE = 3,
		/// <summary>
		/// PVPTOURNAMENT_PLAY_STATE has no such state, so MAX here is 5, not 4.
		/// </summary>
		PLAY_STATE_JUST_DATA_UPDATE = 4,
		PLAY_STATE_MAX = 5,
	}

	public enum TOUR_GRADE_RESULT
	{
		GRADE_RESULT_UP = 0,
		GRADE_RESULT_STAY = 1,
		GRADE_RESULT_DOWN = 2,
		GRADE_RESULT_COUNT = 3,
	};

	public enum TOUR_REWARD_TYPE
	{
		REWARD_TYPE_STAR = 0,
		REWARD_TYPE_GP = 1,
		REWARD_TYPE_CHIP = 2,
		REWARD_TYPE_HEART = 3,
		REWARD_TYPE_FASHION = 4,
		REWARD_TYPE_USE = 5,
		REWARD_TYPE_ETC = 6,
		REWARD_TYPE_PACKAGE = 7,
		REWARD_TYPE_TROPHY = 8,
		/// <summary>
		/// NONE below reuses this 9, so an array sized by MAX has no slot for NONE.
		/// </summary>
		REWARD_TYPE_MAX = 9,

		// no reward in the slot
		REWARD_TYPE_NONE = REWARD_TYPE_MAX,
	};

	public enum TOUR_FEE_TYPE
	{
		/// <summary>
		/// Unlike the reward enum, STAR here is 2, not 0.
		/// </summary>
		FEE_TYPE_ITEM = 0,
		FEE_TYPE_GP = 1,
		FEE_TYPE_STAR = 2,
		FEE_TYPE_CHIP = 3,
		FEE_TYPE_HEART = 4,
		FEE_TYPE_MAX = 5,
	}

	public enum TROPHY_LIST_FILTER
	{
		TROPHY_LIST_FILTER_ALL = 0,
		TROPHY_LIST_FILTER_HAVE = 1,
		TROPHY_LIST_FILTER_GETABLE = 2,
		TROPHY_LIST_FILTER_COUNT = 3,
	};

	public enum TOUR_AD_TYPE
	{
		TOUR_AD_PROMOTION = 0,
		TOUR_AD_CAREEREVENT = 1,
		TOUR_AD_VSMODE = 2,
		/// <summary>
		/// NONE is 3, inside the range below MAX.
		/// </summary>
		TOUR_AD_NONE = 3,
		TOUR_AD_MAX = 4,
	}
}
