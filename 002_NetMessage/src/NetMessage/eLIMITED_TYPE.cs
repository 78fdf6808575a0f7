namespace NetMessage
{
	/// <summary>
	/// How a goods entry is limited.
	/// </summary>
	public enum eLIMITED_TYPE
	{
		LIMITED_NONE = 0,
	}
}
