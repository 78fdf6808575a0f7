/*
 * Parse fills a division from one XML element and returns false on an unknown main mode or any
 * exception. AddTournament builds an insertion-ordered list that never holds two tournaments with
 * the same ID. The lookup methods scan that list, filtering on the active flag, join condition,
 * tee, hole count and course. GetFirstTournament and GetNextTournament share one cursor field, so
 * any new GetFirstTournament call restarts a walk already in progress.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using System.Xml;
using gs;
using NetMessage;

/// <summary>
/// One division of a main mode (career grade, tour, world rank ...): its look, who may join and
/// the tournaments it holds in the order they were added.
/// </summary>
public class Division
{
    private int m_iID;
    public gs.Tournament.MAINMODE_TYPE m_eMainModeType;
    public bool m_bActive;
    public bool m_bAutoTournamentSelect;
    public bool isWorldCareerDivision;
    public string m_strName1 = string.Empty;
    public string m_strName2 = string.Empty;
    public string m_strImage1 = string.Empty;
    public string m_strImage2 = string.Empty;
    public string m_strTitleBGImage = string.Empty;
    public Color m_BoundaryColor = Color.white;
    public Color m_RoundBtnColor1 = Color.white;
    public Color m_RoundBtnColor2 = Color.white;
    public DivisionJoinCondition m_JoinCondition = new DivisionJoinCondition();

    private List<Tournament> m_lstTournament = new List<Tournament>();
    private int m_iTournamentIter = 0;

    public int ID
    {
        set { m_iID = value; }
        get { return m_iID; }
    }

    public bool Parse(XmlElement kElement)
    {
        try
        {
            // Convert.ToInt32 throws on an empty or non-numeric index. The catch below turns that
            // into a false return, and any fields already set keep their values.
            m_iID = Convert.ToInt32(kElement.GetAttribute("Division_Index"));
            m_bActive = XMLUtil.ParseBool(kElement.GetAttribute("Active"));

            m_eMainModeType = gs.Tournament.MAINMODE_TYPE.MAINMODE_CAREER;
            // The attribute is upper-cased and prefixed, so "Career" is looked up as
            // MAINMODE_CAREER. An unknown name returns false before the names, images, colours and
            // join condition are read.
            if (!XMLUtil.StringToEnum<gs.Tournament.MAINMODE_TYPE>("MAINMODE_" + kElement.GetAttribute("MainMode").ToUpper(), ref m_eMainModeType))
                return false;

            m_bAutoTournamentSelect = XMLUtil.ParseBool(kElement.GetAttribute("Auto_Select"));
            isWorldCareerDivision = XMLUtil.ParseBool(kElement.GetAttribute("World_Career"));

            m_strName1 = kElement.GetAttribute("DivisionName1_Text_KEY");
            m_strName2 = kElement.GetAttribute("DivisionName2_Text_KEY");
            m_strImage1 = kElement.GetAttribute("Division_Image1");
            m_strImage2 = kElement.GetAttribute("Division_Image2");
            m_strTitleBGImage = kElement.GetAttribute("Title_BG_Image");

            m_BoundaryColor = ParseColor(kElement.GetAttribute("Boundary_Color"), Color.white);
            m_RoundBtnColor1 = ParseColor(kElement.GetAttribute("Round_Btn_Color1"), Color.white);
            m_RoundBtnColor2 = ParseColor(kElement.GetAttribute("Round_Btn_Color2"), Color.white);

            m_JoinCondition.Parse(kElement);
        }
        catch (Exception e)
        {
            LogManager.Instance.LogUnityError("Division Exception : " + e);
            return false;
        }
        return true;
    }

    // "r,g,b" in 0-255; anything else keeps the default.
    private static Color ParseColor(string strValue, Color kDefault)
    {
        // XMLUtil.ParseColor gives 0-255 values, which are divided by 255 into Unity's 0-1 range.
        // For example, 255,128,0 becomes r 1, g about 0.502 and b 0. The preset alpha of 255
        // becomes 1 if the parse leaves it in place.
        Color kColor = new Color(0f, 0f, 0f, 255f);
        if (!XMLUtil.ParseColor(strValue, ref kColor))
            return kDefault;
        return new Color(kColor.r / 255f, kColor.g / 255f, kColor.b / 255f, kColor.a / 255f);
    }

    public void AddTournament(Tournament kTournament)
    {
        // A second tournament with an ID already held is dropped silently, so the first one added
        // wins.
        if (GetTournament(kTournament.ID) != null)
            return;

        m_lstTournament.Add(kTournament);
    }

    public Tournament GetTournament(int iID)
    {
        return m_lstTournament.Find(rx => rx.ID == iID);
    }

    public Tournament GetFirstTournament()
    {
        // Walk the list by calling this once and then GetNextTournament until it returns null.
        m_iTournamentIter = 0;
        return GetNextTournament();
    }

    public Tournament GetNextTournament()
    {
        if (m_iTournamentIter >= m_lstTournament.Count)
            return null;

        // Post-increment returns the current tournament and moves the cursor to the next one.
        return m_lstTournament[m_iTournamentIter++];
    }

    /// <summary>
    /// The first active tournament of the division that the player may join.
    /// </summary>
    public Tournament GetSuitableTournament(int iLevel, int iGrade)
    {
        for (int i = 0; i < m_lstTournament.Count; ++i)
        {
            Tournament kTournament = m_lstTournament[i];
            if (!kTournament.m_bActive)
                continue;

            // Only eConditionError_NONE admits the player. Inactive or refused tournaments are
            // skipped in list order.
            if (kTournament.m_JoinCondition.IsEnable(iLevel, (eCHAR_GRADE)iGrade) != JoinCondition.eConditionError.eConditionError_NONE)
                continue;

            return kTournament;
        }
        return null;
    }

    /// <summary>
    /// The tournament of the friends-invite room with the chosen course, tee and hole count; a
    /// random room takes any course with that tee and hole count.
    /// </summary>
    public Tournament GetFriendsInviteTournament(int iCourseIndex, int iTee, int iHoleCount, bool bRandom)
    {
        // In random mode the course test is skipped entirely, so a tournament without a course can
        // still be picked.
        List<Tournament> lstFound = m_lstTournament.FindAll(rx => rx.m_bActive && rx.m_byTee == iTee && rx.m_byHoleCount == iHoleCount &&
            (bRandom || (rx.m_kCourse != null && rx.m_kCourse.m_nCourseIndex == iCourseIndex)));

        if (lstFound.Count == 0)
            return null;

        // The upper bound of Random.Range is exclusive for ints, so the index runs from 0 to Count
        // - 1.
        if (bRandom)
            return lstFound[UnityEngine.Random.Range(0, lstFound.Count)];

        return lstFound[0];
    }

    public Tournament GetGuildWarTournament(int iCourseIndex, int iTee)
    {
        // Unlike the friends-invite lookup, the hole count is not compared here. The first active
        // match by insertion order is returned.
        return m_lstTournament.Find(rx => rx.m_bActive && rx.m_byTee == iTee && rx.m_kCourse != null && rx.m_kCourse.m_nCourseIndex == iCourseIndex);
    }
}
