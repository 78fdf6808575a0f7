namespace gamef
{
	/// <summary>
	/// Build switches: a development test build shows the test rows of the beginner bonus.
	/// </summary>
	public static class Define_f
	{
		public const bool IS_GAME_DEVELOP_TEST = false;
	}
}
