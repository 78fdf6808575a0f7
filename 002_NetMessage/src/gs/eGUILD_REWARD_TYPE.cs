namespace gs
{
	/// <summary>
	/// NONE is -1, so 0 still means star; MAX follows EXP and equals 11, the count of real reward
	/// types.
	/// </summary>
	public enum eGUILD_REWARD_TYPE
	{
		REWARD_TYPE_NONE    = -1,
		REWARD_TYPE_STAR    = 0,		// 별
		REWARD_TYPE_GP		  = 1,		// 돈
		REWARD_TYPE_CHIP    = 2,		// 칩
		REWARD_TYPE_HEART   = 3,		// 하트
		REWARD_TYPE_FASHION = 4,		// 패션
		REWARD_TYPE_USE     = 5,		// one time 아이템
		REWARD_TYPE_ETC     = 6,		// 기타(휘장,브라운,소울, 클럽)
		REWARD_TYPE_PACKAGE = 7,		// 패키지(뽑기)
		REWARD_TYPE_TROPHY  = 8,		// 트로피
		REWARD_TYPE_ITEM    = 9,		// 아이템
		REWARD_TYPE_EXP     = 10,		// EXP
		REWARD_TYPE_MAX,
		MILEAGE,
		GIGACASH,
		CHARACTER_CARD,
		EMPTY,
		COACH,
		GUILD_LEVEL,
		NONE = REWARD_TYPE_NONE,
		CASH = REWARD_TYPE_STAR,
		GOLD = REWARD_TYPE_GP,
		TROPHY = REWARD_TYPE_TROPHY,
		ITEM = REWARD_TYPE_ITEM,
	}
}
