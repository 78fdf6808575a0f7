/// <summary>
/// Enchant levels as columns of the mix rate table: NA is level 0.
/// </summary>
public enum eENCHANT_LEVEL
{
	NA,
	plus1,
	plus2,
	plus3,
	plus4,
	plus5,
	plus6,
	plus7,
	plus8,
	plus9,
	plus10,
	End,
}
