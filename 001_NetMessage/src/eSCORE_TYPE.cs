/// <summary>
/// What a special-rule score measures: a putt's time in milliseconds or the distance left to the
/// pin in centimetres.
/// </summary>
public enum eSCORE_TYPE
{
	TIME,
	DISTANCE,
}
