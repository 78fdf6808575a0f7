using UnityEngine;

namespace gs
{
	/// <summary>
	/// This order differs from the other reward enums (HEART is 3 here, 2 in gambling), so never
	/// cast between them.
	/// </summary>
	public enum GUILDMATCH_REWARD_TYPE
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
		REWARD_TYPE_EMBLEM = 9,
		REWARD_TYPE_ITEM = 10,
		REWARD_TYPE_MAX = 11,
		// the guild match screens draw a star for it
		REWARD_TYPE_NONE = REWARD_TYPE_STAR,
	};
}
