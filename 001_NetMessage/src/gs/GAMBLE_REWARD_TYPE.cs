/*
 * Gamble reward kinds, 0 to 4, with MAX as their count.
 */
using UnityEngine;

namespace gs
{
	public enum GAMBLE_REWARD_TYPE
	{
		GAMBLE_REWARD_TYPE_STAR = 0,
		GAMBLE_REWARD_TYPE_GP = 1,
		GAMBLE_REWARD_TYPE_HEART = 2,
		GAMBLE_REWARD_TYPE_CHIP = 3,
		GAMBLE_REWARD_TYPE_ITEM = 4,
		GAMBLE_REWARD_TYPE_MAX = 5,
		/// <summary>
		/// Equal to STAR, so one switch can't hold both.
		/// </summary>
		GAMBLE_REWARD_TYPE_CASH = GAMBLE_REWARD_TYPE_STAR,
	};
}
