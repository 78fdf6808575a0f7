/*
 * Holds one language-to-URL pair read from XML. IngameSet is upper-cased and parsed into
 * mLanguage, which starts at ENGLISH; URLSet is kept as given.
 */
using System;
using System.Xml;
using UnityEngine;
using NetMessage;
using gs;

public class LobbyBannerLanguageSet
{
    public LobbyBannerLanguageSet(XmlNode node)
    {
        mLanguage = eLANGUAGE_CODE.ENGLISH;
        mURLSet = string.Empty;

        gs.XMLUtil.StringToEnum<eLANGUAGE_CODE>(node.Attributes["IngameSet"].Value.ToUpper(), ref mLanguage);

        mURLSet = node.Attributes["URLSet"].Value;
    }

    public eLANGUAGE_CODE mLanguage;

    public string mURLSet;
    
}
