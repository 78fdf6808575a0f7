/// <summary>
/// One SMSScript row: whether inviting friends through a channel (text message, e-mail, Kakao) is
/// offered.
/// </summary>
public class SMSOnOffInfo
{
	public enum OnOffType
	{
		SMS,
		E_MAIL,
		KAKAO,
	}

	public OnOffType mType;
	public bool mActive;
}
