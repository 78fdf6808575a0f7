/*
 * Holds the GP, experience and chip rewards for ranks 1 to 10, read from one XML element. Lookups
 * return 0 for any rank it does not hold.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using gs;

public class RoundPrize
{
	private string m_strID;

	private Dictionary<int, int> m_dicGpPrize = new Dictionary<int, int>();
	private Dictionary<int, int> m_dicExpPrize = new Dictionary<int, int>();
	private Dictionary<int, int> m_dicChipPrize = new Dictionary<int, int>();
	
	public string ID
	{
		get { return m_strID; }
		set { m_strID = value; }
	}

 	public virtual bool Parse(XmlElement kElement)
	{
		m_strID = kElement.GetAttribute("RoundPrize_Index").ToUpper();

		for (int i = 1; i <= 10; ++i)
		{
			int gpIndex = 0;
			int expIndex = 0;
			int chipIndex = 0;

			// A missing or non-numeric attribute leaves the out value at 0, so that rank's prize
			// becomes 0.
			int.TryParse(kElement.GetAttribute("gp_" + i.ToString()), out gpIndex);
			int.TryParse(kElement.GetAttribute("exp_" + i.ToString()), out expIndex);
			int.TryParse(kElement.GetAttribute("chip_" + i.ToString()), out chipIndex);

			// Add throws on an existing key, so Parse can run only once per instance.
			m_dicGpPrize.Add(i, gpIndex);
			m_dicExpPrize.Add(i, expIndex);
			m_dicChipPrize.Add(i, chipIndex);
		}

		return true;
	}

	public int GetGpPrize(int nRank)
	{
		if (m_dicGpPrize.ContainsKey(nRank))
			return m_dicGpPrize[nRank];

		return 0;
	}

	public int GetExpPrize(int nRank)
	{
		if (m_dicExpPrize.ContainsKey(nRank))
			return m_dicExpPrize[nRank];

		return 0;
	}

	public int GetChipPrize(int nRank)
	{
		if (m_dicChipPrize.ContainsKey(nRank))
			return m_dicChipPrize[nRank];

		return 0;
	}
}
