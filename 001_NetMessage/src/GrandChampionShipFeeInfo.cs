/*
 * Reads one fee entry from an XML element: an index plus Entry_Count parallel slots, each holding
 * a reward type, value and count. Parse sizes the three arrays from Entry_Count, then reads the
 * numbered attributes for each slot. Any exception is logged and turns into false, leaving earlier
 * fields and partly filled arrays in place.
 */
using System;
using UnityEngine;
using System.Xml;
using gs;

public class GrandChampionShipFeeInfo
{
	//--------------------------------------------------------------------------------
	//보상 정보 입니다
	//--------------------------------------------------------------------------------
	#region 보상 정보 입니다
	private int m_nFeeIndex = 0;
	private int m_nEntryCount = 0;
	private eREWARD_TYPE[] m_FeeType;
	private int[] m_nFeeValue;
	private int[] m_nFeeCount;

	public int FeeIndex { get { return this.m_nFeeIndex; } }
	public int EntryCount { get { return this.m_nEntryCount; } }
	public eREWARD_TYPE[] FeeType { get { return m_FeeType; } }
	public int[] FeeValue { get { return this.m_nFeeValue; } }
	public int[] FeeCount { get { return this.m_nFeeCount; } }

	#endregion

	#region iPhoneXML Parsing
	public bool Parse(XmlElement element)
	{
		string strData = string.Empty;
		try
		{
			strData = element.GetAttribute("Fee_Index");
			this.m_nFeeIndex = Int32.Parse(strData);

			strData = element.GetAttribute("Entry_Count");
			this.m_nEntryCount = Int32.Parse(strData);

			// Fresh arrays replace any from an earlier Parse; a negative count makes the
			// allocation throw, which the catch turns into false.
			m_FeeType = new eREWARD_TYPE[m_nEntryCount];
			m_nFeeValue = new Int32[m_nEntryCount];
			m_nFeeCount = new Int32[m_nEntryCount];

			for (int i = 0; i < m_nEntryCount; i++)
			{
				// Attribute suffixes start at 1, so with Entry_Count 2 the loop reads Fee_Type_1
				// into slot 0 and Fee_Type_2 into slot 1.
				strData = element.GetAttribute(string.Format("Fee_Type_{0}", (i + 1)));
				if (strData.ToUpper().CompareTo("NONE") != 0)
				{
					XMLUtil.StringToEnum(string.Format("REWARD_{0}", strData.ToUpper()), ref this.m_FeeType[i]);
				}
				else
				{
					this.m_FeeType[i] = eREWARD_TYPE.REWARD_NONE;
				}

				strData = element.GetAttribute(string.Format("Fee_Value_{0}", (i + 1)));
				// This test is case-sensitive, unlike the type check: only upper-case NONE gives
				// 0, and a missing attribute's empty string reaches Int32.Parse and throws.
				if (strData.CompareTo("NONE") != 0)
				{
					this.m_nFeeValue[i] = Int32.Parse(strData);
				}
				else
				{
					this.m_nFeeValue[i] = 0;
				}

				strData = element.GetAttribute(string.Format("Fee_Count_{0}", (i + 1)));
				if (strData.CompareTo("NONE") != 0)
				{
					this.m_nFeeCount[i] = Int32.Parse(strData);
				}
				else
				{
					this.m_nFeeCount[i] = 0;
				}
			}
		}
		catch (Exception e)
		{
			Singleton<LogManager>.Instance.LogError("GrandChampionShipFeeInfo Exception : " + e);
			return false;
		}

		return true;
	}
	#endregion
}
