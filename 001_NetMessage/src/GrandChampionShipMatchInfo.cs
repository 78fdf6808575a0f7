/*
 * Reads one match entry from an XML element: an index, a NORMAL or FINAL type, title texts, seven
 * time values given in minutes, and reward and fee indexes. Parse fills the fields in attribute
 * order and, on the first exception, logs it and returns false, so a failed parse can leave the
 * object partly updated. Integer attributes use Int32.Parse with the device culture, while time
 * attributes are read with the invariant culture.
 */
using System;
using UnityEngine;
using System.Xml;
using System.Globalization;
using gs;

public class GrandChampionShipMatchInfo
{
	public enum eMatchType
	{
		NORMAL = 0,
		FINAL = 1,
		/// <summary>
		/// MAX follows the last real type, so its value 2 equals the number of match types.
		/// </summary>
		MAX
	}

	private int m_MatchIndex = 0;
	private eMatchType m_MatchType = eMatchType.NORMAL;
	private string m_MatchTitle = string.Empty;
	private string m_MatchSubTitle = string.Empty;
	/// <summary>
	/// Every time value stays zero until Parse sets it from a count of minutes.
	/// </summary>
	private TimeSpan m_OpenTime = TimeSpan.Zero;
	private TimeSpan m_CloseTime = TimeSpan.Zero;
	private TimeSpan m_PlayTime = TimeSpan.Zero;
	private TimeSpan m_CleanTime = TimeSpan.Zero;
	private TimeSpan m_RewardTime = TimeSpan.Zero;
	private TimeSpan m_EntryPeriod = TimeSpan.Zero;
	private TimeSpan m_EntryTime = TimeSpan.Zero;
	private int m_RewardIndex = 0;
	private int m_FeeIndex = 0;

	public int MatchIndex
	{
		get { return this.m_MatchIndex; }
	}
	public eMatchType MatchType
	{
		get { return this.m_MatchType; }
	}
	public string MatchTitle
	{
		get { return this.m_MatchTitle; }
	}
	public string MatchSubTitle
	{
		get { return this.m_MatchSubTitle; }
	}
	public TimeSpan OpenTime
	{
		get { return this.m_OpenTime; }
	}
	public TimeSpan CloseTime
	{
		get { return this.m_CloseTime; }
	}
	public TimeSpan PlayTime
	{
		get { return this.m_PlayTime; }
	}
	public TimeSpan CleanTime
	{
		get { return this.m_CleanTime; }
	}
	public TimeSpan RewardTime
	{
		get { return this.m_RewardTime; }
	}
	public TimeSpan EntryPeriod
	{
		get { return this.m_EntryPeriod; }
	}
	public TimeSpan EntryTime
	{
		get { return this.m_EntryTime; }
	}
	public int RewardIndex
	{
		get { return this.m_RewardIndex; }
	}
	public int FeeIndex
	{
		get { return this.m_FeeIndex; }
	}

	#region iPhoneXML Parsing
	public bool Parse(XmlElement element)
	{
		string strData = string.Empty;
		try
		{
			strData = element.GetAttribute("Match_Index");
			this.m_MatchIndex = Int32.Parse(strData);

			strData = element.GetAttribute("Match_Type");
			// The text is upper-cased before the enum lookup, so "final" is passed as "FINAL", the
			// spelling of the enum member.
			XMLUtil.StringToEnum(strData.ToUpper(), ref this.m_MatchType);

			strData = element.GetAttribute("Match_Title");
			// Titles are kept as raw attribute text; a missing attribute yields an empty string
			// rather than an error.
			this.m_MatchTitle = element.GetAttribute("Match_Title");

			strData = element.GetAttribute("Match_Subtitle");
			this.m_MatchSubTitle = element.GetAttribute("Match_Subtitle");

			strData = element.GetAttribute("Open_time");
			// Minutes may be fractional: "90.5" becomes 1 hour 30 minutes 30 seconds. Double.Parse
			// reads a dot as the decimal separator whatever the device culture.
			this.m_OpenTime = TimeSpan.FromMinutes(Double.Parse(strData, CultureInfo.InvariantCulture));

			strData = element.GetAttribute("Close_time");
			// Each time value must be present and numeric: an empty string, or minutes beyond
			// TimeSpan's range, throws and fails the whole parse.
			this.m_CloseTime = TimeSpan.FromMinutes(Double.Parse(strData, CultureInfo.InvariantCulture));

			strData = element.GetAttribute("Play_time");
			this.m_PlayTime = TimeSpan.FromMinutes(Double.Parse(strData, CultureInfo.InvariantCulture));

			strData = element.GetAttribute("Clean_time");
			this.m_CleanTime = TimeSpan.FromMinutes(Double.Parse(strData, CultureInfo.InvariantCulture));

			strData = element.GetAttribute("Reward_time");
			this.m_RewardTime = TimeSpan.FromMinutes(Double.Parse(strData, CultureInfo.InvariantCulture));

			strData = element.GetAttribute("Reward_time");
			this.m_RewardTime = TimeSpan.FromMinutes(Double.Parse(strData, CultureInfo.InvariantCulture));

			strData = element.GetAttribute("Entry_Period");
			this.m_EntryPeriod = TimeSpan.FromMinutes(Double.Parse(strData, CultureInfo.InvariantCulture));

			strData = element.GetAttribute("Entry_time");
			this.m_EntryTime = TimeSpan.FromMinutes(Double.Parse(strData, CultureInfo.InvariantCulture));

			strData = element.GetAttribute("Reward_Index");
			// A missing or non-integer index throws and fails the parse, as the time values do.
			this.m_RewardIndex = Int32.Parse(strData);

			strData = element.GetAttribute("Fee_Index");
			this.m_FeeIndex = Int32.Parse(strData);
		}
		catch (Exception e)
		{
			Singleton<LogManager>.Instance.LogError("GrandChampionShipMatchInfo Exception : " + e);
			return false;
		}

		return true;
	}
	#endregion
}
