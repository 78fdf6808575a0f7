/// <summary>
/// Constants shared with the server: the kinds of event bonus (EVENTBUFFINFO.buffType).
/// </summary>
public class ConstE
{
	public enum EventBonusType
	{
		PowerUp = 11,			// GP bonus
		HoleCounteUpdate = 15,	// EXP bonus
	}
}
