/*
 * Holds the entry rules for a contest: a level range and a set of allowed grades. ParseCsv fills
 * them from table text and Parse fills them from XML attributes. IsEnable then checks them and
 * returns the first failing condition, or eConditionError_NONE. The base check tests only the
 * minimum level and the grade. DivisionJoinCondition also enforces the maximum level, and
 * TournamentJoinCondition checks the full level range but ignores grade. Parsing adds to the grade
 * set without clearing it, so a second parse on the same instance accumulates grades.
 */
using UnityEngine;
using System.Collections.Generic;
using CONST = gs.CConst;
using gs;
using System;
using System.Xml;
using NetMessage;

public class JoinCondition
{
	public enum eConditionError
    {
        eConditionError_Level,
        eConditionError_PreTournament,
        eConditionError_Grade,
        eConditionError_NONE,
    }

    public int m_iMinLevel;        //최소 레벨
    public int m_iMaxLevel;        //최대 레벨
    private HashSet<eCHAR_GRADE> m_setEnableGrade = new HashSet<eCHAR_GRADE>(); // 이 대회에 입장이 가능한 그레이드들

	public JoinCondition () 
    {
	}

    /// <summary>
    /// The minimum level is checked first, so a character below it reports Level even if its grade
    /// would also fail; the maximum level is not compared here. If CHAR_FRESHMAN is in the set,
    /// every grade passes. For example, a set of {CHAR_FRESHMAN} accepts any grade, while a set
    /// lacking both CHAR_FRESHMAN and eGrade returns eConditionError_Grade.
    /// </summary>
    public virtual eConditionError IsEnable(int iLevel, eCHAR_GRADE eGrade)
    {
        if (m_iMinLevel > iLevel)
            return eConditionError.eConditionError_Level;
	
		//비정상 그레이드 패스		
		if(IsIncludeGrade(eCHAR_GRADE.CHAR_FRESHMAN) == false &&
			IsIncludeGrade(eGrade) == false)
		{
			return eConditionError.eConditionError_Grade;
		}

        return eConditionError.eConditionError_NONE;
    }

    public bool IsIncludeGrade(eCHAR_GRADE grade)
    {
        return m_setEnableGrade.Contains(grade);
    }

    /// <summary>
    /// "NONE" maps to 0 for the minimum or CONST.MAX_LEVEL for the maximum; any other text goes
    /// through Convert.ToInt32, which throws on non-numeric input. Each comma-separated grade is
    /// upper-cased and prefixed, so "freshman" becomes "CHAR_FRESHMAN". Tokens are not trimmed, and
    /// any that fail to map are dropped silently. Always returns true.
    /// </summary>
    public bool ParseCsv(string sLevel, string eLevel, string userGrade)
    {
        if ("NONE" == sLevel)
            m_iMinLevel = 0;
        else
            m_iMinLevel = Convert.ToInt32(sLevel);

        if ("NONE" == eLevel)
            m_iMaxLevel = CONST.MAX_LEVEL;
        else
            m_iMaxLevel = Convert.ToInt32(eLevel);

        string gradeString = userGrade;
        string[] strArray = gradeString.Split(',');

        for (int i = 0; i < strArray.GetLength(0); i++)
        {
            eCHAR_GRADE eGrade = eCHAR_GRADE.CHAR_GRADE_NONE;

            if (XMLUtil.StringToEnum<eCHAR_GRADE>("CHAR_" + strArray[i].ToUpper(), ref eGrade))
            {
                m_setEnableGrade.Add(eGrade);
            }
        }

        return true;
    }

	public bool Parse(XmlElement kElement)   //XML로부터 들어가는 조건을 파싱한다.
    {
        if ("NONE" == kElement.GetAttribute("S_Level"))
            m_iMinLevel = 0;
        else
            m_iMinLevel = Convert.ToInt32(kElement.GetAttribute("S_Level"));

        if ("NONE" == kElement.GetAttribute("E_Level"))
            m_iMaxLevel = CONST.MAX_LEVEL;
        else
            m_iMaxLevel = Convert.ToInt32(kElement.GetAttribute("E_Level"));

		// UserGrade takes priority; Grade is read only when UserGrade is absent or empty.
		string gradeString = kElement.GetAttribute("UserGrade");
		if (string.IsNullOrEmpty(gradeString))
		{
			gradeString = kElement.GetAttribute("Grade");
		}

        string[] strArray = gradeString.Split(',');
        
        for (int i = 0; i < strArray.GetLength(0); i++)
        {
            eCHAR_GRADE eGrade = eCHAR_GRADE.CHAR_GRADE_NONE;

            if(XMLUtil.StringToEnum<eCHAR_GRADE>("CHAR_" + strArray[i].ToUpper(), ref eGrade))
            {                
                m_setEnableGrade.Add(eGrade);
            }
        }
        return true;
    }

    /// <summary>
    /// Returns whichever grade the set's enumeration yields last, or CHAR_GRADE_NONE when the set
    /// is empty.
    /// </summary>
    public eCHAR_GRADE GetLastGrade()
    {
        eCHAR_GRADE returnVal = eCHAR_GRADE.CHAR_GRADE_NONE;
        HashSet<eCHAR_GRADE>.Enumerator e = m_setEnableGrade.GetEnumerator();
        while (e.MoveNext())
        {
            returnVal = e.Current;
        }

        return returnVal;
    }
    public eCHAR_GRADE GetFirstGrade()
    {
        eCHAR_GRADE returnVal = eCHAR_GRADE.CHAR_GRADE_NONE;
        HashSet<eCHAR_GRADE>.Enumerator e = m_setEnableGrade.GetEnumerator();
        e.MoveNext();
        returnVal = e.Current;

        return returnVal;
    }
}

public class DivisionJoinCondition : JoinCondition
{
    public DivisionJoinCondition()
    {
    }

    public override eConditionError IsEnable(int iLevel, eCHAR_GRADE eGrade)
    {

        if (m_iMinLevel > iLevel || iLevel > m_iMaxLevel )
            return eConditionError.eConditionError_Level;

		//비정상 그레이드 패스		
		if(IsIncludeGrade(eCHAR_GRADE.CHAR_FRESHMAN) == false &&
			IsIncludeGrade(eGrade) == false)
		{
			return eConditionError.eConditionError_Grade;
		}

        return eConditionError.eConditionError_NONE;
    }

	}

public class TournamentJoinCondition : JoinCondition
{
    public TournamentJoinCondition()
    {
    }

    /// <summary>
    /// Checks the level range only; the grade set is never consulted.
    /// </summary>
    public override eConditionError IsEnable(int iLevel, eCHAR_GRADE eGrade)
    {
        if (m_iMinLevel > iLevel || iLevel > m_iMaxLevel)
            return eConditionError.eConditionError_Level;

		return eConditionError.eConditionError_NONE;
	}
}
