namespace gs {
	/// <summary>
	/// STAR is 1 and the members after it take 2 through 5, so inserting a member shifts every
	/// value sent to the server.
	/// </summary>
	public enum eFEE_TYPE {		// 요구사항이 되는 비용
		FEE_NONE = 0,
		FEE_STAR = 1,
		FEE_GP,

		FEE_HEART,				// 하트 (인앱구매 전용, 게임에서 사용하지 못함)
		FEE_COIN,				// 코인
		FEE_ITEM,				// 아이템 (아이템 오픈 이벤트)
		//-----------------------------
		FEE_MAX,
		eFEE_TYPE_STAR = FEE_STAR, eFEE_TYPE_GP = FEE_GP, eFEE_TYPE_HEART = FEE_HEART,
	};
};
