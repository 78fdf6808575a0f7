/// <summary>
/// Enchant bonus kinds of the enchant data (Type, read as ENCHANT_OPTION_TYPE_ + Type).
/// </summary>
public enum ENCHANT_OPTION_TYPE
{
	ENCHANT_OPTION_TYPE_SAME_EQUIPMENT,

	SAME_EQUIPMENT = ENCHANT_OPTION_TYPE_SAME_EQUIPMENT,
}
