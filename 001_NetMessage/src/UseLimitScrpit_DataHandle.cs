/*
 * Reads usage limits from the GAMEDATA/UseLimitScript XML when the shared FlagLimitMgr is
 * constructed and answers lookups against them. Flag rules map a country and language code to an
 * extra name, and money rules group comma-separated countries with an optional GP limit flag. Two
 * further sections set a close-popup switch and the RoomManager multi-shot setting. Any exception
 * during parsing is logged and skips the remaining sections, yet Parse still returns true.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Xml;

public class FlagLimitData
{
	public string mCountryFlag;
	public int mLangCode;
	public string mAddName;

	public FlagLimitData()
	{ }
}

public class MoneyLimitData
{
	public bool mViewGpLimit;
	public List<string> mCountryMoney = new List<string>();
	public List<int> mLangCode = new List<int>();
	public MoneyLimitData()
	{ }
}

public class FlagLimitMgr : Singleton< FlagLimitMgr >
{
	private bool m_TStoreLowerCut;
	List<FlagLimitData> mLimitList = new List<FlagLimitData>();
	private List<MoneyLimitData> mMoneyData = new List<MoneyLimitData>();
	private System.DateTime m_TStoreLowerCutStart = System.DateTime.MaxValue;

    public FlagLimitMgr()
    {
        Parse();
    }

	public string CheckLimit(string country, int langCode, string requestedCode)
    {
		foreach (FlagLimitData data in mLimitList)
		{
			// All three must match, including requestedCode equal to country; the first matching
			// rule wins, and no match gives an empty string.
			if (data.mCountryFlag == country && data.mLangCode == langCode && requestedCode == country)
			{
				return data.mAddName;
			}
		}

		return string.Empty;
    }

	public bool CheckMoneyLimit(string country, int langCode)
	{
		foreach (MoneyLimitData data in mMoneyData)
		{
			// The comparison is exact and untrimmed: for example, "A, B" is stored as "A" and "
			// B", so "B" would not match.
			if (data.mCountryMoney.Contains(country))
			{
				return true;
			}
		}

		return false;
	}

	public bool CheckGpLimit(string country, int langCode)
	{
		foreach( MoneyLimitData data in mMoneyData )
		{
			if( data.mCountryMoney.Contains(country) && data.mViewGpLimit )
			{
				return true;
			}
		}
		return false;
	}

	public bool Parse()
	{
		string fileName = "GAMEDATA/UseLimitScript";

		try
		{
            XMLDoc myDoc = new XMLDoc(fileName, false);

			XmlNodeList nodeList;
			nodeList = myDoc.SelectNodes( "/db/UseLimit_Flag/UseLimit");

			foreach (XmlNode node1 in nodeList)
			{
				XmlElement element1 = node1 as XmlElement;

				FlagLimitData data = new FlagLimitData();
				data.mCountryFlag = element1.GetAttribute("Limit_Country_Flag");
				// A missing or non-numeric Lang_Code leaves 0.
				int.TryParse(element1.GetAttribute("Lang_Code"), out data.mLangCode);
				data.mAddName = element1.GetAttribute("Flag");

				mLimitList.Add(data);
			}

			nodeList = myDoc.SelectNodes("/db/UseLimit_Money/UseLimit");

			foreach (XmlNode node1 in nodeList)
			{
				XmlElement element1 = node1 as XmlElement;

				MoneyLimitData data = new MoneyLimitData();

				string ban_Country = element1.GetAttribute("Limit_Country_Money");
				string[] ban_Code = ban_Country.Split(',');
				for (int j = 0; j < ban_Code.Length; ++j)
				{
					data.mCountryMoney.Add(ban_Code[j]);
				}

				string langCode = element1.GetAttribute("Lang_Code");
				string[] code = langCode.Split(',');
				for (int i = 0; i < code.Length; i++)
				{
					// int.Parse throws on an empty or non-numeric entry, and an absent attribute
					// gives an empty string, so either case ends Parse through the catch.
					data.mLangCode.Add(int.Parse(code[i]));
				}

				// A missing or unparsable View_GP_Limit leaves false.
				bool.TryParse(element1.GetAttribute("View_GP_Limit"), out data.mViewGpLimit);
				mMoneyData.Add(data);
			}

			//TStore Lower Cut
			nodeList = myDoc.SelectNodes("/db/OneMarket_Close_Popup/UseLimit");
			// When there are several elements, the last one's Active wins; bool.Parse throws on a
			// missing or unparsable value.
			foreach (XmlNode node1 in nodeList)
			{
				XmlElement element1 = node1 as XmlElement;

				if (element1 == null) 
					continue;

				string isActive = element1.GetAttribute("Active");
				m_TStoreLowerCut = bool.Parse(isActive);
			}

			//Ad_MultiShot
			nodeList = myDoc.SelectNodes("/db/Shot_packet_Control/UseLimit");
			// nodeList[0] is null when the section is absent, which leads to the default-true
			// branch.
			XmlElement multiShotElement = nodeList[0] as XmlElement;
			if (multiShotElement == null || !multiShotElement.HasAttribute("Active"))
			{
				// 초기값은 참이다
				Singleton<RoomManager>.Instance.MultiShotShild = true;
			}
			else
			{
				bool b = true;
				// Unparsable text also falls back to true, so only a value that parses as false
				// turns the setting off.
				if (!bool.TryParse(multiShotElement.GetAttribute("Active"), out b))
					b = true;
				Singleton<RoomManager>.Instance.MultiShotShild = b;
			}
		}
		catch (System.Exception e)
		{
			Debug.LogError("UseLimitScript Exception : " + e.ToString());
		}

		return true;
	}

	public bool CheckTStoreLowerCut()
	{
		return m_TStoreLowerCut;
	}
}
