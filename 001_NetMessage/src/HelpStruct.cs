/// <summary>
/// The help menus: one per game part that has help pages (the data's Menu, with the
/// eHELP_BTN_INDEX_ prefix); MAX stands for no help.
/// </summary>
public class HelpStruct
{
	public enum HELP_BTN_INDEX
	{
		eHELP_BTN_INDEX_PLAYRULE = 0,
		eHELP_BTN_INDEX_1VS1MATCH,
		eHELP_BTN_INDEX_WORLDCHAMPION,
		eHELP_BTN_INDEX_GRANDCHAMPION,
		eHELP_BTN_INDEX_GUILD,
		eHELP_BTN_INDEX_COMBINE,
		eHELP_BTN_INDEX_MEMBERSHIP,
		eHELP_BTN_INDEX_MILEAGE,
		eHELP_BTN_INDEX_MAX,
	}
}
