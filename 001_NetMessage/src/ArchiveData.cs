/*
 * Describes one achievement read from an XML element, linking it to a progress counter, a reward
 * and the characters allowed to receive it. Parse fills the fields and must run before the other
 * methods. GetPercent and CheckClear compare the counter's progress with the clear count, and
 * CheckClear also reports to the achievement services when the manager flags changed data.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Xml;

public class ArchiveData
{
	public int m_nDataIndex;

	public string m_sTitle;
	public string m_sDesc1;
	public ArchiveType m_pCountInfo;
	public int m_nClearCount;
	public int m_nAP;
	public ArchiveStruct.eArchiveReward m_eRewardType = ArchiveStruct.eArchiveReward.eArchiveReward_NONE;
	public int m_nRewardValue;
	public int m_nRewardCount;
	public string m_strGameCenterKey;
	public bool m_bClear;

	private Dictionary<int, int> m_dicGetCharIndex = new Dictionary<int, int>();

	public bool Parse(XmlElement kElement)
	{
		bool bActive = gs.XMLUtil.ParseBool(kElement.GetAttribute("Active"));
		// An inactive element returns false before any field is set.
		if(!bActive)
			return false;

		// A missing or non-numeric attribute makes Convert.ToInt32 throw rather than return false.
		m_nDataIndex = System.Convert.ToInt32(kElement.GetAttribute("Achieve_Index"));
		m_sTitle = kElement.GetAttribute("Achieve_Title_KEY");
		m_sDesc1 = kElement.GetAttribute("Achieve_Text_KEY");
		m_nClearCount = System.Convert.ToInt32(kElement.GetAttribute("Count"));

		m_nAP = System.Convert.ToInt32(kElement.GetAttribute("AP"));

		string strType = kElement.GetAttribute("Reward_Type");
		if(strType != "NONE")
		{
			// The attribute is prefixed with eArchiveReward_ to build the enum member name; "NONE"
			// keeps eArchiveReward_NONE.
			gs.XMLUtil.StringToEnum<ArchiveStruct.eArchiveReward>("eArchiveReward_" + strType, ref m_eRewardType);
		}
		string strValue =  kElement.GetAttribute("Reward_Value");
		// "NONE" leaves the reward value and count at 0.
		if(strValue != "NONE")
		{
			m_nRewardValue = System.Convert.ToInt32(strValue);
		}
		string strCount =  kElement.GetAttribute("Reward_Count");
		if(strCount != "NONE")
		{
			m_nRewardCount = System.Convert.ToInt32(strCount);
		}

		int iCountIndex = System.Convert.ToInt32(kElement.GetAttribute("CountIndex"));
		m_pCountInfo = ArchiveManager.Instance.GetCountData(iCountIndex);
		// A missing counter only logs; the achievement is still accepted, and GetPercent and
		// CheckClear then give 0 and false.
		if(m_pCountInfo == null)
			Debug.LogError("Not Count Info : " + iCountIndex);
		m_strGameCenterKey = kElement.GetAttribute("GameCenter_KEY");

		string strGetCharIndex = kElement.GetAttribute("Get_Character_Index");
		
		// A comma list such as "1,3" yields keys 1 and 3; a repeated number makes Dictionary.Add
		// throw.
		string [] strChar = strGetCharIndex.Split(',');
		for(int i=0; i < strChar.GetLength(0);i++)
		{
			m_dicGetCharIndex.Add(System.Convert.ToInt32(strChar[i]), 0);
		}


		return true;
	}


	public int GetPercent()
	{
		if(m_pCountInfo == null)
			return 0;
		// The float cast avoids integer division: progress 3 of count 4 gives 0.75 × 100 = 75.
		return (int)((m_pCountInfo.GetProgressCount() / (float)m_nClearCount) * 100);
	}

	public bool CheckClear()
	{
		if(m_pCountInfo == null)
			return false;

		// m_bClear is recomputed on each call, so it follows the latest progress.
		if(m_pCountInfo.GetProgressCount() >= m_nClearCount)
		{
			m_bClear = true;
		}
		else
		{
			m_bClear = false;
		}

		if(ArchiveManager.Instance.m_bChangData)
		{
			LogManager.Instance.Log("Archive Manager to Game Center");
			double dProgress = (m_pCountInfo.GetProgressCount() / (double)m_nClearCount) * 100;

			// Progress is sent as a percentage, e.g. 3 of 4 gives 75.0.
			ArchiveGameCenter.Instance.ReportProgress(m_strGameCenterKey, dProgress);

			LogManager.Instance.Log("Check Progress archive Key: " + m_strGameCenterKey);
			LogManager.Instance.Log("Check Progress archive : " + dProgress);

			if(m_bClear)
			{
				// Unlocking happens only when cleared and a GPGS entry exists for this index.
				GPGSAchiveInfo kInfo = GPGSManager.Instance.GetGPGSAchiveInfo(m_nDataIndex);
				if(kInfo != null)
					GPGSManager.Instance.UnlockAchievement(kInfo.mKey);
			}
		}

		return m_bClear;
	}

	public bool IsGainItem()
	{
		// An achievement without a reward counts as gained; otherwise the bit for m_nDataIndex in
		// the completed list decides.
		if(m_eRewardType == ArchiveStruct.eArchiveReward.eArchiveReward_NONE)
			return true;

		return CUtil.Instance.IsBit(m_nDataIndex, ArchiveManager.Instance.m_CompletedList);
	}

	public bool CheckCharGainItem(byte nCharNum)
	{
		// Key 0 in the character list lets any character receive the reward.
		if(m_dicGetCharIndex.ContainsKey(0))
			return true;
		if(m_dicGetCharIndex.ContainsKey(nCharNum))
			return true;

		return false;
	}

	public int GetCharGainItem()
	{
		Dictionary<int, int>.Enumerator itmtp = m_dicGetCharIndex.GetEnumerator();
		if(itmtp.MoveNext() == false)	return 0;

		return (int)itmtp.Current.Key;
	}
}
