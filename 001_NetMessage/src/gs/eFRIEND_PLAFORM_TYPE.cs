namespace gs
{
	/// <summary>
	/// The platform whose friends the invite list shows: the game's own friends or Facebook
	/// friends.
	/// </summary>
	public enum eFRIEND_PLAFORM_TYPE
	{
		GENERAL_FRIEND,
		FACEBOOK_FRIEND,
		BASIC = GENERAL_FRIEND,
		FACEBOOK = FACEBOOK_FRIEND,
	}
}
