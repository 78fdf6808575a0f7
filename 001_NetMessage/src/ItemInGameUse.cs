/*
 * Reads one round-use-item XML element into a gauge state, a slot number, an auto-open flag, an
 * auto item ID and a list of item entries, one entry per child element. The GAUGESTATE text is
 * mapped to a GAUGEFACTORTYPE through a fixed lookup table, and ItemManager.Parse then files each
 * instance by that state and its slot.
 */
using System.Collections.Generic;
using UnityEngine;
using System.Security.Cryptography;
using UnityEngine.SceneManagement;
using System.Xml;
using System.Xml.Serialization;
using gs;

public class ItemInGameUse
{
    /// <summary>
    /// One child element's ITEMID and TEXT_KEY.
    /// </summary>
    public class InGameUseItemContain
    {
        public int _nItemId;
        public string _strItemDescKey;
    }

    public GAUGEFACTORTYPE _eGaugeState;
    public List<InGameUseItemContain> _listUseItems = new List<InGameUseItemContain>();
    public bool _bWindowOpen;
    public int _nAutoItem;
    public int _iSlotNum;

    /// <summary>
    /// Keys must match the GAUGESTATE text exactly, since the default string comparer is
    /// case-sensitive. "STONEROAD_AND_OTHER" is the one key whose name differs from its enum member
    /// (GF_ROAD).
    /// </summary>
    private Dictionary<string, GAUGEFACTORTYPE> GAUGEFACTORTYPEPARSER = new Dictionary<string, GAUGEFACTORTYPE>
    {
        { "TGREEN", GAUGEFACTORTYPE.GF_TGREEN },
        { "FAIRWAY", GAUGEFACTORTYPE.GF_FAIRWAY },
        { "GREEN", GAUGEFACTORTYPE.GF_GREEN },
        { "HOLE", GAUGEFACTORTYPE.GF_HOLE },
        { "CARA", GAUGEFACTORTYPE.GF_CARA },
        { "SEMIROUGH", GAUGEFACTORTYPE.GF_SEMIROUGH },
        { "HEAVYROUGH", GAUGEFACTORTYPE.GF_HEAVYROUGH },
        { "BUNKER", GAUGEFACTORTYPE.GF_BUNKER },
        { "STONEROAD_AND_OTHER", GAUGEFACTORTYPE.GF_ROAD },
        { "SEMIROUGHFLOAT", GAUGEFACTORTYPE.GF_SEMIROUGHFLOAT },
        { "BUNKEREGG", GAUGEFACTORTYPE.GF_BUNKEREGG },
        { "BUNKERSHOT", GAUGEFACTORTYPE.GF_BUNKERSHOT },
        { "SEMIROUGHSHOT", GAUGEFACTORTYPE.GF_SEMIROUGHSHOT },
        { "HEAVYROUGHSHOT", GAUGEFACTORTYPE.GF_HEAVYROUGHSHOT },
        { "CARTROADSHOT", GAUGEFACTORTYPE.GF_CARTROADSHOT },
        { "SEMIROUGHFLOATSHOT", GAUGEFACTORTYPE.GF_SEMIROUGHFLOATSHOT },
    };

    public bool Parse(XmlNode xn)
    {
        // xn must be an element, because for any other node xe is null and the first GetAttribute
        // throws.
        XmlElement xe = xn as XmlElement;

        string strGaugeState = xe.GetAttribute("GAUGESTATE");
        // An unknown or missing GAUGESTATE leaves _eGaugeState unchanged, which on a new instance
        // is the enum's zero value.
        if (GAUGEFACTORTYPEPARSER.ContainsKey(strGaugeState))
            _eGaugeState = GAUGEFACTORTYPEPARSER[strGaugeState];

        // A missing or non-numeric SLOT gives 0, which ItemManager files under neither slot table.
        // AUTO_ITEMID falls back to 0 the same way.
        int.TryParse(xe.GetAttribute("SLOT"), out _iSlotNum);
        _bWindowOpen = gs.XMLUtil.ParseBool(xe.GetAttribute("AUTO_OPEN"));

        int.TryParse(xe.GetAttribute("AUTO_ITEMID"), out _nAutoItem);

        XmlNodeList nodes = xn.ChildNodes;

        // Every child node is cast to XmlElement; a comment or text child gives a null
        // element and is skipped.
        foreach (XmlNode node in nodes)
        {
            XmlElement ele = node as XmlElement;
            if (ele == null)
                continue;

            InGameUseItemContain contain = new InGameUseItemContain();
            int.TryParse(ele.GetAttribute("ITEMID"), out contain._nItemId);
            contain._strItemDescKey = ele.GetAttribute("TEXT_KEY");

            // Entries are appended, so parsing twice into one instance doubles the list.
            _listUseItems.Add(contain);
        }

        return true;
    }
}
