/*
 * Keeps one slot info per fashion equipment type, replacing the entry when a type is set again and
 * returning null for a type never set. AddEnchantRankMax raises the enchant rank cap of every
 * stored slot by the same amount.
 */
using System.Collections.Generic;
using NetMessage;

public class FashionSlotData 
{
    //eEQ_FASHION_TYPE => FASHIONSLOTINFO
	private Dictionary<eEQ_FASHION_TYPE, FASHIONSLOTINFO> m_dicFashionSlotInfo = new Dictionary<eEQ_FASHION_TYPE, FASHIONSLOTINFO>();

	public FashionSlotData()
	{
	}

	public void SetSlotInfo(eEQ_FASHION_TYPE eType, FASHIONSLOTINFO kInfo)
	{
        if (m_dicFashionSlotInfo.ContainsKey(eType))
                m_dicFashionSlotInfo[eType] = kInfo;
		else 
	        m_dicFashionSlotInfo.Add(eType, kInfo);
	}

	public FASHIONSLOTINFO GetSlotInfo(eEQ_FASHION_TYPE eType)
	{
		if (!m_dicFashionSlotInfo.ContainsKey(eType))
			return null;
		return m_dicFashionSlotInfo[eType];
	}

    public void AddEnchantRankMax(int nAddCount)
    {
        Dictionary<eEQ_FASHION_TYPE, FASHIONSLOTINFO>.Enumerator itr =  m_dicFashionSlotInfo.GetEnumerator();

        while(itr.MoveNext())
        {
			// Only slots stored at the time of the call are raised; types set later keep whatever
			// cap they arrive with.
			itr.Current.Value.enchantInfo.enchantRankMax += (byte)nAddCount;
        }
    }

}
