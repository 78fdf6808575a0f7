namespace NetMessage
{
	/// <summary>
	/// Kind of daily login event running.
	/// </summary>
	public enum eDAILY_EVENT_TYPE
	{
		eDAILY_EVENT_NONE = 0,
		NORMAL = 1,
		NEWCOMER = 2,
	}
}
