namespace NetMessage
{
	/// <summary>
	/// Hole score a celebration is played for.
	/// </summary>
	public enum eSCORE
	{
		SCORE_NONE = 0,
		SCORE_HOLEINONE = 1,
		SCORE_ALBATROSS = 2,
		SCORE_EAGLE = 3,
		SCORE_BIRDIE = 4,
		SCORE_PAR = 5,
	}
}
