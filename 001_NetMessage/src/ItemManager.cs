/*
 * Holds the item tables built from one XML database: items keyed by ID, round-use sets keyed by
 * gauge state in two tables split by slot, and a single provide-item record. Parse must run before
 * the getters can return anything; it reads the three sections in turn and keeps the first entry
 * for a duplicate key. Items can be walked with GetFirstItem and then GetNextItem through one
 * shared enumerator. GetMaxEnchantAblilty scales abilities by the newcomer limit's enchant ratio,
 * or by a predicted growth for a whole item.
 */
using System.Collections.Generic;
using UnityEngine;
using System.Security.Cryptography;
using UnityEngine.SceneManagement;
using System.Xml;
using System.Xml.Serialization;
using System;

public class ItemManager : Singleton<ItemManager>
{
    /// <summary>
    /// Settings for an item given out to players of one grade; bActive stays true only when every
    /// field parsed.
    /// </summary>
    public struct ProvideItem
    {
        public bool bActive;
        public NetMessage.eCHAR_GRADE eUseGrade;
        public int itemID;
        public int effectID;

        public ProvideItem(bool active, NetMessage.eCHAR_GRADE useGrade, int itemId, int effectId)
        {
            bActive = active;
            eUseGrade = useGrade;
            itemID = itemId;
            effectID = effectId;
        }
    }

    /// <summary>
    /// Shared cursor for GetFirstItem and GetNextItem, so only one walk can run at a time.
    /// </summary>
    private Dictionary<int, ItemBase>.Enumerator m_itItem;
    private Dictionary<int, ItemBase> m_dicItem = new Dictionary<int, ItemBase>();

    private ProvideItem m_provItem = new ProvideItem(false, NetMessage.eCHAR_GRADE.NONE, 0, 0);

	/// <summary>
	/// Round-use sets whose SLOT is 1.
	/// </summary>
	protected Dictionary<gs.GAUGEFACTORTYPE, ItemInGameUse>	m_dicInGameUseItem = new Dictionary<gs.GAUGEFACTORTYPE, ItemInGameUse>(new GAUGEFACTORTYPEComparer());

    /// <summary>
    /// Round-use sets whose SLOT is 2.
    /// </summary>
    protected Dictionary<gs.GAUGEFACTORTYPE, ItemInGameUse> m_dicInGameUseItemNew = new Dictionary<gs.GAUGEFACTORTYPE, ItemInGameUse>(new GAUGEFACTORTYPEComparer());

    public Dictionary<gs.GAUGEFACTORTYPE, ItemInGameUse>	InGameUseItems { get { return m_dicInGameUseItem; } }

    public Dictionary<gs.GAUGEFACTORTYPE, ItemInGameUse> InGameUseItemsNew { get { return m_dicInGameUseItemNew; } }

    public ProvideItem	ProvideItemInfo {  get { return m_provItem; } }

    //여기서 ITEM을 CRETAE
    public ItemBase CreateItem(string strType)
    {
        // Starting at ITEM_TYPE_MAX gives the switch a value that reaches the default branch when
        // no listed type results. Example: GROUP "club" becomes "ITEM_TYPE_CLUB" and yields an
        // ItemClub, while an unlisted group yields a plain ItemBase.
        gs.ITEM_TYPE eType = gs.ITEM_TYPE.ITEM_TYPE_MAX;
        gs.XMLUtil.StringToEnum<gs.ITEM_TYPE>("ITEM_TYPE_" + strType.ToUpper(), ref eType);

        switch(eType)
        {
            case gs.ITEM_TYPE.ITEM_TYPE_CLOTHE:      return new ItemFashion();        
            case gs.ITEM_TYPE.ITEM_TYPE_CLUB:       return new ItemClub();        
            case gs.ITEM_TYPE.ITEM_TYPE_CONSUMPTION:    return new ItemUse();
            case gs.ITEM_TYPE.ITEM_TYPE_GOLFBAG:    return new ItemGolfBag();
            case gs.ITEM_TYPE.ITEM_TYPE_ETC:        return new ItemETC();
            case gs.ITEM_TYPE.ITEM_TYPE_COVER:      return new ItemCover();
            default: return new ItemBase();
        }
    }

