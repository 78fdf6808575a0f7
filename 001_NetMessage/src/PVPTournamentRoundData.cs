using System;
using System.Xml;
using gs;
using NetMessage;

/// <summary>
/// A round (32, 16, quarter final ...) of a PvP tournament: its tournament (course), tees, fee,
/// reward and, once played, the rival and the result.
/// </summary>
public class PVPTournamentRoundData
{
    public int m_iIndex;
    public int m_iTournamentGroup;      // the schedule (PVPTournamentData) it belongs to
    public int Grade;                   // PVPTOURNAMENT_GRADE of the round
    public string m_strName = string.Empty;
    public string m_strImgName = string.Empty;
    public Tournament m_Tour;
    public int m_iMinTee;
    public int m_iMaxTee;
    public int Fee;                     // hearts to enter
    public int RewardId;

    public string RivalLoginID = string.Empty;
    public eHOLE_RESULT m_eResult = eHOLE_RESULT.RESULT_NONE;

    public bool Parse(XmlElement kElement)
    {
        if (!int.TryParse(kElement.GetAttribute("Match_Index"), out m_iIndex))
            return false;
        int.TryParse(kElement.GetAttribute("Schedule_Index"), out m_iTournamentGroup);

        PVPTOURNAMENT_GRADE eGrade = PVPTOURNAMENT_GRADE.PVPTOURNAMENT_GRADE_MAX;
        if (!XMLUtil.StringToEnum<PVPTOURNAMENT_GRADE>("PVPTOURNAMENT_GRADE_" + kElement.GetAttribute("Grade").ToUpper(), ref eGrade))
            return false;
        Grade = (int)eGrade;

        m_strName = kElement.GetAttribute("Name_KEY");
        m_strImgName = kElement.GetAttribute("Image");
        int iTournament = 0;
        int.TryParse(kElement.GetAttribute("Tournament_Index"), out iTournament);
        m_Tour = Singleton<DivisionManager>.Instance.GetTournament(iTournament);
        int.TryParse(kElement.GetAttribute("Min_Tee"), out m_iMinTee);
        int.TryParse(kElement.GetAttribute("Max_Tee"), out m_iMaxTee);
        int.TryParse(kElement.GetAttribute("Fee"), out Fee);
        int.TryParse(kElement.GetAttribute("Reward_Index"), out RewardId);
        return true;
    }
}
