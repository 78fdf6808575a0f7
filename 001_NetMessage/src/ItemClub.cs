/*
 * Reads a club item's mesh and texture indices from its XML node, after the base ItemBase fields.
 */
using System.Xml;
using System;

public class ItemClub : ItemBase
{
    public int m_iMeshIndex;
    public int m_iTextureIndex;

    #region Override Methods
    public override bool Parse(XmlElement node)
    {
        // A base failure returns false before either index is read.
        if( !base.Parse(node))
            return false;

        // A missing or non-numeric MESH or TEXTURE value gives 0.
        int.TryParse(node.GetAttribute("MESH"), out m_iMeshIndex);
        int.TryParse(node.GetAttribute("TEXTURE"), out m_iTextureIndex);

        return true;
    }
    #endregion Overrride Methods
}
