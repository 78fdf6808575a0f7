using NetMessage;

/// <summary>
/// A player's standing in the trial week: tour points summed over the rounds played.
/// </summary>
public class TourTrialRank
{
    public long m_UID;
    public string m_strNick = string.Empty;
    public string m_strNational = string.Empty;
    public byte m_byLevel;
    public eCHAR_GRADE m_eGrade;
    public int m_nIconId;
    public int m_iTP;
    public int m_iRoundCnt;
    public int m_iRank;

    public TourTrialRank(TourRoundPlayer kPlayer)
    {
        m_UID = kPlayer.m_UID;
        m_strNick = kPlayer.m_strNick;
        m_strNational = kPlayer.m_strNational;
        m_byLevel = kPlayer.m_byLevel;
        m_eGrade = kPlayer.m_eGrade;
        m_nIconId = kPlayer.m_nIconId;
    }
}
