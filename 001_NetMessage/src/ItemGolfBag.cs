/*
 * Parses a golf bag item: base fields first, then mesh and texture indices.
 */
using System;
using System.Xml;

public class ItemGolfBag : ItemBase
{
    public int m_iMeshIndex;
    public int m_iTextureIndex;

    #region Override Methods
    public override bool Parse(XmlElement node)
    {
        if (!base.Parse(node))
        {
            return false;
        }

        // Only reached when base parsing succeeded; an absent or bad value sets 0.
        int.TryParse(node.GetAttribute("MESH"), out this.m_iMeshIndex);
        int.TryParse(node.GetAttribute("TEXTURE"), out this.m_iTextureIndex);

        return true;
    }
    #endregion Override Methods
}
