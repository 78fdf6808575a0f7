namespace NetMessage
{
	/// <summary>
	/// The tutorial data kept for the intro tutorial: its mode and the point reached (the values
	/// UI_TutorialMainMenu deletes as 1 and 2).
	/// </summary>
	public enum TutorialDefine
	{
		eINTROTUTORIALMODE = 1,
		eINTROTUTORIALPOINT = 2,
	}
}
