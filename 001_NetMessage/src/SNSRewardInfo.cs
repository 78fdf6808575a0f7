using System.Xml;

/// <summary>
/// One referral (SNS) reward event of GAMEDATA/SNSRewardScript: its kind, the event code the
/// referral service knows it by, and whether it runs.
/// </summary>
public class SNSRewardInfo
{
    public string Type = string.Empty;
    public string EventCode = string.Empty;
    public bool Active = false;

    public bool Parse(XmlElement kElement)
    {
        Type = kElement.GetAttribute("Type");
        EventCode = kElement.GetAttribute("Event_Code");
        Active = gs.XMLUtil.ParseBool(kElement.GetAttribute("Active"));
        return true;
    }
}
