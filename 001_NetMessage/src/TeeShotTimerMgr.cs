using System.Xml;
using System.Globalization;

/// <summary>
/// The tee shot timer of GAMEDATA/TeeShotTimerScript: how long a tee shot may take and how long
/// after the tee-off the countdown appears.
/// </summary>
public class TeeShotTimerMgr : Singleton<TeeShotTimerMgr>
{
	private TeeShotTimerData m_Data = null;

	// Seconds between the tee-off and the countdown's appearance.
	public float DelayTime = 0f;

	public TeeShotTimerMgr()
	{
		Parse("GAMEDATA/TeeShotTimerScript");
	}

	public void Parse(string strFile)
	{
		XMLDoc doc = new XMLDoc(strFile);
		if (doc.FileNotFount)
			return;

		foreach (XmlNode xn in doc.SelectNodes("/db/TeeShotTimer_Set/TeeShotTimer_Info"))
		{
			TeeShotTimerData data = new TeeShotTimerData();
			if (data.Parse(xn))
			{
				m_Data = data;
				float.TryParse((xn as XmlElement).GetAttribute("Delay"), NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out DelayTime);
			}
		}
	}

	public TeeShotTimerData GetData()
	{
		return m_Data;
	}
}
