/*
 * Loads ticket control entries from an XML data file into the list held by the singleton manager,
 * one ChanceShopTicketData per TicketControl element; nothing in this file reads or filters that
 * list afterwards.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Xml;

//----------------------------------------------------------------------------------------------------
public class ChanceShopTicketData
{
    public string m_strTicketCountry = string.Empty;
    public string m_strType = string.Empty;
    public int m_nTicketItemID;

    public int m_nNumber;
    public bool m_bView;

    public ChanceShopTicketData()
    {

    }
}

//----------------------------------------------------------------------------------------------------
public class ChanceShopTicketManager : Singleton<ChanceShopTicketManager>
{
    public List<ChanceShopTicketData> m_ListChanceShopTicketData = new List<ChanceShopTicketData>();


    public ChanceShopTicketManager()
    {

    }

    //----------------------------------------------------------------------------------------------------
    public bool Parse(string aFilename)
    {
        XMLDoc xmlDoc = new XMLDoc(aFilename);
        XmlNodeList nodes = xmlDoc.SelectNodes("/db/TicketControlSet/TicketControl");
        try
        {
            // Entries are appended to the existing list without clearing it, so calling Parse
            // twice keeps both sets; if an exception is thrown, entries added before it stay in
            // the list, a message box is shown and false is returned.
            foreach (XmlNode node in nodes)
            {
                XmlElement element = node as XmlElement;
                if (element == null)
                    continue;

                ChanceShopTicketData ticketData = new ChanceShopTicketData();

                // TryParse leaves false or 0 when an attribute is missing or malformed, so such a
                // row is still added with default values.
                bool.TryParse(element.GetAttribute("View"),                 out ticketData.m_bView);
                int.TryParse(element.GetAttribute("Number"),                out ticketData.m_nNumber);
                int.TryParse(element.GetAttribute("Ticket_ID"),             out ticketData.m_nTicketItemID);
                ticketData.m_strType = element.GetAttribute("Ticket_Type");
                ticketData.m_strTicketCountry = element.GetAttribute("Ticket_Country");

                m_ListChanceShopTicketData.Add(ticketData);
            }
        }
        catch (System.Exception e)
        {
            new UI_MessageBoxOK("ChanceShopTicketData Parsing error : " + e.ToString(), ConstEHeader.EHTYPE.EH_NONE);
            return false;
        }

        return true;
    }
    
}
