using System.Xml;

/// <summary>
/// The tee shot time limit: seconds the player has for a tee shot (0 turns the timer off).
/// </summary>
public class TeeShotTimerData
{
	public int mTime;

	public bool Parse(XmlNode xn)
	{
		XmlElement xe = xn as XmlElement;
		if (null == xe)
			return false;

		int.TryParse(xe.GetAttribute("Time"), out mTime);
		return true;
	}
}
