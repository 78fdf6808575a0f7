using System.Collections.Generic;
using System.Xml;

/// <summary>
/// The patron rewards of one world match schedule, by count of boosted players.
/// </summary>
public class PatronRewardSetData
{
    public int m_iIndex;

    List<PatronRewardData> m_lstPatronRewardData;

    public PatronRewardSetData()
    {
        m_lstPatronRewardData = new List<PatronRewardData>();
        m_lstPatronRewardData.Clear();
    }

    public List<PatronRewardData> PatronRewardData
    {
        get { return m_lstPatronRewardData; }
    }

    /// <summary>
    /// The first range that holds the count, in the order of the data.
    /// </summary>
    public PatronRewardData GetReward(int boostCnt)
    {
        return m_lstPatronRewardData.Find(xn => xn.MinCount <= boostCnt && xn.MaxCount >= boostCnt);
    }

    public bool ParseData(XmlElement xe)
    {
        if (!int.TryParse(xe.GetAttribute("ID"), out m_iIndex))
        {
            Singleton<LogManager>.Instance.LogError("PatronRewardSetData - m_iIndex : " + xe.GetAttribute("ID"));
        }

        return true;
    }

    public void AddRewardData(PatronRewardData data)
    {
        m_lstPatronRewardData.Add(data);
    }
}