    public bool Parse(string strFile)
    {
        XMLDoc doc = new XMLDoc(strFile);


        XmlNodeList kNodeList = doc.SelectNodes("/db/ItemSet/Item");
        foreach(XmlNode kNode in kNodeList)
        {
            XmlElement kElement = kNode as XmlElement;
            
            ItemBase kItem = CreateItem(kElement.GetAttribute("GROUP"));
            // An item whose own Parse rejects it is dropped. On a repeated m_iID the first item
            // stays and only a warning is logged.
            if (kItem.Parse(kElement) == false)
                continue;

            if (m_dicItem.ContainsKey(kItem.m_iID) == false)
                m_dicItem.Add(kItem.m_iID, kItem);
            else
                Singleton<LogManager>.Instance.LogUnityWarning("[les] Parse>> kItem.m_iID : " + kItem.m_iID);
        }



		XmlNodeList useItemNodeList = doc.SelectNodes("/db/Round_UseItem_Info/Round_UseItem_Set");

		foreach(XmlNode kNode in useItemNodeList)
		{
			ItemInGameUse gameUseItem = new ItemInGameUse();

			if(gameUseItem.Parse(kNode) == false)
				continue;

			// SLOT 1 and 2 pick the table, and any other slot number drops the set. A second set
			// for the same gauge state in one table is logged and ignored.
			if(gameUseItem._iSlotNum == 1)
			{
				if(m_dicInGameUseItem.ContainsKey(gameUseItem._eGaugeState) == true)
				{
					Debug.LogError("Already exist key in game use item : " + gameUseItem._eGaugeState);
				}
				else
				{
					m_dicInGameUseItem.Add(gameUseItem._eGaugeState, gameUseItem);
				}
			}
			else if(gameUseItem._iSlotNum == 2)
			{
				if(m_dicInGameUseItemNew.ContainsKey(gameUseItem._eGaugeState) == true)
				{
					Debug.LogError("Already exist key in game use item : " + gameUseItem._eGaugeState);
				}
				else
				{
					m_dicInGameUseItemNew.Add(gameUseItem._eGaugeState, gameUseItem);
				}
			}
		}


        XmlNodeList kItemProvides = doc.SelectNodes("/db/Provide_ItemSet/Provide_Item");
        foreach (XmlNode kNode in kItemProvides)
        {
            XmlElement kElement = kNode as XmlElement;

            if (kElement != null)
            {
                // bool.TryParse writes straight into m_provItem.bActive, while active records
                // whether the text parsed. Each Provide_Item overwrites the same record, so the
                // last element decides the result.
                bool active = bool.TryParse(kElement.GetAttribute("Active"), out m_provItem.bActive);

                // USERGRADE text X is looked up as the eCHAR_GRADE member "CHAR_X".
                string gradeStr = "CHAR_" + kElement.GetAttribute("USERGRADE");
                gs.XMLUtil.StringToEnum<NetMessage.eCHAR_GRADE>(gradeStr, ref m_provItem.eUseGrade);

                // parse id
                if (m_provItem.eUseGrade == NetMessage.eCHAR_GRADE.NONE) active = false;
                // Each later parse runs only if all earlier ones succeeded. A NONE grade or a bad
                // ITEMID or EFFECTID clears bActive, but fields already parsed keep their values.
                if (active == true)
                    active = int.TryParse(kElement.GetAttribute("ITEMID"), out m_provItem.itemID);
                if (active == true)
                    active = int.TryParse(kElement.GetAttribute("EFFECTID"), out m_provItem.effectID);

                // error flag
                if (active == false) m_provItem.bActive = false;        // reset
            }
        }

        return true;
    }

    public ItemBase GetItem(int iItemID)
    {
        if (m_dicItem.ContainsKey(iItemID) == false)
            return null;

        ItemBase kItemBase = m_dicItem[iItemID] as ItemBase;
        return m_dicItem[iItemID];
    }

    public ItemBase GetFirstItem()
    {
        // Restarting the enumerator here is what lets GetNextItem continue the walk; adding to
        // m_dicItem between calls makes MoveNext throw.
        m_itItem = m_dicItem.GetEnumerator();
        
        if (m_itItem.MoveNext() == true)
            return m_itItem.Current.Value;

        return null;
    }

    public ItemBase GetNextItem()
    {
        // Must follow GetFirstItem, and returns null once the walk has passed the last item.
        if (m_itItem.MoveNext() == true)
            return m_itItem.Current.Value;

        return null;
    }

    public int[] GetMaxEnchantAblilty(int[] ability, bool isCover = false)
    {
        // The array order is power, control, impact, stamina, so indices 0, 2, 1, 3 are passed as
        // power, impact, control, stemina and come back in the same positions.
        return  GetMaxEnchantAblilty(ability[0], ability[2], ability[1], ability[3], isCover);
    }

    public int[] GetMaxEnchantAblilty(ItemBase item)
    {
        // This overload uses the enchant manager's prediction at the item's top enchant rank
        // instead of a ratio.
        int[] ability = Singleton<EnchantManager>.Instance.GetPredictGrownABTwithItemBase(item, item.m_iEnchantRankMax);
        return ability;
    }
    
    public int[] GetMaxEnchantAblilty(int power, int impact, int control, int stemina, bool isCover = false)
    {
        int[] ability = new int[4] { 0, 0, 0, 0 };

        NewComerDataDist dist = Singleton<NewcomerManager>.Instance.GetNewComerMaxDist();
        // 6.4 is used when there is no newcomer max data or no limit entry for the type. Example:
        // power 10 gives ceil(64.0) = 64, and power 3 gives ceil(19.2) = 20.
        float ratio = 6.4f;

        if (dist != null)
        {
            NewComerDataDist.LimitItem item = null;
            if (isCover)
                item = dist.GetItem(gs.ITEM_TYPE.ITEM_TYPE_COVER);
            else
                item = dist.GetItem(gs.ITEM_TYPE.ITEM_TYPE_CLUB);
            if (item != null)
            {
                ratio = item.EnchantMaxRatio;                
            }
        }

        ability[0] = (int)Math.Ceiling(power * ratio);
        ability[2] = (int)Math.Ceiling(impact * ratio);
        ability[1] = (int)Math.Ceiling(control * ratio);
        ability[3] = (int)Math.Ceiling(stemina * ratio);

        return ability;
    }

	public ItemInGameUse	GetInGameUseItem(gs.GAUGEFACTORTYPE gaugeType)
	{
		// Returns null when no slot-1 set exists for the gauge type.
		if(InGameUseItems.ContainsKey(gaugeType) == false)
		{
			return null;
		}

		return InGameUseItems[gaugeType];
	}

    public ItemInGameUse    GetInGameUseItemNew(gs.GAUGEFACTORTYPE gaugeType)
    {
        // Returns null when no slot-2 set exists for the gauge type.
        if (InGameUseItemsNew.ContainsKey(gaugeType) == false)
        {
            return null;
        }

        return InGameUseItemsNew[gaugeType];
    }
}
