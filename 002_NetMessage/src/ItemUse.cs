/*
 * Parses a usable item: base fields first, then the use type, mesh index and texture index.
 */
using UnityEngine;
using System.Xml;

public class ItemUse : ItemBase
{
    public NetMessage.eUSEITEM_TYPE m_eUseType;
    public int m_iMeshIndex;
    public int m_iTextureIndex;
    
    public override bool Parse(XmlElement node)
    {
        if (!base.Parse(node))
        {
            return false;
        }

        // A missing TYPE attribute makes the indexer return null, so this line throws.
        string str = node.Attributes["TYPE"].Value;
        gs.XMLUtil.StringToEnum<NetMessage.eUSEITEM_TYPE>("USE_"+str, ref m_eUseType);
        m_iMeshIndex = System.Convert.ToInt32(node.GetAttribute("MESH"));
        m_iTextureIndex = System.Convert.ToInt32(node.GetAttribute("TEXTURE"));

        return true;
    }

}
