namespace ChanceShop
{
	/// <summary>
	/// Currency spent on a chance roll; NONE is no cost.
	/// </summary>
	public enum eChanceCost
	{
		COIN,
		GP,
		SP,
		ITEM,
		HEART,
		HOLE,
		NONE,
		// the free VIP box and the fever draw (CostToType)
		VIP,
		FEVER
	}
}
