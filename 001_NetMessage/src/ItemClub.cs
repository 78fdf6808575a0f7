using System.Xml;
using System;

public class ItemClub : ItemBase
{
    public int m_iMeshIndex;
    public int m_iTextureIndex;

    #region Override Methods
    /// <summary>
    /// Base fields are parsed first. If the base fails, mesh and texture are never read.
    /// </summary>
    public override bool Parse(XmlElement node)
    {
        if( !base.Parse(node))
            return false;

        // A non-numeric MESH or TEXTURE value throws FormatException instead of returning false.
        m_iMeshIndex = Convert.ToInt32(node.GetAttribute("MESH"));
        m_iTextureIndex = Convert.ToInt32(node.GetAttribute("TEXTURE"));

        return true;
    }
    #endregion Overrride Methods
}
