namespace NetMessage
{
	/// <summary>
	/// Step of the intro tutorial; NONE before the language is chosen.
	/// </summary>
	public enum eINTROTUTORIAL_STATE
	{
		NONE = 0,
	}
}
