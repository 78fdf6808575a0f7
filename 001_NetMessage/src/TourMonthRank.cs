using NetMessage;

/// <summary>
/// A row of the tour's month (season) ranking.
/// </summary>
public class TourMonthRank
{
    public const int MAX_COUNT = 100;     // rows the ranking answer holds

    public long m_UID;
    public string m_strNick = string.Empty;
    public string m_strNational = string.Empty;
    public byte m_byLevel;
    public eCHAR_GRADE m_eGrade;
    public int m_nIconId;
    public int m_iRank;
    public int m_iTP;

    public TourMonthRank()
    {
    }

    public TourMonthRank(TOUR_RANK_INFO kInfo)
    {
        m_UID = kInfo.uId;
        m_strNick = CUtilPlugin.Instance.MakeString(kInfo.loginId);
        m_byLevel = kInfo.level;
        m_eGrade = (eCHAR_GRADE)kInfo.grade;
        m_iRank = kInfo.rank;
        m_iTP = kInfo.tourPoint;
    }
}
