/*
 * Holds one icon entry from the icon script: its sort and index numbers, text keys, image names,
 * ownership and selection flags, and loaded texture.
 */
using System.Xml.XPath;
using System.Xml.Serialization;

public class IconData
{
    public bool m_bHaving;
    public bool m_bSelected;

    public int m_Sort;
    public int m_Index;

    public string m_strTitle;
    public string m_strDetail;

    public string m_strIconImg;
    // the icon's texture, once IconManager.ReadyLocalIconImageSprite has loaded it
    public TexInfo m_IconImg;
    public string m_strIconImgReward;
    
    public string m_strIconImgListMember;
    public string m_strIconImgListMemberOn;  
}
