using System.Collections.Generic;
using System.Xml;

/// <summary>
/// The versus grades (point bands) and weekly ranking rewards of the PvP ladder, and the last
/// match's ladder result; kept apart from PVPStreakInfoManager.cs because they need VersusGrade and
/// PVPMatchResultEach.
/// </summary>
public partial class PVPStreakInfoManager
{
    private List<VersusGrade> m_lstGrade = new List<VersusGrade>();
    private List<VersusRankingReward> m_lstRankingReward = new List<VersusRankingReward>();

    public PVPMatchResultEach EachResult = null;

    partial void ParseVersus(XMLDoc kXML)
    {
        foreach (XmlNode xn in kXML.SelectNodes("/db/VersusGrade_Set/VersusGrade"))
        {
            VersusGrade kGrade = new VersusGrade();
            if (kGrade.ParseData(xn as XmlElement))
                m_lstGrade.Add(kGrade);
        }

        foreach (XmlNode xn in kXML.SelectNodes("/db/VersusRankingReward_Set/RankingReward"))
        {
            VersusRankingReward kReward = new VersusRankingReward();
            if (kReward.Parse(xn))
                m_lstRankingReward.Add(kReward);
        }
    }

    /// <summary>
    /// The grade whose point range (both ends inclusive) holds the ladder points; null if none.
    /// </summary>
    public VersusGrade GetGradeIndex(int iLadderPoint)
    {
        return m_lstGrade.Find(rx => rx.MinPoint <= iLadderPoint && iLadderPoint <= rx.MaxPoint);
    }

    public VersusGrade GetGradeIndexID(int iGrade)
    {
        return m_lstGrade.Find(rx => rx.Grade == iGrade);
    }

    public int VersusRankingRewardListCnt
    {
        get { return m_lstRankingReward.Count; }
    }

    /// <summary>
    /// The reward of the rank under the condition; both ends of a row's range inclusive.
    /// </summary>
    public VersusRankingReward GetRankingReward(int iRank, VersusRankingReward.eRewardCondition eCondition)
    {
        return m_lstRankingReward.Find(rx => rx.Condition == eCondition && rx.Min <= iRank && iRank <= rx.Max);
    }


    /// <summary>
    /// The match result keeps the grade of the points the player had before it.
    /// </summary>
    public void SetEachResult(int iLadderPoint)
    {
        EachResult = new PVPMatchResultEach(iLadderPoint);
    }
}
