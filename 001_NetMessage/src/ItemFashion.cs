using System;
using System.Xml;
using gs;
using NetMessage;

public class ItemFashion : ItemBase
{
    public int m_iMeshIndex;
    public int m_iTextureIndex;
	public eEQ_FASHION_TYPE m_eFashionType;
    public int m_iattachBody;
    public string m_strAccBone;

    public int m_iSetID;

    #region Override Methods
    public override bool Parse(XmlElement node)
    {
        if (!base.Parse(node))
            return false;

        m_iMeshIndex = Convert.ToInt32(node.GetAttribute("MESH"));
        m_iTextureIndex = Convert.ToInt32(node.GetAttribute("TEXTURE"));
        // EQ_CAP is preset as the value kept if StringToEnum does not assign the ref.
        m_eFashionType = eEQ_FASHION_TYPE.EQ_CAP;
        XMLUtil.StringToEnum("EQ_" + node.GetAttribute("TYPE").ToUpper(), ref m_eFashionType);
		// Necklace entries report failure even though every field was read.
		if (m_eFashionType == eEQ_FASHION_TYPE.EQ_NECKLACES)
        {
            return false;
        }

        return true;
    }
    #endregion Override Methods
}
