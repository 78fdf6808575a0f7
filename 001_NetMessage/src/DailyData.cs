using System.Collections.Generic;
using System.Xml;

/// <summary>
/// The daily bonus of one player grade: its reward of each day. A table row holds one day; rows of
/// the same grade are merged.
/// </summary>
public class DailyData
{
	public NetMessage.eCHAR_GRADE m_eGrade = NetMessage.eCHAR_GRADE.CHAR_GRADE_NONE;
	public bool m_bActive;
	public Dictionary<int, DailyRewardData> m_sRewardData = new Dictionary<int, DailyRewardData>();

	public void Decode(XmlElement kElement)
	{
		m_bActive = gs.XMLUtil.ParseBool(kElement.GetAttribute("ACTIVE"));
		gs.XMLUtil.StringToEnum<NetMessage.eCHAR_GRADE>(kElement.GetAttribute("GRADE"), ref m_eGrade);

		DailyRewardData kReward = new DailyRewardData();
		kReward.Decode(kElement);
		m_sRewardData.Add(kReward.m_nDailyDay, kReward);
	}

	/// <summary>
	/// Takes the days of another row of the grade; a day already held throws.
	/// </summary>
	public void MergeReward(DailyData other)
	{
		foreach (KeyValuePair<int, DailyRewardData> kvp in other.m_sRewardData)
		{
			m_sRewardData.Add(kvp.Key, kvp.Value);
		}
	}
}
