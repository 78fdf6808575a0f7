namespace gs
{
	/// <summary>
	/// Money type of a purchase answer: 0 GP, 1 SP (star), 2 coin.
	/// </summary>
	public enum ITEM_SELL_TYPE
	{
		GP = 0,
		SP = 1,
		COIN = 2,
	}
}
