using System;
using System.Xml;

public class ItemGolfBag : ItemBase
{
    public int m_iMeshIndex;
    public int m_iTextureIndex;

    #region Override Methods
    /// <summary>
    /// Base fields come first. A base failure returns false before mesh and texture are read.
    /// </summary>
    public override bool Parse(XmlElement node)
    {
        if (!base.Parse(node))
        {
            return false;
        }

        this.m_iMeshIndex = Convert.ToInt32(node.GetAttribute("MESH"));
        this.m_iTextureIndex = Convert.ToInt32(node.GetAttribute("TEXTURE"));

        return true;
    }
    #endregion Override Methods
}
