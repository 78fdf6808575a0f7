/*
 * Reads one free-rounding course's opening rules from an XML element. It answers whether the
 * course opens today and whether the membership condition holds, and gives the localized name of
 * the required tee grade. Parse must run first; until then every day flag is false.
 */
using System;
using System.Xml;
using static ConstEHeader;
using UnityEngine;
using UnityEngine.UI;
using NetMessage;

public class FreeRoundingOpenScriptData
{
    public int mCourseIndex;
    /// <summary>
    /// Required tee grade, cast from the Open_Tee_Grade integer.
    /// </summary>
    public eCHAR_GRADE mOpenTeeGrade;

    bool mMonOpen = false;
    bool mTuesOpen = false;
    bool mWedOpen = false;
    bool mThurOpen = false;
    bool mFriOpen = false;
    bool mSatOpen = false;
    bool mSunOpen = false;

    public bool Parse(XmlElement kElement)
    {
        try
        {
            // Attributes are converted in order. The first failure jumps to the catch, so earlier
            // fields keep their new values and later ones keep their old values. Day flags pass
            // through Int16 first: "0" gives false, any other integer gives true, and text such as
            // "true" fails.
            mCourseIndex = Convert.ToInt32(kElement.GetAttribute("Course_Index"));
            mOpenTeeGrade = (eCHAR_GRADE)Convert.ToInt32(kElement.GetAttribute("Open_Tee_Grade"));
            mMonOpen = Convert.ToBoolean(Convert.ToInt16(kElement.GetAttribute("Mon_Open")));
            mTuesOpen = Convert.ToBoolean(Convert.ToInt16(kElement.GetAttribute("Tues_Open")));
            mWedOpen = Convert.ToBoolean(Convert.ToInt16(kElement.GetAttribute("Wed_Open")));
            mThurOpen = Convert.ToBoolean(Convert.ToInt16(kElement.GetAttribute("Thur_Open")));
            mFriOpen = Convert.ToBoolean(Convert.ToInt16(kElement.GetAttribute("Fri_Open")));
            mSatOpen = Convert.ToBoolean(Convert.ToInt16(kElement.GetAttribute("Sat_Open")));
            mSunOpen = Convert.ToBoolean(Convert.ToInt16(kElement.GetAttribute("Sun_Open")));
        }
        catch (System.Exception)
        {
            Singleton<LogManager>.Instance.LogUnityWarning("Failed to parsing FreeRoundingOpenScript");
            return false;
        }

        return true;
    }

    public string GetGradeString
    {
        get
        {
            // Each grade maps to a localization key. GRADE_NONE, GRADE_CADDIE and any unlisted
            // value all share the none text.
            switch (mOpenTeeGrade)
            {
                case eCHAR_GRADE.GRADE_NONE: return Singleton<LocalizedMgr>.Instance.GetLocalText("GradeName_TEXT_NONE");
                case eCHAR_GRADE.GRADE_ROOKIE: return Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_1125");
                case eCHAR_GRADE.GRADE_AMATURE: return Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_1123");
                case eCHAR_GRADE.GRADE_AMATURE_PLUS: return Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_1124");
                case eCHAR_GRADE.GRADE_PROXY_PLUS: return Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_1135");
                case eCHAR_GRADE.GRADE_PROXY: return Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_1134");
                case eCHAR_GRADE.GRADE_CADDIE: return Singleton<LocalizedMgr>.Instance.GetLocalText("GradeName_TEXT_NONE");
                case eCHAR_GRADE.GRADE_PROTUR: return Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_1127");
                case eCHAR_GRADE.GRADE_PROFESSIONAL: return Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_1126");
                case eCHAR_GRADE.GRADE_CHAMPION: return Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_1141");
                case eCHAR_GRADE.GRADE_GOLD: return Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_1140");
                case eCHAR_GRADE.GRADE_SILVER: return Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_1142");
                case eCHAR_GRADE.GRADE_BRONZE: return Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_1143");
                default: return Singleton<LocalizedMgr>.Instance.GetLocalText("GradeName_TEXT_NONE");
            }
        }
    }

	// 현재 요일이 오픈일에 해당하는지
	public bool IsOpenDayOfWeek()
	{
		// DateTime.Today uses the local clock, so the answer follows the device's time zone. The
		// final false is reached only for a value outside the seven days.
		switch (DateTime.Today.DayOfWeek) {
			case DayOfWeek.Sunday:		return mSunOpen;
			case DayOfWeek.Monday:		return mMonOpen;
			case DayOfWeek.Tuesday:		return mTuesOpen;
			case DayOfWeek.Wednesday:	return mWedOpen;
			case DayOfWeek.Thursday:	return mThurOpen;
			case DayOfWeek.Friday:		return mFriOpen;
			case DayOfWeek.Saturday:	return mSatOpen;
		}
		return false;
	}

	// 현재 멤버쉽 조건에 부합하는지
	public bool IsMebershipActive(bool isEvent = true)
	{
		// Passes the course index and the event flag to VIPManager, which makes the decision.
		return Singleton<VIPManager>.Instance.GetFreeRoundingCondition (mCourseIndex, isEvent);
	}
}
