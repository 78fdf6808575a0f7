/*
 * Reads one banner action-target row from XML: its index, its target name, and a move area parsed
 * from Move_Area after upper-casing.
 */
using System;
using System.Xml;
using UnityEngine;
using NetMessage;
using gs;

public class LobbyBannerTargetSet
{
    public int m_Index;

    public string m_ActionTarget;

    public eMOVE_AREA m_MoveArea;

    public string m_MoveAreaVal;

    public LobbyBannerTargetSet(XmlNode node)
    {
        m_ActionTarget = string.Empty;
        m_MoveAreaVal = string.Empty;
        m_Index = int.Parse(node.Attributes["Index"].Value);
        m_ActionTarget = node.Attributes["Action_Target"].Value;

        gs.XMLUtil.StringToEnum<eMOVE_AREA>(node.Attributes["Move_Area"].Value.ToUpper(), ref m_MoveArea);
        // When m_MoveArea ends as NONE, the raw Move_Area text is kept in m_MoveAreaVal; otherwise
        // that field stays empty.
        if (m_MoveArea == eMOVE_AREA.NONE)
            m_MoveAreaVal = node.Attributes["Move_Area"].Value;
       
       
    }
    
}
