using System.Xml;
using System;

public class ItemCover : ItemBase
{
    public int m_iMeshIndex;
    public int m_iTextureIndex;
    
    #region Override Methods
    /// <summary>
    /// If the base fails, nothing here is read. A missing or non-numeric MESH or TEXTURE gives 0.
    /// </summary>
    public override bool Parse(XmlElement node)
    {
        if (!base.Parse(node))
            return false;

        int.TryParse(node.GetAttribute("MESH"), out m_iMeshIndex);
        int.TryParse(node.GetAttribute("TEXTURE"), out m_iTextureIndex);

        return true;
    }
    #endregion


}
