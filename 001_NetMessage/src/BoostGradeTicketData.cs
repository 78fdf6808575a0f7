using System.Xml;

/// <summary>
/// The weekly boost ticket of one player grade: the ticket given, how many, and the most a player
/// may hold.
/// </summary>
public class BoostGradeTicketData
{
    public int m_nGrade;
    public NetMessage.eQUEST_REWARD m_eRewardType;
    public int m_nItemValue;
    public int m_nItemBonusCount;
    public int m_nItemCountMax;
    public string m_nGradeImageName;

    public bool ParseData(XmlElement xe)
    {
        if (!int.TryParse(xe.GetAttribute("Grade"), out m_nGrade))
            return false;

        string strType = xe.GetAttribute("Ticket_Type").ToUpper();
        if (strType.Equals("NONE"))
            m_eRewardType = NetMessage.eQUEST_REWARD.NANI;
        else
            gs.XMLUtil.StringToEnum<NetMessage.eQUEST_REWARD>("QUEST_REWARD_" + strType, ref m_eRewardType);

        int.TryParse(xe.GetAttribute("Ticket_Value"), out m_nItemValue);
        int.TryParse(xe.GetAttribute("Ticket_Count"), out m_nItemBonusCount);
        int.TryParse(xe.GetAttribute("Ticket_Max"), out m_nItemCountMax);
        m_nGradeImageName = xe.GetAttribute("Ticket_Icon");
        return true;
    }
}
