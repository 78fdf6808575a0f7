/*
 * Reads the channel rows of GAMEDATA/SMSScript once, when the singleton is built, and answers
 * whether a channel is offered.
 */
using System;
using System.Collections.Generic;
using System.Xml;

/// <summary>
/// The channels the friend invite list offers, from GAMEDATA/SMSScript; a channel with no row is
/// not offered.
/// </summary>
public class SMSScriptMgr : Singleton<SMSScriptMgr>
{
	private List<SMSOnOffInfo> m_listOnOffInfo = new List<SMSOnOffInfo>();

	public SMSScriptMgr()
	{
		Parse("GAMEDATA/SMSScript");
	}

	public bool Parse(string strFile)
	{
		XMLDoc xml = new XMLDoc(strFile, false);
		if (xml.FileNotFount)
			return false;

		try
		{
			// Emptied first so that a second Parse replaces the rows instead of adding to them.
			m_listOnOffInfo.Clear();
			foreach (XmlNode xn in xml.SelectNodes("/db/SMS_OnOff_Set/SMS_OnOff_Info"))
			{
				SMSOnOffInfo info = new SMSOnOffInfo();
				// The type name is matched ignoring case, so "kakao" gives KAKAO; an unknown name
				// or a missing attribute throws and lands in the catch below.
				info.mType = (SMSOnOffInfo.OnOffType)Enum.Parse(typeof(SMSOnOffInfo.OnOffType), xn.Attributes["Type"].Value, true);
				info.mActive = bool.Parse(xn.Attributes["Active"].Value);
				m_listOnOffInfo.Add(info);
			}
		}
		catch (Exception e)
		{
			Singleton<LogManager>.Instance.LogError("SMSScript Parse Exception : " + e);
			return false;
		}
		return true;
	}

	public bool IsActive(SMSOnOffInfo.OnOffType type)
	{
		// With duplicate rows the first one decides; with no row the channel counts as off.
		SMSOnOffInfo info = m_listOnOffInfo.Find(rx => rx.mType == type);
		return info != null && info.mActive;
	}
}
