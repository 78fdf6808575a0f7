/*
 * Parses an ETC item: first the base fields, then its TYPE as an eETCITEM_TYPE, then the optional
 * priority, mesh and texture numbers.
 */
using gs;
using NetMessage;
using System;
using System.Xml;

public class ItemETC : ItemBase
{
    public int m_iMeshIndex;
    public int m_iTextureIndex;
    public int m_iPriority;
    public eETCITEM_TYPE m_eEtcType;

    #region Override Methdos
    public override bool Parse(XmlElement node)
    {
        if (!base.Parse(node))
            return false;

        string type = node.Attributes["TYPE"].Value;
        // TYPE is upper-cased and prefixed with ETC_ to form the enum name, so "ball" is looked up
        // as "ETC_BALL".
        type = type.ToUpper();
        XMLUtil.StringToEnum("ETC_" + type, ref m_eEtcType);

        // PRIORITY, MESH and TEXTURE are optional. A missing or invalid value leaves each 0.
        int.TryParse(node.GetAttribute("PRIORITY"), out m_iPriority);
        int.TryParse(node.GetAttribute("MESH"), out m_iMeshIndex);
        int.TryParse(node.GetAttribute("TEXTURE"), out m_iTextureIndex);

        return true;
    }
    #endregion Override Methods
}
