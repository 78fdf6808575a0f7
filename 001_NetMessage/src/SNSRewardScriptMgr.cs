using System.Collections.Generic;
using System.Xml;

/// <summary>
/// The referral (SNS) reward events of GAMEDATA/SNSRewardScript: the ones that run, the friend
/// invite event (Type INVITE) and the Facebook invite event (Type FB_INVITE).
/// </summary>
public class SNSRewardScriptMgr : Singleton<SNSRewardScriptMgr>
{
    private List<SNSRewardInfo> m_listInfo = new List<SNSRewardInfo>();

    public SNSRewardScriptMgr()
    {
        Parse("GAMEDATA/SNSRewardScript");
    }

    public bool Parse(string strFile)
    {
        XMLDoc kXML = new XMLDoc(strFile, false);

        XmlNodeList kChildList = kXML.SelectNodes("/db/SNSReward_Set/SNSReward_Info");
        foreach (XmlNode kChild in kChildList)
        {
            SNSRewardInfo info = new SNSRewardInfo();
            if (info.Parse(kChild as XmlElement))
            {
                m_listInfo.Add(info);
            }
        }
        return true;
    }

    public List<SNSRewardInfo> GetValidRewardInfoList()
    {
        return m_listInfo.FindAll(info => info.Active);
    }

    public SNSRewardInfo GetSNSInviteInfo()
    {
        return GetActiveInfo("INVITE");
    }

    public SNSRewardInfo GetFBInviteInfo()
    {
        return GetActiveInfo("FB_INVITE");
    }

    private SNSRewardInfo GetActiveInfo(string type)
    {
        return m_listInfo.Find(info => info.Active && info.Type == type);
    }
}
