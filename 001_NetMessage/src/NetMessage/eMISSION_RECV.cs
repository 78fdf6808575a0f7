namespace NetMessage
{
	/// <summary>
	/// Reward state of a mission: 0 in progress, WAITING done but not received, 2 received.
	/// </summary>
	public enum eMISSION_RECV
	{
		WAITING = 1,
	}
}
