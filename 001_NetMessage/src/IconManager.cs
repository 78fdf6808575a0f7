/*
 * Loads the icon list from the XML icon script once, when the singleton is built, and keeps it in
 * memory. Icons are looked up by their Index value. Index 0 stands for no icon, and Parse appends
 * an empty entry with that index so a lookup of 0 still finds something. Selection and ownership
 * are flags on the shared IconData objects, so every holder of those objects sees the changes.
 */
using System.Collections.Generic;
using System.Xml;
using System.Xml.XPath;
using System.Xml.Serialization;

public class IconManager : Singleton<IconManager>
{
    public List<IconData> m_ListIconData = new List<IconData>();
    public IconData m_EquipedIconData;

    public IconManager()
    { 
        // The result of Parse is ignored, so a missing file leaves the list empty and a bad node
        // leaves it partly filled.
        Parse("GAMEDATA/IconScript");  
    }

    bool Parse(string aFilePath)
    {
        XMLDoc xmlDoc = new XMLDoc(aFilePath, false);
        if (xmlDoc.FileNotFount)
        {
            return false;
        }

        XmlNodeList xmlNodeList = xmlDoc.SelectNodes("/db/Icon_Set/Icon_Info");
        try
        {
            foreach (XmlNode xn in xmlNodeList)
            {
                IconData fd = new IconData();
                
                // A missing attribute throws and is caught below, which ends the parse. A
                // non-numeric value only leaves the field at 0.
                int.TryParse(xn.Attributes["Sort"].Value, out fd.m_Sort);
                int.TryParse(xn.Attributes["Index"].Value, out fd.m_Index); 
                fd.m_strTitle = xn.Attributes["Icon_Title_KEY"].Value;
                fd.m_strDetail = xn.Attributes["Icon_Detail_KEY"].Value;
                fd.m_strIconImg = xn.Attributes["Icon_Image"].Value;
                fd.m_strIconImgReward = xn.Attributes["Icon_Reward_Image"].Value;
                fd.m_strIconImgListMember = xn.Attributes["Icon_List_off_Image"].Value;
                fd.m_strIconImgListMemberOn = xn.Attributes["Icon_List_on_Image"].Value;
                m_ListIconData.Add(fd);
            }

            // This is added only after every node has parsed, so a failed parse has no index-0
            // entry.
            IconData aIconData = new IconData();
            aIconData.m_Index = 0;
            m_ListIconData.Add(aIconData);
        }
        catch (System.Exception e)
        {
            Singleton<LogManager>.Instance.LogUnity("FameRecordScript Error : " + e);
            return false;
        }

        return true;
    }

    public IconData GetIconData(int aIndex)
    {
        // Returns the first entry with that index, or null if none matches.
        IconData tempIconData = m_ListIconData.Find(aIconData => aIconData.m_Index == aIndex);
 
        return tempIconData;
    }

    public void SelecteIcon(int aIndex)
    {  
        // Index 0 means no icon: every flag is cleared and the popup's check button is set. Other
        // indices set only their own flag, without clearing the rest.
        if (aIndex == 0)
        {
            DeSelectAllIcons();
            if (UI_IconSetupPopup.Instace != null && UI_IconSetupPopup.Instace.m_UIIconSetupPopupCheckButton != null)
            {
                UI_IconSetupPopup.Instace.m_UIIconSetupPopupCheckButton.SetSelect(true);
            }
        }
        else
        {
            IconData aIconData = m_ListIconData.Find(tempIconData => tempIconData.m_Index == aIndex);
            aIconData.m_bSelected = true;
            if (UI_IconSetupPopup.Instace != null && UI_IconSetupPopup.Instace.m_UIIconSetupPopupCheckButton != null)
            {
                UI_IconSetupPopup.Instace.m_UIIconSetupPopupCheckButton.SetSelect(false);
            }
        }
    }

    // Loads the textures of the owned icons, one a frame, then calls onReady.
    public System.Collections.IEnumerator ReadyLocalIconImageSprite(List<IconData> list, System.Action onReady)
    {
        foreach (IconData data in list)
        {
            if (data == null || !data.m_bHaving || string.IsNullOrEmpty(data.m_strIconImg))
                continue;
            data.m_IconImg = TaiManager.Instance.GetInfo(data.m_strIconImg);
            yield return null;
        }

        if (onReady != null)
            onReady();
    }

    public void DeSelectAllIcons()
    {
        // The predicate assigns false to each entry and returns false, so every flag is cleared
        // and the empty result list is discarded.
        m_ListIconData.FindAll(aIconData => aIconData.m_bSelected = false);
    }

    public void ResetAllIcons()
    {
        m_ListIconData.FindAll(aIconData => aIconData.m_bHaving  = false);
    }
}
