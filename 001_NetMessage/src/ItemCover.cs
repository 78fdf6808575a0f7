using System.Xml;
using System;

public class ItemCover : ItemBase
{
    public int m_iMeshIndex;
    public int m_iTextureIndex;
    
    #region Override Methods
    /// <summary>
    /// If the base fails, nothing here is read. Non-numeric MESH or TEXTURE throws instead of
    /// returning false.
    /// </summary>
    public override bool Parse(XmlElement node)
    {
        if (!base.Parse(node))
            return false;

        m_iMeshIndex = Convert.ToInt32(node.GetAttribute("MESH"));
        m_iTextureIndex = Convert.ToInt32(node.GetAttribute("TEXTURE"));

        return true;
    }
    #endregion


}
