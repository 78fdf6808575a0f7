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

        int.TryParse(node.GetAttribute("MESH"), out m_iMeshIndex);
        int.TryParse(node.GetAttribute("TEXTURE"), out m_iTextureIndex);
        // EQ_CLOTHES is preset as the value kept if StringToEnum does not assign the ref.
        m_eFashionType = eEQ_FASHION_TYPE.EQ_CLOTHES;
        XMLUtil.StringToEnum("EQ_" + node.GetAttribute("TYPE").ToUpper(), ref m_eFashionType);
		// The end marker is not a wearable type, so that row reports failure.
		if (m_eFashionType == eEQ_FASHION_TYPE.EQ_TOTALFASHION_MAX)
        {
            return false;
        }

        return true;
    }
    #endregion Override Methods
}
