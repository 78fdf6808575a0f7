using System;
using NetMessage;

/// <summary>
/// A player of a tour round: who, and the score and tour points of the round.
/// </summary>
public class TourRoundPlayer : ICloneable
{
    public long m_UID;
    public string m_strNick = string.Empty;
    public string m_strNational = string.Empty;
    public byte m_byLevel;
    public eCHAR_GRADE m_eGrade;
    public int m_nIconId;
    public int m_iScore;
    public int m_iPoint;
    public int m_iRank;
    public bool m_bPlay;

    public TourRoundPlayer()
    {
    }

    public TourRoundPlayer(TOURNEY_CHAR kChar, TOURNEY_ROUND kRound)
    {
        m_UID = kChar.uId;
        m_strNick = CUtilPlugin.Instance.MakeString(kChar.loginId);
        m_byLevel = kChar.level;
        m_eGrade = (eCHAR_GRADE)kChar.grade;
        m_nIconId = kChar.iconId;
        m_iScore = kRound.score;
        m_iPoint = kRound.point;
        // A round not yet played has neither a score nor points.
        m_bPlay = kRound.score != 0 || kRound.point != 0;
    }

    public object Clone()
    {
        return MemberwiseClone();
    }
}
