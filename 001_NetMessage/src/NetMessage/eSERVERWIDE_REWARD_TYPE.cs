namespace NetMessage
{
	/// <summary>
	/// Kind of reward a server-wide celebration gives.
	/// </summary>
	public enum eSERVERWIDE_REWARD_TYPE
	{
		eSERVERWIDE_REWARD_TYPE_GP = 0,
		eSERVERWIDE_REWARD_TYPE_DRINK = 1,
		eSERVERWIDE_REWARD_TYPE_STAR = 2,
	}
}
