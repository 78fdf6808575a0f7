/*
 * Stores the member lists of one record type, keyed by an integer week. SetData inserts or
 * replaces the list for a week. GetData returns that list or null, and CheckData turns that result
 * into a bool.
 */
using System.Collections.Generic;

public class HallOfFameRecordDataSet
{
	public NetMessage.eHALL_OF_RECORD m_eRecordType;

	public Dictionary<int, List<HallOfFameRecordMemberListdata>> m_dicRecordSet;

	public HallOfFameRecordDataSet()
	{
		m_dicRecordSet = new Dictionary<int, List<HallOfFameRecordMemberListdata>>();
		m_dicRecordSet.Clear();
	}

	/// <summary>
	/// Replaces any list already stored for the week. Passing null data stores null, so CheckData
	/// then reports false for that week.
	/// </summary>
	public void SetData(int week, List<HallOfFameRecordMemberListdata> data)
	{
		// The dictionary is a public field and may have been set to null from outside, so it is
		// rebuilt empty first.
		if (m_dicRecordSet == null)
		{
			m_dicRecordSet = new Dictionary<int, List<HallOfFameRecordMemberListdata>>();
			m_dicRecordSet.Clear();
		}
		if (m_dicRecordSet.ContainsKey(week))
		{
			m_dicRecordSet[week] = data;
		}
		else
		{
			m_dicRecordSet.Add(week, data);
		}
	}

	public bool CheckData(int week)
	{
		return !(GetData(week) == null);
	}

	/// <summary>
	/// Returns null both when the dictionary itself is null and when the week has no entry.
	/// </summary>
	public List<HallOfFameRecordMemberListdata> GetData(int week)
	{
		if (m_dicRecordSet == null)
		{
			return null;
		}
		if (m_dicRecordSet.ContainsKey(week))
		{
			return m_dicRecordSet[week];
		}
		return null;
	}
}
