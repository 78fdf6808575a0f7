/// <summary>
/// Kinds shared by the enchant screen's buttons: what is enchanted, which pay button, and where the
/// enchant is.
/// </summary>
public class EnchantStruct
{
	public enum ENCHANT_TYPE
	{
		ENCHANT_TYPE_CLUB,
		ENCHANT_TYPE_GOLFBAG,
		ENCHANT_TYPE_COVER,
		ENCHANT_TYPE_FASHION,
	}

	/// <summary>
	/// The pay buttons, numbered from 1 (NOTID is no button): GP, then two cash buttons, for clubs
	/// and for fashion.
	/// </summary>
	public enum ENCHANT_BTN_ID
	{
		ENCHANT_BTN_NOTID,
		ENCHANT_BTN_CLUB_GP,
		ENCHANT_BTN_CLUB_CASH1,
		ENCHANT_BTN_CLUB_CASH2,
		ENCHANT_BTN_FASHION_GP,
		ENCHANT_BTN_FASHION_CASH1,
		ENCHANT_BTN_FASHION_CASH2,
	}

	public enum ENCHANT_STATE
	{
		ENCHANT_STATE_NOT,
		ENCHANT_STATE_PROGRESS,
		ENCHANT_STATE_RESULT,
	}
}
