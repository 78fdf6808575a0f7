using System;
using System.Xml;
using gs;

/// <summary>
/// A band of trial ranks and what it does to the player's grade (up, stay, down).
/// </summary>
public class TourGradeResult
{
    public TOUR_GRADE_RESULT m_eGradeResult = TOUR_GRADE_RESULT.GRADE_RESULT_STAY;
    public int m_iMinRank;
    public int m_iMaxRank;

    public TourGradeResult(TOUR_GRADE_RESULT eResult, int iMinRank, int iMaxRank)
    {
        m_eGradeResult = eResult;
        m_iMinRank = iMinRank;
        m_iMaxRank = iMaxRank;
    }

    /// <summary>
    /// Both bounds inclusive.
    /// </summary>
    public bool Check(int iRank)
    {
        return m_iMinRank <= iRank && iRank <= m_iMaxRank;
    }
}
