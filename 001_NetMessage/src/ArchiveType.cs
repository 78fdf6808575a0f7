using System;
using System.Xml;
using gs;

public class ArchiveType
{
	public int m_nTypeIndex;
	protected int m_nProgressCount;
	public ArchiveStruct.eArchiveType m_eType = ArchiveStruct.eArchiveType.eArchiveType_NONE;

	public ArchiveType()
	{
	}

	public virtual bool Parse(XmlElement kElement)
	{
		// A missing CountIndex attribute gives an empty string here, which Convert.ToInt32 rejects
		// with a FormatException.
		m_nTypeIndex = Convert.ToInt32(kElement.GetAttribute("CountIndex"));
		XMLUtil.StringToEnum<ArchiveStruct.eArchiveType>("e" + kElement.GetAttribute("Type"), ref m_eType);
		return true;
	}

	public virtual void CheckProgress(float fValue = 0f)
	{
	}

	public void AddProgressCount(int nCount = 1)
	{
		m_nProgressCount += nCount;
		OnChangeProgressCount();
	}

	/// <summary>
	/// Runs after every AddProgressCount call. It flags the manager's data as changed and rechecks
	/// clearing for this type.
	/// </summary>
	protected virtual void OnChangeProgressCount()
	{
		ArchiveManager.Instance.m_bChangData = true;
		ArchiveManager.Instance.CheckClear(m_eType);
	}

	public int GetProgressCount()
	{
		return m_nProgressCount;
	}

	public void SetProgressCount(int nCount)
	{
		// This does not raise OnChangeProgressCount, so neither the changed flag nor the clear
		// check is updated.
		m_nProgressCount = nCount;
	}

	public virtual void InitValue()
	{
	}

	public void AdjustCount(int count)
	{
		int progressCount = m_nProgressCount;

		// This only raises the count, one step at a time, so each step notifies. From 2 to 5 makes
		// three calls; a count at or below the current value does nothing.
		for (int i = progressCount; i < count; ++i)
			AddProgressCount();
	}
}
