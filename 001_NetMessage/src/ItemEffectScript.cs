/*
 * Reads active item effects from an XML script into a table keyed by effect ID and serves lookups
 * by ID or by effect type. ItemEffect.Parse turns one Effect element into typed fields, and
 * ItemEffectScript.Parse keeps only the effects it reports as active.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using NetMessage;

public class ItemEffect
{
	public int							m_nEffectID;
	public eITEM_EFFECT_TYPE			m_eEffectType;
	public eITEM_EFFECT_BUFF			m_eEffectBuff;
	public int 							m_nEffect;
	public int 							m_nPercent;
	public eITEM_EFFECT_COVER			m_eEffectCover;
	public int 							m_nPriority;

    public ItemEffect() { }
	public bool Parse(XmlElement kElement)
	{
	    // GetAttribute returns an empty string for a missing attribute, which Convert.ToInt32
	    // rejects with a FormatException. ACTIVE and the other numeric attributes must therefore
	    // be present and numeric.
	    int nActive = Convert.ToInt32(kElement.GetAttribute("ACTIVE"));
	    if (nActive!=1) return false;

		m_nEffectID = Convert.ToInt32(kElement.GetAttribute("EFFECTID"));
		
		string strType = kElement.GetAttribute("TYPE");
		strType = strType.ToUpper();
		// Enum names are built by prefixing "e" to the upper-cased text, e.g. "x" becomes "eX".
		gs.XMLUtil.StringToEnum<eITEM_EFFECT_TYPE>("e" + strType, ref m_eEffectType);

		strType = kElement.GetAttribute("BUFF");
		strType = strType.ToUpper();
		gs.XMLUtil.StringToEnum<eITEM_EFFECT_BUFF>("e" + strType, ref m_eEffectBuff );

        m_nEffect = Convert.ToInt32(kElement.GetAttribute("EFFECT"));
        m_nPercent = Convert.ToInt32(kElement.GetAttribute("PERCENT"));

        strType = kElement.GetAttribute("COVER");
        strType = strType.ToUpper();
		// COVER also gets a "_COVER" suffix, so "x" becomes "eX_COVER".
		gs.XMLUtil.StringToEnum<eITEM_EFFECT_COVER>("e"+strType+"_COVER", ref m_eEffectCover);
        
        m_nPriority = Convert.ToInt32(kElement.GetAttribute("PRIORITY"));

		return true;
	}
}

public class ItemEffectScript : Singleton<ItemEffectScript>
{
    private Dictionary<int, ItemEffect> m_dicItemEffectData = new Dictionary<int, ItemEffect>();

    #region Operator
    public ItemEffectScript() { }

    public bool Parse(string strFile)
    {
        XMLDoc kDoc = new XMLDoc(strFile, false);
		XmlNodeList kNodeList = kDoc.SelectNodes("/db/EffectSet/Effect");
		foreach(XmlNode rNode in kNodeList)
		{
			XmlElement kElement = rNode as XmlElement;
			ItemEffect kItemEffect = new ItemEffect();
			if (kItemEffect.Parse(kElement))
			    m_dicItemEffectData.Add(kItemEffect.m_nEffectID, kItemEffect);
		}

        return true;
    }
    #endregion


    public ItemEffect GetItemEffectData(int nEffectID)
    {
        if (m_dicItemEffectData.ContainsKey(nEffectID))
            return m_dicItemEffectData[nEffectID];
        return null;
    }

    public bool IsContainItemEffect(int nEffectID)
    {
        return m_dicItemEffectData.ContainsKey(nEffectID);
    }

	/// <summary>
	/// Scans every entry and returns a new list, empty when no effect has that type.
	/// </summary>
	public List<ItemEffect> GetItemEffectData(eITEM_EFFECT_TYPE eEffectType)
	{
		Dictionary<int, ItemEffect>.Enumerator itr = m_dicItemEffectData.GetEnumerator();

		List<ItemEffect> temp = new List<ItemEffect>();
		while (itr.MoveNext())
		{
			if(itr.Current.Value.m_eEffectType == eEffectType)
			{
				temp.Add(itr.Current.Value);
			}
		}
		return temp;
	}
}
