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

        // Attributes["TYPE"] is null when TYPE is absent, so this line throws rather than
        // returning false.
        string type = node.Attributes["TYPE"].Value;
        type = type.ToUpper();
        // The enum name is built as "ETC_" plus the upper-cased TYPE.
        XMLUtil.StringToEnum("ETC_" + type, ref m_eEtcType);

        // PRIORITY is optional. A missing or invalid value leaves it 0, while MESH and TEXTURE
        // throw.
        int.TryParse(node.GetAttribute("PRIORITY"), out m_iPriority);
        m_iMeshIndex = Convert.ToInt32(node.GetAttribute("MESH"));
        m_iTextureIndex = Convert.ToInt32(node.GetAttribute("TEXTURE"));

        return true;
    }
    #endregion Override Methods
}
